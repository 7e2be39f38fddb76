/*
 * Sends alert pushes through the Cenario harness and checks the screen text that comes back: when
 * an alert becomes a question dialog, a notification and an alarm, when it times out, and that an
 * out-of-range alert is dropped without stopping later checks. Cenario.Alerta sends a case by
 * number, with optional range, deadline and body, and returns the screen. Tela runs one device
 * command, such as a wait or a dialog answer, and returns the screen after it.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    /// <summary>
    /// Test classes in the same xUnit collection run one at a time, so two scenarios never use the
    /// device together.
    /// </summary>
    [Collection("Aparelho")]
    public class J05AlertaTests
    {
        /// <summary>
        /// This is the full dialog text for an offered case, and the tests look for it as a
        /// substring of the whole screen dump.
        /// </summary>
        const string Pergunta = "diálogo: Alerta Vida | Há uma PCR perto de você. Deseja atender a chamada? | [Sim] [Não]";
        const string Notificacao = "notificação: Alerta Vida | Paciente em PCR [Sim] [Não]";

        [Fact]
        public void Alerta_no_raio_notifica_toca_e_pergunta_ate_expirar_e_fora_do_raio_e_descartado()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                // With raio 10 the case is treated as out of range, so no dialog appears. Sending
                // 1001 again in range is then offered, so the dropped case was not remembered as
                // seen.
                Assert.DoesNotContain("diálogo: Alerta Vida", cenario.Alerta(1001, raio: 10));
                // tempoExpira 7 gives seven seconds to answer. The first wait of 6 s stays inside
                // that time.
                Assert.Contains(Pergunta, cenario.Alerta(1001, tempoExpira: 7));
                // The service looks for a new alert every 5 seconds.
                string tela = cenario.Tela("espere 6");
                Assert.Contains(Pergunta, tela);
                Assert.Contains("notificação: Alerta Vida | Paciente em PCR [Sim] [Não]", tela);
                Assert.Contains("alarme: tocando pcr_an", tela);
                // Six plus two seconds is eight, past the seven-second deadline, so the question
                // is gone and the thank-you dialog is on screen.
                tela = cenario.Tela("espere 2");
                Assert.DoesNotContain(Pergunta, tela);
                Assert.Contains("diálogo: Alerta | Obrigado por sua colaboração. |", tela);
            }
        }

        [Fact]
        public void Alerta_depois_de_pausa_sem_parada_com_virgula_e_dois_pontos_no_texto()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                // A system dialog covers the app and closes: paused and resumed, not stopped.
                cenario.Tela("pausa");
                // The body holds a colon and a comma, and the notification checked next must show
                // it unchanged.
                Assert.Contains(Pergunta, cenario.Alerta(1001, corpo: "Paciente em PCR: Av. Paulista, 1578"));
                Assert.Contains("notificação: Alerta Vida | Paciente em PCR: Av. Paulista, 1578 [Sim] [Não]", cenario.Tela("espere 6"));
            }
        }

        [Fact]
        public void Alerta_fora_do_raio_logo_depois_de_outro_nao_para_as_verificacoes_do_servico()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                // The service's check that shows 1001: the next one comes 5 s later.
                string tela = cenario.Alerta(1001);
                // This polls in 0.2 s steps for at most 40 rounds, about 8 s. The test then
                // carries on just after the check that showed 1001, with the next check about 5 s
                // away.
                for (int i = 0; i < 40 && !tela.Contains(Notificacao); i++)
                    tela = cenario.Tela("espere 0.2");
                Assert.Contains(Notificacao, tela);
                // Refusing and then closing the thank-you dialog clears the screen for the next
                // alert.
                cenario.Tela("dialogo Não");
                cenario.Tela("dialogo Ok");
                // Before that check, 1002 in range, then a case out of range.
                Assert.Contains(Pergunta, cenario.Alerta(1002));
                // The out-of-range 1003 arrives before that next check, and the 5 s wait lets the
                // check run.
                cenario.Alerta(1003, raio: 10);
                cenario.Tela("espere 5");
                cenario.Tela("dialogo Não");
                cenario.Tela("dialogo Ok");
                // Sent again in range with a new body, 1003 must reach the notification at a later
                // check. This shows the checks kept running after the out-of-range case.
                cenario.Alerta(1003, corpo: "Paciente na Rua Itapeva");
                Assert.Contains("notificação: Alerta Vida | Paciente na Rua Itapeva [Sim] [Não]", cenario.Tela("espere 6"));
            }
        }
    }
}
