/*
 * Checks the main screen's warning bars: server error after the server stops, GPS off, and no
 * network while registering. Each bar is hidden by its own OK button. With location permission
 * denied, the help button shows a toast explaining the need.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J16BarraTests
    {
        [Fact]
        public void Barra_avisa_erro_do_servidor_gps_desligado_e_falta_de_rede_e_ok_esconde()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                // With the server stopped, the opening check fails and the server bar appears on
                // the main screen.
                cenario.PararServidor();
                cenario.Abrir();
                Assert.Contains("txtServidor: TextView \"Ocorreu um erro.Tente novamente\"", cenario.Tela("tela"));
                Assert.DoesNotContain("txtServidor", cenario.Tela("toque btnOk_Servidor"));
                Assert.Contains("txtGPS: TextView \"Ative o GPS.\"", cenario.Tela("gps desligado"));
                Assert.DoesNotContain("txtGPS", cenario.Tela("toque btnOk_GPS"));
                // With the network off, a registration attempt with a key shows the internet bar.
                cenario.Tela("rede off");
                cenario.Tela("toque btnRegistrar");
                cenario.Tela("digite etChave AB3F9K");
                Assert.Contains("txtInternet: TextView \"Sem Conexão!\"", cenario.Tela("toque btnRegistrar"));
                Assert.DoesNotContain("txtInternet", cenario.Tela("toque btnOk_Internet"));
                // Location denied by the person: the app explains why before asking again.
                cenario.Tela("voltar");
                // Fine location is turned off after the back step, before the help button is
                // tapped.
                cenario.Tela("permissao ACCESS_FINE_LOCATION off");
                Assert.Contains("toast: O PCR precisa da sua localização para avisar das PCRs perto de você.", cenario.Tela("toque btnComoUsar"));
            }
        }
    }
}
