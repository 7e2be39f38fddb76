using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J05AlertaTests
    {
        const string Pergunta = "diálogo: Alerta Vida | Há uma PCR perto de você. Deseja atender a chamada? | [Sim] [Não]";

        [Fact]
        public void Alerta_no_raio_notifica_toca_e_pergunta_ate_expirar_e_fora_do_raio_e_descartado()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                Assert.DoesNotContain("diálogo: Alerta Vida", cenario.Alerta(1001, raio: 10));
                Assert.Contains(Pergunta, cenario.Alerta(1001, tempoExpira: 7));
                // The service looks for a new alert every 5 seconds.
                string tela = cenario.Tela("espere 6");
                Assert.Contains(Pergunta, tela);
                Assert.Contains("notificação: Alerta Vida | Paciente em PCR [Sim] [Não]", tela);
                Assert.Contains("alarme: tocando pcr_an", tela);
                tela = cenario.Tela("espere 2");
                Assert.DoesNotContain(Pergunta, tela);
                Assert.Contains("diálogo: Alerta | Obrigado por sua colaboração. |", tela);
            }
        }
    }
}
