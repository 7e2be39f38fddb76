/*
 * Checks that, once on the way to an accepted case, tapping the call button dials the central's
 * number as a tel: URI.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J09LigacaoTests
    {
        [Fact]
        public void Ligar_para_a_central_disca_o_numero_do_caso()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                cenario.Alerta(1001);
                cenario.Tela("dialogo Sim");
                cenario.Tela("toque btnNoLocalACaminho");
                Assert.Contains("ligação: tel:1133960192", cenario.Tela("toque btnLigarCentral"));
            }
        }
    }
}
