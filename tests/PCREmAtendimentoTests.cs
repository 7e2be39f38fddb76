/*
 * Unit tests for the stored ongoing case and its presenter, run without the device harness. They
 * check the case's 24-hour expiry at its boundary, and a 15-second check callback that runs after
 * the presenter is disposed. A stub view fills the three roles the presenter takes, runs UI work
 * at once and otherwise does nothing.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using PCR.Tests.Apoio;
using PCRCore.BLL;
using PCRCore.DTO;
using PCRCore.Enumeradores;
using PCRCore.Facades;
using PCRCore.Interfaces;
using PCRCore.Presenters;
using Xunit;
using static PCRCore.Views.IContractAtendimentoView;

namespace PCR.Tests
{
    public class PCREmAtendimentoTests
    {
        /// <summary>
        /// 23 h 59 min is not expired and exactly 24 h is, so the limit counts as reached at 24 h.
        /// </summary>
        [Theory]
        [InlineData(23 * 60 + 59, false)]
        [InlineData(24 * 60, true)]
        public void Atendimento_expira_em_24_horas(int minutosDesdeAceite, bool expirado)
        {
            // The arguments are region, case number, no case data, and an acceptance time the
            // given number of minutes ago.
            var pcr = new PCREmAtendimento("pcrab", 1, null, DateTime.Now.AddMinutes(-minutosDesdeAceite));
            Assert.Equal(expirado, pcr.Expirado);
        }

        [Fact]
        public void Verificacao_que_corria_quando_a_tela_fechou_termina_sem_erro()
        {
            // In-memory storage is loaded into the static facade, and an open case is saved there
            // before the presenter is built.
            var armazenamento = new ArmazenamentoMemoria();
            FacadeStorageProvider.Carrega(armazenamento);
            FacadeStorageProvider.Salvar(new PCREmAtendimento("pcrab", 1001, new InformacaoPCRDTO(new PacienteDTO("José", "67", "M"),
                new LocalDTO(-23.5614m, -46.6559m, "Av. Paulista, 1578"), "Maria", "1133960192"), DateTime.Now));
            var tela = new TelaAtendimento();
            // One stub fills the view, UI-thread and device-id roles, and the presenter gets the
            // same in-memory storage.
            var presenter = new PresenterAtendimento(tela, tela, tela, armazenamento);

            // A tela fecha enquanto a verificação de 15 s está em curso numa thread do pool.
            presenter.Dispose();
            // The private callback is called by reflection with a null state after Dispose. The
            // test passes only if no exception escapes; Invoke would wrap one in
            // TargetInvocationException.
            typeof(PresenterAtendimento).GetMethod("VerificarPCRCallback", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(presenter, new object[] { null });
        }

        /// <summary>
        /// A minimal view: the map event keeps no handlers, UI actions run at once on the calling
        /// thread, the device id is fixed, and the give-up question always answers false.
        /// </summary>
        class TelaAtendimento : IAtendimentoView, IRunUiThread, IEquipamentoId
        {
            public event EventHandler OnLoadMapEvent { add { } remove { } }
            public void ExecuteOnUiThread(Action execute) => execute();
            public string GetIdentificadorEquipamento() => "teste";
            public void MostrarDadosPCR(DateTime dataHoraInicio, string nomePaciente, string idade, string sexo, string solicitante, string endereco, string telefoneCentral) { }
            public Task<bool> DesistirAtendimento(string pergunta) => Task.FromResult(false);
            public void MostrarTelaDeslocamento() { }
            public void MostrarTelaEstouNoLocal() { }
            public void IrParaTelaFinalAtendimentoPCR() { }
            public void PosicionarMapa(double latitude, double longitude) { }
            public void StartForeground(EnumSituacaoPCR situacaoPCR) { }
            public void OnCredencialException(string msg) { }
            public void OnValidationException(string msg) { }
            public void OnPCRException(string msg) { }
            public void OnServidorException(string msg) { }
            public void OnError(string msg) { }
            public void OnCancel() { }
        }
    }
}
