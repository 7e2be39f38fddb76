/*
 * Checks the alert switch on the main screen. Switching it off asks first, and only Sim turns it
 * off. The off state survives reopening the app on the same data folder, and switching it back on
 * asks nothing.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J04NotificacaoTests
    {
        /// <summary>
        /// The checkbox line as the host prints it, ticked and unticked.
        /// </summary>
        const string Ligado = "chkAtivaNotificao: CheckBox [x]", Desligado = "chkAtivaNotificao: CheckBox [ ]";

        [Fact]
        public void Desligar_pergunta_antes_ligar_nao_e_o_estado_fica_ao_reabrir()
        {
            using (var cenario = new Cenario())
            {
                Assert.Contains(Ligado, cenario.Registrar("AB3F9K"));
                Assert.Contains("Deseja desativar as notificações mesmo assim?", cenario.Tela("toque chkAtivaNotificao"));
                Assert.Contains(Ligado, cenario.Tela("dialogo Não"));
                cenario.Tela("toque chkAtivaNotificao");
                Assert.Contains(Desligado, cenario.Tela("dialogo Sim"));
                cenario.Abrir();
                Assert.Contains(Desligado, cenario.Tela("tela"));
                string tela = cenario.Tela("toque chkAtivaNotificao");
                Assert.Contains(Ligado, tela);
                Assert.DoesNotContain("diálogo:", tela);
            }
        }
    }
}
