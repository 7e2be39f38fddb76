/*
 * Checks removal pushes. When one of two regions removes the installation, its data leave the main
 * screen and the app leaves its topic, while the other region's data stay. When the last region
 * removes it, the app shows the expired-registration dialog and goes back to registration with no
 * service notification.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J11RemocaoTests
    {
        [Fact]
        public void Remocao_tira_a_regiao_e_sem_nenhuma_volta_ao_registro()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                // Registers a second region so the installation belongs to both pcrab and pcrcd.
                cenario.RegistrarOutra("CD4H8P");
                cenario.Central("remover pcrab " + cenario.Instalacao);
                // A type 2 push on the pcrab topic carries that region's broker tag and topic.
                string tela = cenario.Tela("push pcrab-voluntario-0001 TagBroker=ab FCMTopico=pcrab-voluntario-0001 Tipo=2");
                Assert.DoesNotContain("(11) 987654321", tela);
                Assert.Contains("tvFone: TextView \"(11) 965432109\"", tela);
                // The host now rejects a push to the pcrab topic because the app no longer listens
                // to it.
                Assert.Contains("não está inscrito", cenario.Host.Executar("push pcrab-voluntario-0001 Tipo=2"));
                cenario.Central("remover pcrcd " + cenario.Instalacao);
                // The same push for the last remaining region leaves the app with no registration
                // at all.
                tela = cenario.Tela("push pcrcd-voluntario-0001 TagBroker=cd FCMTopico=pcrcd-voluntario-0001 Tipo=2");
                Assert.Contains("diálogo: Validação | Seu registro expirou. Contate a central | [OK]", tela);
                Assert.Contains("[RegistrarFragment]", tela);
                Assert.DoesNotContain("[PrincipalFragment]", tela);
                // The service looks at the registrations every 5 seconds.
                Assert.DoesNotContain("notificação:", cenario.Tela("espere 5"));
            }
        }
    }
}
