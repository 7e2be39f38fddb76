/*
 * Follows what happens after the question is answered. A case the central has already closed
 * reports so. Accepting from the notification opens the case screen with patient, requester,
 * address and map marker, and tells the central. Refusing is thanked and the case is not offered
 * again, and a late yes reports expiry. Each alert keeps its own deadline, not the previous
 * alert's.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J06AceiteTests
    {
        [Fact]
        public void Sim_na_notificacao_abre_o_caso_e_um_caso_encerrado_avisa()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                // The central closes 1001 before it is sent, so answering Sim reaches a closed
                // case.
                cenario.Central("encerrar 1001");
                cenario.Alerta(1001);
                Assert.Contains("diálogo: PCR Encerrada | Obrigado pela sua colaboração | [OK]", cenario.Tela("dialogo Sim"));
                cenario.Tela("dialogo OK");
                // The minute is read before and after sending because the alert may cross a minute
                // change, and the start time shown must match one of the two.
                string antes = System.DateTime.Now.ToString("HH:mm");
                cenario.Alerta(1002);
                string depois = System.DateTime.Now.ToString("HH:mm");
                cenario.Tela("espere 6");
                // Answering from the notification instead of the dialog also opens the case
                // screen.
                string tela = cenario.Tela("notificacao Sim");
                Assert.Contains("[DadosAtendimentoFragment]", tela);
                Assert.True(tela.Contains("tvHoraInicio: TextView \"Início: " + antes + "\"") || tela.Contains("Início: " + depois + "\""), tela);
                Assert.Contains("tvNomePaciente: TextView \"Antônia Ferreira da Silva\"", tela);
                Assert.Contains("tvInformacoesPaciente: TextView \"74, Feminino\"", tela);
                Assert.Contains("tvSolicitante: TextView \"Solicitado por Roberto Alves (porteiro)\"", tela);
                Assert.Contains("tvEndereco: TextView \"Rua Itapeva, 286 - Bela Vista, São Paulo - SP\"", tela);
                Assert.Contains("marcadores: -23.5598,-46.6582", tela);
                // Once the case opens, the central's state lists this installation as Aceita.
                Assert.Contains(cenario.Instalacao + " Aceita", cenario.Central("estado"));
            }
        }

        [Fact]
        public void Nao_agradece_e_nao_oferece_de_novo_e_sim_tardio_expira()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                cenario.Alerta(1002);
                Assert.Contains("diálogo: Alerta | Obrigado por sua colaboração. |", cenario.Tela("dialogo Não"));
                cenario.Tela("dialogo Ok");
                // Sending 1002 again after a refusal raises no dialog.
                Assert.DoesNotContain("diálogo: Alerta Vida", cenario.Alerta(1002));
                // Sent 56 s ago with 60 s to answer: still offered, and late 5 s later.
                Assert.Contains("Deseja atender a chamada?", cenario.Alerta(1001, atraso: 56));
                cenario.Tela("espere 5");
                // Sim comes after the 60 s deadline, so the case is reported as expired and the
                // central records no acceptance.
                Assert.Contains("diálogo: Alerta | PCR Expirou. Obrigado por sua colaboração. |", cenario.Tela("dialogo Sim"));
                Assert.DoesNotContain("Aceita", cenario.Central("estado"));
            }
        }

        [Fact]
        public void Segundo_alerta_com_outro_prazo_expira_no_seu_prazo()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                // This case is refused at once, and its 7 s deadline must not carry over to the
                // next case.
                cenario.Alerta(1001, tempoExpira: 7);
                cenario.Tela("dialogo Não");
                cenario.Tela("dialogo Ok");
                // Offered at the service's next check (within 5 s) for 7 s.
                Assert.Contains("notificação: True PCR | Voluntário Ativo", cenario.Tela("espere 13"));
                Assert.Contains("Deseja atender a chamada?", cenario.Alerta(1002, tempoExpira: 60));
                cenario.Tela("espere 6");
                // Fourteen seconds after the second alert is past 7 s but inside its own 60 s, so
                // it is still offered.
                Assert.Contains("notificação: Alerta Vida | Paciente em PCR [Sim] [Não]", cenario.Tela("espere 8"));
                Assert.Contains("[DadosAtendimentoFragment]", cenario.Tela("dialogo Sim"));
            }
        }
    }
}
