/*
 * Checks that a case the central closes while its screen is open ends at that screen's next
 * periodic check. The main screen follows the case screen, and the closing dialog and notification
 * appear.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J10EncerramentoTests
    {
        [Fact]
        public void Caso_encerrado_pela_central_termina_na_verificacao_de_15_segundos()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                cenario.Alerta(1001);
                Assert.Contains("[DadosAtendimentoFragment]", cenario.Tela("dialogo Sim"));
                cenario.Central("encerrar 1001");
                // The case screen asks the central about the case every 15 seconds.
                string tela = cenario.Tela("espere 16");
                // Comparing positions in the screen log proves the main screen comes after the
                // case screen.
                Assert.True(tela.IndexOf("[PrincipalFragment]") > tela.IndexOf("[DadosAtendimentoFragment]"), tela);
                Assert.Contains("diálogo: PCR Encerrada | Obrigado pela sua colaboração | [OK]", tela);
                Assert.Contains("notificação: PCR Finalizado | Obrigado por usa colaboração", tela);
            }
        }
    }
}
