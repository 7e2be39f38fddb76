/*
 * Checks that giving up on an accepted case asks for confirmation first. No keeps the case, and
 * the central still shows it accepted. Yes ends it, returns to the main screen, shows the closing
 * dialog and notification, and tells the central.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J08DesistenciaTests
    {
        [Fact]
        public void Desistir_pergunta_nao_mantem_o_caso_e_sim_encerra()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                cenario.Alerta(1001);
                cenario.Tela("dialogo Sim");
                Assert.Contains("diálogo: Atenção | Tem certeza que deseja desistir? | [Sim] [Não]", cenario.Tela("toque btnDesistir"));
                // Answering No leaves the case screen on display with its Desistir button.
                Assert.Contains("btnDesistir: Button \"Desistir\"", cenario.Tela("dialogo Não"));
                Assert.Contains(cenario.Instalacao + " Aceita", cenario.Central("estado"));
                cenario.Tela("toque btnDesistir");
                // Sim on the second confirmation ends the case.
                string tela = cenario.Tela("dialogo Sim");
                Assert.Contains("[PrincipalFragment]", tela);
                Assert.Contains("diálogo: PCR Encerrada | Obrigado pela sua colaboração |", tela);
                Assert.Contains("notificação: PCR Finalizado", tela);
                Assert.Contains(cenario.Instalacao + " Desistiu", cenario.Central("estado"));
            }
        }
    }
}
