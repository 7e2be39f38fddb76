using System;
using PCRCore.BLL;
using Xunit;

namespace PCR.Tests
{
    public class PCREmAtendimentoTests
    {
        [Theory]
        [InlineData(23 * 60 + 59, false)]
        [InlineData(24 * 60, true)]
        public void Atendimento_expira_em_24_horas(int minutosDesdeAceite, bool expirado)
        {
            var pcr = new PCREmAtendimento("pcrab", 1, null, DateTime.Now.AddMinutes(-minutosDesdeAceite));
            Assert.Equal(expirado, pcr.Expirado);
        }
    }
}
