/*
 * Checks Broker's per-domain cache of servers against an unreachable broker. The constructor gives
 * each test fresh in-memory storage and points PCR_BROKER_URI at a loopback port that was just
 * closed. Any lookup that reaches the broker therefore fails with the connection error message.
 * Dispose restores the variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using PCR.Tests.Apoio;
using PCRCore.BLL;
using PCRCore.DTO;
using PCRCore.Exceptions;
using PCRCore.Facades;
using PCRCore.Servicos;
using Xunit;

namespace PCR.Tests
{
    [Collection("Estatico")]
    public class BrokerTests : IDisposable
    {
        readonly string brokerAnterior = Environment.GetEnvironmentVariable("PCR_BROKER_URI");

        public BrokerTests()
        {
            FacadeStorageProvider.Carrega(new ArmazenamentoMemoria());
            // Nenhum broker alcançável: uma porta de 127.0.0.1 que acabou de ser fechada.
            var escuta = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port; stopping the listener at once leaves that
            // port closed, so connections are refused rather than answered.
            escuta.Start();
            int porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
            escuta.Stop();
            Environment.SetEnvironmentVariable("PCR_BROKER_URI", "http://127.0.0.1:" + porta + "/broker");
        }

        public void Dispose() => Environment.SetEnvironmentVariable("PCR_BROKER_URI", brokerAnterior);

        /// <summary>
        /// A saved entry answers only when the domain matches with the same case, its validity is
        /// still ahead and its Uri is not empty. "PCRAB", a validity one minute past, or an empty
        /// Uri each send the lookup to the broker instead.
        /// </summary>
        [Theory]
        [InlineData("pcrab", 5, "http://127.0.0.1:1/pcr", false)]
        [InlineData("PCRAB", 5, "http://127.0.0.1:1/pcr", true)]
        [InlineData("pcrab", -1, "http://127.0.0.1:1/pcr", true)]
        [InlineData("pcrab", 5, "", true)]
        public void Servidor_salvo_so_vale_com_mesmo_dominio_no_prazo_e_com_Uri(string dominio, int minutosValidade, string uri, bool vaiAoBroker)
        {
            Broker.SalvaListaServidor(new ServidorDTO("pcrab", "u", "s", uri, DateTime.Now.AddMinutes(minutosValidade)), "t1");

            if (!vaiAoBroker)
            {
                Assert.Equal(uri, Broker.RecuperaServidorDominio(dominio, false).Uri);
                return;
            }
            // Só a consulta ao broker inalcançável responde com esta mensagem.
            try { Broker.RecuperaServidorDominio(dominio, false); Assert.Fail("não foi ao broker"); }
            catch (ServidorException e) { Assert.Equal("Ocorreu um erro.Tente novamente mais tarde.", e.Message); }
        }

        [Fact]
        public void SalvaListaServidor_substitui_pelo_dominio()
        {
            var validade = DateTime.Now.AddMinutes(5);
            Broker.SalvaListaServidor(new ServidorDTO("pcrab", "u", "s", "uri1", validade), "t1");
            Broker.SalvaListaServidor(new ServidorDTO("pcrcd", "u", "s", "uri2", validade), "t2");
            // Saving "pcrab" a second time replaces its entry, leaving one entry per domain that
            // carries the latest Uri and topic.
            Broker.SalvaListaServidor(new ServidorDTO("pcrab", "u", "s", "uri3", validade), "t3");

            Assert.Equal(new[] { "pcrab uri3 t3", "pcrcd uri2 t2" },
                Broker.RecuperaListaServidorSalvo().Select(s => s.Dominio + " " + s.Uri + " " + s.FCMTopico));
        }
    }
}
