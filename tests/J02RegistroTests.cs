/*
 * Registers the phone against the stub server that Cenario starts. The test key reaches the main
 * screen, which shows its volunteer's phone, and the server's state records that key for this
 * installation. Each wrong key raises its own dialog and leaves the form ready for another try.
 */
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J02RegistroTests
    {
        [Fact]
        public void Chave_do_arquivo_registra_e_abre_a_tela_principal()
        {
            using (var cenario = new Cenario())
            {
                string tela = cenario.Registrar("AB3F9K");
                Assert.Contains("[PrincipalFragment]", tela);
                Assert.Contains("tvFone: TextView \"(11) 987654321\"", tela);
                // The server's answer to estado lists each installation with its key; no "FCM -"
                // text is expected for this one.
                string estado = cenario.Central("estado");
                Assert.Contains("instalação " + cenario.Instalacao + ": chave AB3F9K", estado);
                Assert.DoesNotContain("FCM -", estado);
            }
        }

        [Fact]
        public void Chave_errada_mostra_o_erro_e_devolve_o_botao()
        {
            using (var cenario = new Cenario())
            {
                cenario.Abrir();
                cenario.Tela("toque btnRegistrar");
                cenario.Tela("toque btnRegistrar");
                cenario.Tela("toque btnDefinirComoProprio");
                // Empty, too short, malformed and unknown keys, each paired with the dialog text
                // it must raise.
                var erros = new[]
                {
                    new[] { "", "Informe o código de ativação" },
                    new[] { "A", "Código inválido" },
                    new[] { "ZZ9X4Q", "Chave invalida" },
                    new[] { "AB0000", "Chave de ativação não encontrada nesta central." }
                };
                foreach (var erro in erros)
                {
                    cenario.Tela("digite etChave " + erro[0]);
                    Assert.Contains("diálogo: Alerta | " + erro[1] + " |", cenario.Tela("toque btnRegistrar"));
                    // After Ok the Registrar button is back, so the next key can be tried on the
                    // same form.
                    Assert.Contains("btnRegistrar: Button \"Registrar\"", cenario.Tela("dialogo Ok"));
                }
                // Um espaço em branco antes da chave não muda a central.
                cenario.Tela("digite etChave \tAB3F9K");
                Assert.Contains("Registro efetuado com sucesso!", cenario.Tela("toque btnRegistrar"));
            }
        }
    }
}
