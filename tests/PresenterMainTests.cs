using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    // A conferência de abertura de PresenterMain, ligada como MainActivity a liga (tests/Abertura),
    // contra stubs/Servidor.
    public class PresenterMainTests : IClassFixture<ServidorTeste>
    {
        private readonly ServidorTeste teste;

        public PresenterMainTests(ServidorTeste teste)
        {
            this.teste = teste;
        }

        [Fact]
        public void Conferencia_com_duas_regioes_guarda_cada_voluntario_uma_vez()
        {
            // Cada abertura no seu processo, como o app aberto de novo: as respostas que chegam
            // juntas só às vezes se cruzam, então a conferência corre vinte vezes.
            for (int vez = 0; vez < 20; vez++)
            {
                var inicio = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Abertura.exe") + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };
                inicio.EnvironmentVariables["PCR_BROKER_URI"] = teste.Servidor.Endereco("broker");
                using (var abertura = Process.Start(inicio))
                {
                    string saida = abertura.StandardOutput.ReadToEnd();
                    abertura.WaitForExit();
                    Assert.Equal("pcrab pcrcd | 1", saida.Split('\n').Select(l => l.Trim()).Last(l => l != ""));
                }
            }
        }
    }
}
