/*
 * Checks when the service's status notification appears. It does not appear after opening or
 * booting without a registration. It does appear right after registering, on reopening, after a
 * boot with no activity open, and after the system kills and restarts the process.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J14ServicoTests
    {
        const string Ativo = "notificação: True PCR | Voluntário Ativo";

        [Fact]
        public void Notificacao_do_servico_so_com_registro_ao_abrir_registrar_e_ligar()
        {
            using (var cenario = new Cenario())
            {
                // With no registration yet, opening and then booting leave no notification.
                cenario.Abrir();
                string tela = cenario.Tela("boot");
                Assert.Contains("== nenhuma atividade aberta ==", tela);
                Assert.DoesNotContain("notificação:", tela);
                // Registrar returns the screen, and that screen already shows the notification.
                Assert.Contains(Ativo, cenario.Registrar("AB3F9K"));
                cenario.Abrir();
                Assert.Contains(Ativo, cenario.Tela("tela"));
                tela = cenario.Tela("boot");
                Assert.Contains("== nenhuma atividade aberta ==", tela);
                Assert.Contains(Ativo, tela);
                // The system kills the process; the sticky service comes back with a null intent.
                tela = cenario.Tela("matar");
                Assert.Contains("== nenhuma atividade aberta ==", tela);
                Assert.Contains(Ativo, tela);
            }
        }
    }
}
