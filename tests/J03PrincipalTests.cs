/*
 * After two regions are registered, the main screen lists both volunteers' phone and centre in
 * registration order, and "como usar" reopens the intro.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J03PrincipalTests
    {
        [Fact]
        public void Lista_os_voluntarios_registra_outra_regiao_e_abre_a_apresentacao()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                string tela = cenario.RegistrarOutra("CD4H8P");
                // Carriage returns are stripped so that the match holds on any line ending.
                Assert.Contains("  tvFone: TextView \"(11) 987654321\"\n  tvCentral: TextView \"SAMU 192 São Paulo - Regulação Centro\"\n"
                    + "  tvFone: TextView \"(11) 965432109\"\n  tvCentral: TextView \"SAMU 192 São Paulo - Regulação Oeste\"", tela.Replace("\r", ""));
                Assert.Contains("[Abertura1Fragment]", cenario.Tela("toque btnComoUsar"));
            }
        }
    }
}
