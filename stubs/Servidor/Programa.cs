/*
 * Stand-in servers' console: Servidor.exe <porta> [arquivo de dados]. Reads the central's actions
 * on standard input, one a line, and prints each answer; "sair" or the end of input stops it.
 */
using System;
using System.IO;

namespace Servidor
{
    public static class Programa
    {
        public static int Main(string[] args)
        {
            int porta;
            if (args.Length < 1 || !int.TryParse(args[0], out porta))
            {
                Console.Error.WriteLine("Uso: mono Servidor.exe <porta> [arquivo de dados]");
                return 1;
            }
            string arquivo = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.json");
            using (var servidor = ServidorPCR.Iniciar(porta, arquivo))
            {
                Console.WriteLine("Broker em " + servidor.Endereco("broker") + "; comandos: encerrar <codPaciente> | remover <dominio> <instalacao> | estado | sair");
                string linha;
                while ((linha = Console.ReadLine()) != null && linha.Trim() != "sair")
                {
                    if (linha.Trim().Length > 0)
                    {
                        Console.WriteLine(servidor.Executar(linha));
                    }
                }
            }
            return 0;
        }
    }
}
