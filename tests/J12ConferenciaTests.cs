/*
 * Checks the same removal outcome, found this time when the app opens instead of by push. Each
 * central is asked, a region that dropped the installation is removed, and with none left the app
 * goes back to registration. A new push token after that is sent to no server.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J12ConferenciaTests
    {
        [Fact]
        public void Ao_abrir_cada_central_e_consultada_e_instalacao_removida_sai()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                cenario.RegistrarOutra("CD4H8P");
                cenario.Central("remover pcrab " + cenario.Instalacao);
                // No push is sent here, so reopening alone must find the removal.
                cenario.Abrir();
                string tela = cenario.Tela("tela");
                Assert.DoesNotContain("(11) 987654321", tela);
                Assert.Contains("tvFone: TextView \"(11) 965432109\"", tela);
                Assert.Contains("não está inscrito", cenario.Host.Executar("push pcrab-voluntario-0001 Tipo=2"));
                cenario.Central("remover pcrcd " + cenario.Instalacao);
                cenario.Abrir();
                tela = cenario.Tela("tela");
                Assert.Contains("diálogo: Validação | Seu registro expirou. Contate a central | [OK]", tela);
                Assert.Contains("[RegistrarFragment]", tela);
                // No server is kept: a new token goes to none.
                cenario.Tela("token token-j12");
                // Makes a round trip to the central before the output is searched for the token.
                cenario.Central("estado");
                // Saida is searched while holding a lock on the collection itself.
                lock (cenario.Saida)
                    Assert.DoesNotContain(cenario.Saida, l => l.Contains("token-j12"));
            }
        }
    }
}
