/*
 * Test helper: one opening of the app, in its own process as on the phone, for PresenterMainTests.
 * PresenterMain joined as MainActivity joins it, against the stand-in server that PCR_BROKER_URI
 * names: the device is registered in two regions, then the start-up check runs with the two
 * queries leaving together. It prints the regions saved under listadedispositivo and how many
 * times the check ended.
 */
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
using static PCRCore.Views.IContractMain;

namespace PCR.Tests.Abertura
{
    public static class Programa
    {
        public static void Main()
        {
            // Para que as duas consultas não esperem o pool de threads crescer.
            ThreadPool.SetMinThreads(8, 8);
            var aparelho = new Aparelho();
            var presenter = new PresenterMain(aparelho, aparelho, new ArmazenamentoMemoria(), aparelho, aparelho, false);
            var dispositivos = new RepositoryDispositivo();
            dispositivos.RegistraDispositivo("AB3F9K", aparelho.Instalacao, "pcrab");
            dispositivos.RegistraDispositivo("CD4H8P", aparelho.Instalacao, "pcrcd");

            // As duas consultas partem juntas, para que as respostas cheguem juntas.
            aparelho.Consultas = new Barrier(2);
            presenter.ConsultaStatusWebServiceDispositivo();

            var lista = FacadeStorageProvider.Recuperar<List<DispositivoDTO>>("listadedispositivo");
            Console.WriteLine(string.Join(" ", lista.Select(d => d.TagDominio).OrderBy(d => d)) + " | " + aparelho.Conferencias);
        }
    }

    internal class Aparelho : IView, IRunUiThread, IEquipamentoId, INetworkConnection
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
