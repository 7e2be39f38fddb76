using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PCR.Tests.Apoio;
using PCRCore.DTO;
using PCRCore.Facades;
using PCRCore.Interfaces;
using PCRCore.Presenters;
using PCRCore.Repository;
using Xunit;
using static PCRCore.Views.IContractMain;

namespace PCR.Tests
{
    // A conferência de abertura de PresenterMain, ligada como MainActivity a liga, contra stubs/Servidor.
    [Collection("Estatico")]
    public class PresenterMainTests : IClassFixture<ServidorTeste>, IDisposable
    {
        private readonly string brokerAnterior = Environment.GetEnvironmentVariable("PCR_BROKER_URI");

        public PresenterMainTests(ServidorTeste teste)
        {
            Environment.SetEnvironmentVariable("PCR_BROKER_URI", teste.Servidor.Endereco("broker"));
        }

        public void Dispose() => Environment.SetEnvironmentVariable("PCR_BROKER_URI", brokerAnterior);

        [Fact]
        public void Conferencia_com_duas_regioes_guarda_cada_voluntario_uma_vez()
        {
            // Cada abertura num domínio novo, como o app aberto de novo: as respostas que chegam
            // juntas só às vezes se cruzam, então a conferência corre vinte vezes.
            for (int vez = 0; vez < 20; vez++)
            {
                var dominio = AppDomain.CreateDomain("abertura" + vez, null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    var abertura = (Abertura)dominio.CreateInstanceAndUnwrap(typeof(Abertura).Assembly.FullName, typeof(Abertura).FullName);
                    Assert.Equal("pcrab pcrcd | 1", abertura.Conferir());
                }
                finally
                {
                    AppDomain.Unload(dominio);
                }
            }
        }

        private class Abertura : MarshalByRefObject
        {
            public string Conferir()
            {
                var aparelho = new Aparelho();
                var presenter = new PresenterMain(aparelho, aparelho, new ArmazenamentoMemoria(), aparelho, aparelho, false);
                var dispositivos = new RepositoryDispositivo();
                dispositivos.RegistraDispositivo("AB3F9K", aparelho.Instalacao, "pcrab");
                dispositivos.RegistraDispositivo("CD4H8P", aparelho.Instalacao, "pcrcd");

                // As duas consultas partem juntas, para que as respostas cheguem juntas.
                aparelho.Consultas = new Barrier(2);
                presenter.ConsultaStatusWebServiceDispositivo();

                var lista = FacadeStorageProvider.Recuperar<List<DispositivoDTO>>("listadedispositivo");
                return string.Join(" ", lista.Select(d => d.TagDominio).OrderBy(d => d)) + " | " + aparelho.Conferencias;
            }
        }

        private class Aparelho : IView, IRunUiThread, IEquipamentoId, INetworkConnection
        {
            public readonly string Instalacao = "teste-" + Guid.NewGuid().ToString("N");
            public Barrier Consultas;
            public int Conferencias;

            public string GetIdentificadorEquipamento()
            {
                Consultas?.SignalAndWait(5000);
                return Instalacao;
            }

            public void ExecuteOnUiThread(Action execute) => execute();
            public bool IsConnected => true;
            public bool CheckNetworkConnection() => true;
            public string GetWifiStatus() => "";
            public void ExecuteConferenciaServidores() { }
            public void PosExecuteConferenciaServidores() => Conferencias++;
            public void NavegarParaTelaAtendimento() { }
            public Task<bool> DesejaAtenderPCRDialogo(int tempoExpiraDialogo) => Task.FromResult(false);
            public void PCRNegadaPeloUsuario(string msg) { }
            public void OnCredencialException(string msg) { }
            public void OnValidationException(string msg) { }
            public void OnPCRException(string msg) { }
            public void OnServidorException(string msg) { }
            public void OnError(string msg) { }
            public void OnCancel() { }
        }
    }
}
