/*
 * Checks that push tokens reach each registered central. A token received while only booted is
 * sent at registration, and a later token goes to both centrals.
 */
using System.Text.RegularExpressions;
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J15TokenTests
    {
        [Fact]
        public void Novo_token_vai_a_cada_central_registrada()
        {
            using (var cenario = new Cenario())
            {
                cenario.Abrir();
                cenario.Tela("boot");
                // A process started only for the boot keeps the token, sent at the registration.
                cenario.Tela("token token-boot");
                cenario.Registrar("AB3F9K");
                // The token received before registering reaches the first central.
                Assert.Contains("FCM token-boot", cenario.Central("estado"));
                cenario.RegistrarOutra("CD4H8P");
                cenario.Tela("token token-j15");
                string estado = cenario.Central("estado");
                // Two matching lines must be in the state, one per central, each with the
                // installation, the new token and an identifier.
                Assert.Equal(2, Regex.Matches(estado, cenario.Instalacao + ": .*FCM token-j15, identificador \\w+").Count);
            }
        }
    }
}
