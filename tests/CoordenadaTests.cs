using PCRCore.DTO;
using Xunit;

namespace PCR.Tests
{
    public class CoordenadaTests
    {
        [Fact]
        public void DistanciaKm_entre_dois_pontos_conhecidos()
        {
            // São Paulo (Praça da Sé) to Rio de Janeiro (Cinelândia): about 357 km.
            var sp = new CoordenadaDTO(-23.5505, -46.6333);
            Assert.InRange(sp.DistanciaKm(-22.9068, -43.1729), 355, 362);
            Assert.Equal(0, sp.DistanciaKm(-23.5505, -46.6333), 6);
        }
    }
}
