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
            }
        }
    }
}
