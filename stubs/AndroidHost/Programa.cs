/*
 * The example that does Android's part for the PCR app: starts it as a launcher does and relays,
 * one command a line on standard input, what a person does on the phone and what the phone and
 * Google's services do (README, "O aparelho"). Prints the screen after each command.
 *
 *   mono AndroidHost.exe [--dados <pasta>] [--id <id do aparelho>]
 */
using System;

namespace AndroidHost
{
    static class Programa
    {
        static void Main(string[] args)
        {
            string pasta = "aparelho", id = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
                if (args[i] == "--dados")
                    pasta = args[i + 1];
                else if (args[i] == "--id")
                    id = args[i + 1];
            using (var host = new Host(pasta, id))
            {
                Console.WriteLine(host.Executar("tela"));
                string linha;
                while ((linha = Console.ReadLine()) != null && linha.Trim() != "sair")
                    if (linha.Trim().Length > 0)
                        Console.WriteLine(host.Executar(linha));
            }
        }
    }
}
