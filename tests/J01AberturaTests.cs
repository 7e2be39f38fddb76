/*
 * Drives the app through a Host on a fresh data folder, with no server running. The first launch,
 * given an installation name, shows two intro pages and then the registration screen with the
 * own-device choice. A second Host on the same folder, opened without a name, skips the intro and
 * starts at registration. The folder is deleted even when an assertion fails.
 */
using System;
using System.IO;
using AndroidHost;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J01AberturaTests
    {
        [Fact]
        public void Primeira_abertura_passa_pela_apresentacao_e_a_segunda_vai_direto_ao_registro()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "pcr-j01-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var host = new Host(pasta, "aparelho-j01"))
                {
                    Assert.Contains("[Abertura1Fragment]", Tela(host, "tela"));
                    Assert.Contains("[Abertura2Fragment]", Tela(host, "toque btnRegistrar"));
                    string registro = Tela(host, "toque btnRegistrar");
                    Assert.Contains("btnDefinirComoProprio: Button \"definir como próprio\"", registro);
                    Assert.DoesNotContain("Abertura", registro);
                    Assert.Contains("etChave: EditText", Tela(host, "toque btnDefinirComoProprio"));
                }
                using (var host = new Host(pasta))
                {
                    string tela = Tela(host, "tela");
                    Assert.Contains("[RegistrarFragment]", tela);
                    Assert.DoesNotContain("Abertura", tela);
                }
            }
            finally
            {
                Directory.Delete(pasta, true);
            }
        }

        /// <summary>
        /// A screen that shows an error or an ignored command fails the test, as Cenario.Tela does.
        /// </summary>
        static string Tela(Host host, string comando)
        {
            string tela = host.Executar(comando);
            Assert.DoesNotContain("ERRO:", tela);
            Assert.DoesNotContain("?? ", tela);
            return tela;
        }
    }
}
