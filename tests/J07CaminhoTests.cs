/*
 * Takes an accepted case through its two progress steps. The same button first reads on-the-way
 * and then on-site. Each tap updates the ongoing notification and the installation's state at the
 * central.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J07CaminhoTests
    {
        [Fact]
        public void A_caminho_e_depois_no_local_avisam_a_central_e_mudam_a_tela()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                cenario.Alerta(1001);
                Assert.Contains("btnNoLocalACaminho: Button \"Estou a caminho\"", cenario.Tela("dialogo Sim"));
                // One button serves both steps, so its label shows which step the next tap will
                // send.
                string tela = cenario.Tela("toque btnNoLocalACaminho");
                Assert.Contains("btnNoLocalACaminho: Button \"Estou no local\"", tela);
                Assert.Contains("notificação: PCR em andamento | Estou a caminho", tela);
                Assert.Contains(cenario.Instalacao + " ACaminho", cenario.Central("estado"));
                tela = cenario.Tela("toque btnNoLocalACaminho");
                // Once on site no progress step is left, and giving up is no longer offered.
                Assert.DoesNotContain("btnNoLocalACaminho", tela);
                Assert.DoesNotContain("btnDesistir", tela);
                Assert.Contains("notificação: PCR em andamento | Estou no local", tela);
                Assert.Contains(cenario.Instalacao + " NoLocal", cenario.Central("estado"));
            }
        }
    }
}
