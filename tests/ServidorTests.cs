/*
 * Integration tests that drive the device and PCR repositories and the Broker against the server
 * shared through the ServidorTeste fixture. Each test points PCR_BROKER_URI at the fixture's
 * broker address and loads a new in-memory store. Each test also uses a random installation id.
 * The tests cover registration by key and domain, the exception type for each kind of rejection,
 * the order of PCR steps, and how the Broker reuses or renews saved servers. They sit in the
 * "Estatico" collection because they change a process-wide environment variable and static
 * storage.
 */
using System;
using System.IO;
using PCR.Tests.Apoio;
using PCRCore.DTO;
using PCRCore.Exceptions;
using PCRCore.Facades;
using PCRCore.Repository;
using PCRCore.Repository.PCR;
using PCRCore.Servicos;
using Servidor;
using Xunit;

namespace PCR.Tests
{
    // Repositórios e Broker do PCRCore contra stubs/Servidor, iniciado numa porta livre de 127.0.0.1.
    [Collection("Estatico")]
    public class ServidorTests : IClassFixture<ServidorTeste>, IDisposable
    {
        /// <summary>
        /// Read when the test instance is built, so Dispose can put the variable back after the
        /// test.
        /// </summary>
        private readonly string brokerAnterior = Environment.GetEnvironmentVariable("PCR_BROKER_URI");
        private readonly ServidorPCR servidor;
        private readonly RepositoryDispositivo dispositivos = new RepositoryDispositivo();
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own installation and
        /// registrations do not carry over on the shared server.
        /// </summary>
        private readonly string instalacao = "teste-" + Guid.NewGuid().ToString("N");

        public ServidorTests(ServidorTeste teste)
        {
            servidor = teste.Servidor;
            Environment.SetEnvironmentVariable("PCR_BROKER_URI", servidor.Endereco("broker"));
            // A new store per test, so servers saved by one test are not read by the next.
            FacadeStorageProvider.Carrega(new ArmazenamentoMemoria());
        }

        public void Dispose() => Environment.SetEnvironmentVariable("PCR_BROKER_URI", brokerAnterior);

        [Fact]
        public void Registro_com_chave_do_arquivo_responde_o_voluntario_da_chave()
        {
            var dispositivo = dispositivos.RegistraDispositivo("AB7T2M", instalacao, "pcrab");

            Assert.Equal("pcrab", dispositivo.TagDominio);
            Assert.Equal("Carlos Eduardo Souza", dispositivo.VoluntarioDTO.Nome);
            Assert.Equal("pcrab-voluntario-0002", dispositivo.VoluntarioDTO.FCMTopico);
            Assert.Equal("SAMU 192 São Paulo - Regulação Centro", dispositivo.VoluntarioDTO.Central);
        }

        [Fact]
        public void Dominio_desconhecido_chave_desconhecida_e_instalacao_removida()
        {
            // The unknown domain is rejected before the key is looked at.
            var ex = Assert.Throws<ServidorException>(() => dispositivos.RegistraDispositivo("ZZ1234", instalacao, "pcrzz"));
            Assert.Equal("Falha tentando identificar servidor/domínio!", ex.Message);

            // The domain is known but the key is refused, which gives a different exception.
            Assert.Throws<ValidationException>(() => dispositivos.RegistraDispositivo("AB0000", instalacao, "pcrab"));

            dispositivos.RegistraDispositivo("CD4H8P", instalacao, "pcrcd");
            Assert.Equal("Mariana Costa Lima", dispositivos.ConsultaDispositivo(instalacao, "pcrcd").VoluntarioDTO.Nome);
            // Removal is done on the server side, so the next lookup fails on credentials rather
            // than on validation.
            servidor.Executar("remover pcrcd " + instalacao);
            Assert.Throws<CredencialException>(() => dispositivos.ConsultaDispositivo(instalacao, "pcrcd"));
        }

        [Fact]
        public void Passos_da_PCR_seguem_a_ordem_e_param_quando_a_central_encerra()
        {
            var pcr = new RepositoryPCR("pcrab", instalacao, 1002);
            // No device is registered yet for this installation, so even the first step fails on
            // credentials.
            Assert.Throws<CredencialException>(() => pcr.AceitaPCR());
            dispositivos.RegistraDispositivo("AB3F9K", instalacao, "pcrab");

            Assert.Equal("Antônia Ferreira da Silva", pcr.AceitaPCR().InformacoesPCR.Paciente.Nome);
            // Steps must go accept, on the way, on site, confirm; skipping "on the way" throws.
            Assert.Throws<PcrException>(() => pcr.NoLocalPCR());
            pcr.ACaminhoPCR();
            pcr.NoLocalPCR();
            pcr.ConfirmaPCR();

            // Once the server closes PCR 1002, later steps fail, including accepting it again.
            servidor.Executar("encerrar 1002");
            Assert.Throws<PcrException>(() => pcr.ConfirmaPCR());
            Assert.Throws<PcrException>(() => pcr.AceitaPCR());
        }

        [Fact]
        public void Broker_entrega_a_senha_decifrada_e_o_servidor_salvo_vale_ate_a_validade()
        {
            dispositivos.RegistraDispositivo("AB3F9K", instalacao, "pcrab");
            var lista = Broker.RecuperaListaServidorSalvo();
            Assert.Equal("Regulacao@Centro2024", lista[0].Password);

            // Uma Uri que o broker não dá: a consulta ficou no servidor salvo.
            lista[0].Uri = "http://127.0.0.1:1/salvo";
            Broker.SalvaTodaListaServidor(lista);
            Assert.Equal("http://127.0.0.1:1/salvo", Broker.RecuperaServidorDominio("pcrab", false).Uri);

            // With the saved entry expired one second ago, the lookup goes back to the broker and
            // gets the fixture's own pcrab address.
            lista[0].Validade = DateTime.Now.AddSeconds(-1);
            Broker.SalvaTodaListaServidor(lista);
            Assert.Equal(servidor.Endereco("pcrab"), Broker.RecuperaServidorDominio("pcrab", false).Uri);

            // O servidor único salvo, vencido, é pedido de novo ao broker pelo seu domínio.
            FacadeStorageProvider.Salvar(new ServidorDTO("pcrab", "u", "s", "http://127.0.0.1:1/salvo", DateTime.Now.AddSeconds(-1)));
            var atual = Broker.RecuperarServidor();
            // Joined so one assertion checks both the renewed address and the decrypted password.
            Assert.Equal(servidor.Endereco("pcrab") + " Regulacao@Centro2024", atual.Uri + " " + atual.Password);
        }
    }
}
