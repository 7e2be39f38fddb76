/*
 * Checks back navigation. Back leaves a secondary screen for the main one and closes the app from
 * the main screen. On an open case it needs a second press, and the first press shows a toast.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J17VoltarTests
    {
        const string Fechado = "== nenhuma atividade aberta ==";

        [Fact]
        public void Voltar_recua_uma_tela_fecha_na_principal_e_no_caso_pede_dois_toques()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                // Opens the registration screen from the main screen. Back must return to the main
                // screen without it.
                cenario.Tela("toque btnRegistrar");
                string tela = cenario.Tela("voltar");
                Assert.Contains("[PrincipalFragment]", tela);
                Assert.DoesNotContain("RegistrarAcessoFragment", tela);
                Assert.Contains(Fechado, cenario.Tela("voltar"));
                cenario.Abrir();
                cenario.Tela("gps -23.5610 -46.6560");
                cenario.Alerta(1001);
                cenario.Tela("dialogo Sim");
                // The first back on the case screen stays there and shows the toast, and the
                // second back closes the app.
                tela = cenario.Tela("voltar");
                Assert.Contains("[DadosAtendimentoFragment]", tela);
                Assert.Contains("toast: Aperta em voltar novamente para fechar o aplicativo.", tela);
                Assert.Contains(Fechado, cenario.Tela("voltar"));
            }
        }
    }
}
