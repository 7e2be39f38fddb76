/*
 * Test helper for the app's jobs: stubs/Servidor started as the README starts it (its own process,
 * so the host's wait for the thread pool sees only the app) on a free 127.0.0.1 port with
 * PCR_BROKER_URI pointing at it, and a phone (stubs/AndroidHost) with its own data folder. Tela runs
 * one host command and fails on a crash or an ignored command; Central types a line on the
 * server's standard input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using AndroidHost;
using Xunit;

namespace PCR.Tests.Apoio
{
    public sealed class Cenario : IDisposable
    {
        private readonly Process servidor;
        /// <summary>
        /// What the server printed: its log of each operation received and its answers.
        /// </summary>
        public readonly List<string> Saida = new List<string>();
        public readonly string Pasta = Path.Combine(Path.GetTempPath(), "pcr-" + Guid.NewGuid().ToString("N"));
        public readonly string Instalacao = "aparelho-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public Host Host { get; private set; }
        private readonly string brokerAnterior = Environment.GetEnvironmentVariable("PCR_BROKER_URI");

        public Cenario()
        {
            int porta = ServidorTeste.PortaLivre();
            string pasta = AppDomain.CurrentDomain.BaseDirectory;
            servidor = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(pasta, "Servidor.exe") + "\" " + porta + " \"" + Path.Combine(pasta, "dados.json") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            servidor.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Saida) Saida.Add(e.Data); };
            servidor.BeginOutputReadLine();
            var relogio = Stopwatch.StartNew();
            while (!Saida.Any(l => l.StartsWith("Broker em")) && relogio.ElapsedMilliseconds < 30000)
                Thread.Sleep(50);
            Environment.SetEnvironmentVariable("PCR_BROKER_URI", "http://127.0.0.1:" + porta + "/broker");
        }

        /// <summary>
        /// The central's own action (encerrar, remover, estado): the lines the server answered.
        /// </summary>
        public string Central(string comando)
        {
            int antes;
            lock (Saida) antes = Saida.Count;
            servidor.StandardInput.WriteLine(comando);
            Thread.Sleep(500);
            lock (Saida) return string.Join("\n", Saida.Skip(antes).Where(l => !l.StartsWith("[")));
        }

        /// <summary>
        /// Stops the server ("sair"): the app's calls to it then fail.
        /// </summary>
        public void PararServidor()
        {
            servidor.StandardInput.WriteLine("sair");
            servidor.WaitForExit(10000);
        }

        /// <summary>
        /// Opens the app (again, on the same data folder: the app reopened).
        /// </summary>
        public Host Abrir()
        {
            Host?.Dispose();
            Host = new Host(Pasta, Instalacao);
            return Host;
        }

        public string Tela(string comando)
        {
            string tela = Host.Executar(comando);
            Assert.DoesNotContain("ERRO:", tela);
            Assert.DoesNotContain("?? ", tela);
            return tela;
        }

        /// <summary>
        /// First launch through the intro pages, then registration with the key: the main screen.
        /// </summary>
        public string Registrar(string chave, string gps = "-23.5610 -46.6560")
        {
            Abrir();
            Tela("gps " + gps);
            Tela("toque btnRegistrar");
            Tela("toque btnRegistrar");
            Tela("toque btnDefinirComoProprio");
            Tela("digite etChave " + chave);
            Assert.Contains("Registro efetuado com sucesso!", Tela("toque btnRegistrar"));
            return Tela("dialogo Ok");
        }

        /// <summary>
        /// From the main screen, "Registrar outra região" with another centre's key.
        /// </summary>
        public string RegistrarOutra(string chave)
        {
            Tela("toque btnRegistrar");
            Tela("digite etChave " + chave);
            Assert.Contains("Registro efetuado com sucesso!", Tela("toque btnRegistrar"));
            return Tela("dialogo Ok");
        }

        /// <summary>
        /// The central's alert push (Tipo 1) of a pcrab case (1001 or 1002) to AB3F9K's volunteer,
        /// sent atraso seconds ago, with corpo as its notification's body.
        /// </summary>
        public string Alerta(int codPaciente, int raio = 2000, int tempoExpira = 60, int atraso = 0, string corpo = "Paciente em PCR")
        {
            string local = codPaciente == 1001 ? "-23.5614 Longitude=-46.6559" : "-23.5598 Longitude=-46.6582";
            return Tela("push pcrab-voluntario-0001 DataEnvio=" + DateTime.Now.AddSeconds(-atraso).ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
                + " Latitude=" + local + " Raio=" + raio + " TempoExpiraPCR=" + tempoExpira + " TagBroker=ab FCMTopico=pcrab-voluntario-0001 CodPaciente=" + codPaciente
                + " Tipo=1 Notification={\"body\":\"" + corpo + "\",\"title\":\"Alerta Vida\"}");
        }

        public void Dispose()
        {
            Host?.Dispose();
            servidor.StandardInput.Close();
            if (!servidor.WaitForExit(5000))
                servidor.Kill();
            Environment.SetEnvironmentVariable("PCR_BROKER_URI", brokerAnterior);
            if (Directory.Exists(Pasta))
                Directory.Delete(Pasta, true);
        }
    }
}
