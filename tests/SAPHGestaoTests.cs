/*
 * Runs the PCR and SAPH management connectors against a local test server and checks the answers
 * its data give. The checks cover service versions, login and credential checks, parametrization,
 * user access, filtered teams and their details, call queues, agent positions, calls, bulletins,
 * reports and error codes. Many checks call both contract versions: V2_15_0 takes a DCCredencial
 * and returns coded errors, while V2_12_10 takes a DCLogin and returns error text. Reports are
 * reached by method name through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using PCR.Tests.Apoio;
using PCRInterfaceService;
using SAPHGestaoInterfaceService;
using SAPHGestaoInterfaceService.V2_15_0.DataContracts;
using Servidor;
using Xunit;
using V12 = SAPHGestaoInterfaceService.V2_12_10.DataContracts;

namespace PCR.Tests
{
    // L1–L8: os conectores de 003 e 004 contra stubs/Servidor, iniciado numa porta livre de 127.0.0.1.
    public class SAPHGestaoTests : IClassFixture<ServidorTeste>
    {
        /// <summary>
        /// This is the server's base address without a trailing slash, so each connector appends
        /// its own path.
        /// </summary>
        private readonly string endereco;
        private readonly SAPHGestaoConnectorWCF saph;
        /// <summary>
        /// The same account in both contract shapes; below, it reaches services 1 and 2.
        /// </summary>
        private readonly DCCredencial credencial = new DCCredencial { Usuario = "maria.souza", SenhaCodificada = "saph2024" };
        private readonly V12.DCLogin login = new V12.DCLogin { Usuario = "maria.souza", SenhaCodificada = "saph2024" };

        /// <summary>
        /// xUnit passes the class fixture to this constructor for each test, so the server is
        /// shared while each test builds its own connector.
        /// </summary>
        public SAPHGestaoTests(ServidorTeste servidor)
        {
            endereco = servidor.Servidor.Endereco("").TrimEnd('/');
            saph = new SAPHGestaoConnectorWCF(endereco + "/saph", "", "", 10, 10, 10, 10);
        }

        /// <summary>
        /// Builds a scope limited to one service code. Tests pass null where they want no scope.
        /// </summary>
        private static DCEscopo Servico(int codigo) => new DCEscopo { CodServico = codigo };

        [Fact]
        public void L1_PCR_VersaoServico_e_RecusaPCR_de_instalacao_registrada()
        {
            // The PCR connector uses the pcrab path, and its version must equal the server's
            // CentralPCR.VERSAO.
            var pcr = new PCRConnectorWCF(endereco + "/pcrab", "", "", 10, 10, 10, 10);
            Assert.Equal(CentralPCR.VERSAO, pcr.VersaoServico());

            // A refusal for an installation not yet registered gives error 101. After the
            // installation is registered with a key, the same refusal succeeds.
            Assert.Equal(101, pcr.RecusaPCR("teste-L1", 1001).Erro.Codigo);
            Assert.Null(pcr.RegistraDispositivo("AB3F9K", "teste-L1").Erro);
            Assert.Null(pcr.RecusaPCR("teste-L1", 1001).Erro);
        }

        [Fact]
        public void L2_versao_e_teste_de_login_e_credencial()
        {
            // The SAPH service reports the newer contract version.
            Assert.Equal("2.15.0", saph.VersaoServico());
            Assert.Null(saph.TesteLogin(login).Erro);
            Assert.Null(saph.TesteCredenciais(credencial).Erro);
        }

        [Fact]
        public void Senha_errada_ou_usuario_desconhecido_responde_o_erro_do_contrato()
        {
            // The old contract reports a wrong password as text. The new one reports code 202 and
            // returns no team list.
            Assert.Equal("Usuário ou senha inválidos.", saph.TesteLogin(new V12.DCLogin { Usuario = "maria.souza", SenhaCodificada = "errada" }).Erro);
            var erro = saph.ConsultaEquipes_V2_15_0(new DCCredencial { Usuario = "maria.souza", SenhaCodificada = "errada" }, null, null);
            Assert.Equal(202, erro.Erro.Codigo);
            Assert.Null(erro.Equipes);
            // An unknown user gets the same 202 as a wrong password.
            Assert.Equal(202, saph.TesteCredenciais(new DCCredencial { Usuario = "ninguem", SenhaCodificada = "saph2024" }).Erro.Codigo);
        }

        [Fact]
        public void L3_parametrizacao_e_acessos_do_usuario()
        {
            // The old parametrization carries only the update time. The new one adds the ambulance
            // time and period, compared in that order.
            Assert.Equal(30, saph.ConsultaParametrizacao(login).Resposta.TempoAtualizacao);
            var p = saph.ConsultaParametrizacao_V2_15_0(credencial).Resposta;
            Assert.Equal(new[] { 30, 15, 60 }, new[] { p.TempoAtualizacao, p.TempoAtualizacaoAmbulancia, p.PeriodoAtualizacaoAmbulancia });

            // The shared account reaches services 1 and 2, while the other account gets one
            // service and one city.
            Assert.Equal(new[] { 1, 2 }, saph.ConsultaAcessos(credencial).Servicos.Select(s => s.Codigo));
            var joao = saph.ConsultaAcessos(new DCCredencial { Usuario = "joao.lima", SenhaCodificada = "regula192" });
            Assert.Equal(new[] { "SAMU 192 Baixada Santista" }, joao.Servicos.Select(s => s.Nome));
            Assert.Equal(new[] { "Santos" }, joao.Cidades.Select(c => c.Nome));
        }

        [Fact]
        public void L4_equipes_filtradas_por_nome_situacao_tipo_e_escopo_e_seus_detalhes()
        {
            var filtros = saph.ConsultaFiltrosEquipes_V2_15_0(credencial);
            Assert.Equal(new[] { "Livre", "Em atendimento", "Indisponível" }, filtros.SituacoesEquipe.Select(f => f.NomeLongo));
            Assert.Equal(new[] { "SOC", "TRA" }, saph.ConsultaFiltrosEquipes(login).TiposChamado.Select(f => f.NomeCurto));

            // Helper that returns the team codes for a scope and filter under the new contract.
            Func<DCEscopo, DCConsultaEquipes_V2_15_0.FiltroEquipes, int[]> equipes = (e, f) => saph.ConsultaEquipes_V2_15_0(credencial, e, f).Equipes.Select(q => q.Codigo).ToArray();
            // A name filter with lower-case text returns teams 2 and 3.
            Assert.Equal(new[] { 2, 3 }, equipes(null, new DCConsultaEquipes_V2_15_0.FiltroEquipes { NomeEquipe = "usb" }));
            // Situation 1 with no scope returns teams 2 and 4.
            Assert.Equal(new[] { 2, 4 }, equipes(null, new DCConsultaEquipes_V2_15_0.FiltroEquipes { SituacaoEquipe = new[] { 1 } }));
            // Service 2 with type 1 narrows the result to team 4 alone.
            Assert.Equal(new[] { 4 }, equipes(Servico(2), new DCConsultaEquipes_V2_15_0.FiltroEquipes { TipoEquipe = new[] { 1 } }));
            // The old contract filters by call type instead, and type 2 gives team 3.
            Assert.Equal(new[] { 3 }, saph.ConsultaEquipes(login, new V12.DCConsultaEquipes.FiltroEquipes { TipoChamado = new[] { 2 } }).Equipes.Select(q => q.Codigo));

            // Team 1's details give its name, its crew roles in order and the red part of its
            // colour.
            var detalhes = saph.ConsultaDetalhesEquipes_V2_15_0(credencial, 1);
            Assert.Equal("USA Centro 01", detalhes.Nome);
            Assert.Equal(new[] { "Médico", "Enfermeira", "Condutor" }, detalhes.Integrantes.Select(i => i.FuncaoProfissional));
            Assert.Equal(220, detalhes.CorR);
            Assert.Equal("Base Ponta da Praia", saph.ConsultaDetalhesEquipes(login, 4).Destino);
        }

        [Fact]
        public void L5_fila_de_ligacoes_e_posicoes_por_tipo_de_grupo()
        {
            // Queue quantities are decimal? in both contracts. Group 1 gives three entries and
            // group 2 gives one.
            Assert.Equal(new decimal?[] { 3, 5, 2 }, saph.ConsultaFilaLigacoes_V2_15_0(credencial, 1).Dados.Select(d => d.Quantidade));
            Assert.Equal(new decimal?[] { 1 }, saph.ConsultaFilaLigacoes(login, 2).Dados.Select(d => d.Quantidade));
            // Positions per group are compared by extension for group 1 and by agent for group 2
            // through the old contract.
            Assert.Equal(new[] { "2001", "2002" }, saph.ConsultaPosicoesAtendimento_V2_15_0(credencial, 1).Posicoes.Select(p => p.Ramal));
            Assert.Equal(new[] { "Célia Moraes" }, saph.ConsultaPosicoesAtendimento(login, 2).Posicoes.Select(p => p.Agente));
        }

        [Fact]
        public void L6_chamados_por_socorro_ou_transporte_e_detalhes()
        {
            // Helper that lists call codes for a rescue and transport choice and a scope.
            Func<bool, bool, DCEscopo, int[]> chamados = (socorro, transporte, e) => saph.ConsultaChamados_V2_15_0(credencial, e,
                new DCConsultaChamados_V2_15_0.FiltroChamados { ExibirChamadosSocorro = socorro, ExibirChamadosTransporte = transporte }).Chamados.Select(c => c.Codigo).ToArray();
            // Rescue only gives 5001, 5003 and 5004, and transport only gives 5002 and 5005. Both
            // kinds within service 2 give 5004 and 5005, one of each.
            Assert.Equal(new[] { 5001, 5003, 5004 }, chamados(true, false, null));
            Assert.Equal(new[] { 5002, 5005 }, chamados(false, true, null));
            Assert.Equal(new[] { 5004, 5005 }, chamados(true, true, Servico(2)));
            // Transport calls through the old contract give their Acionamento as text, two values
            // for the two transport calls.
            var v12 = saph.ConsultaChamados(login, new V12.DCConsultaChamados.FiltroChamados { ExibirChamadosTransporte = true });
            Assert.Equal(new[] { "09:55", "14:45" }, v12.Chamados.Select(c => c.Acionamento));

            // Call 5003's details give the user who opened it, two patients with their sex, and
            // one decision for the first patient.
            var detalhes = saph.ConsultaDetalhesChamado_V2_15_0(credencial, 5003);
            Assert.Equal("tarm.ana", detalhes.Chamado.UsuarioAbertura);
            Assert.Equal(new[] { "Pedro Henrique Alves Masculino", "Mariana Costa Alves Feminino" }, detalhes.Pacientes.Select(p => p.Nome + " " + p.Sexo));
            Assert.Equal("Envio de USB", detalhes.Pacientes[0].Decisoes.Single().Decisao);
        }

        [Fact]
        public void L7_boletins_contados_listados_por_intervalo_e_baixados()
        {
            // Helper that counts bulletins under a filter with no scope.
            Func<DCFiltroBoletins_V2_15_0, int> quantidade = f => saph.ConsultaQuantidadeBoletins_V2_15_0(credencial, null, f).Quantidade;
            // There are six bulletins in all, three in May 2024, and two whose patient name
            // contains the lower-case text. Month, call and name together in service 1 leave one.
            Assert.Equal(6, quantidade(null));
            Assert.Equal(3, quantidade(new DCFiltroBoletins_V2_15_0 { Mes = new DateTime(2024, 5, 1) }));
            Assert.Equal(2, quantidade(new DCFiltroBoletins_V2_15_0 { NomePaciente = "alves" }));
            Assert.Equal(1, saph.ConsultaQuantidadeBoletins_V2_15_0(credencial, Servico(1), new DCFiltroBoletins_V2_15_0 { Mes = new DateTime(2024, 4, 1), CodigoChamado = 5003, NomePaciente = "mariana" }).Quantidade);

            // With no filter, 2 and 3 return 9002 and 9003. With the April filter, 3 and 10 leave
            // only 9006, so an end past the list is accepted.
            Assert.Equal(new[] { 9002, 9003 }, saph.ConsultaBoletins_V2_15_0(credencial, null, null, 2, 3).Pacientes.Select(p => p.CodigoPaciente));
            Assert.Equal(new[] { 9006 }, saph.ConsultaBoletins_V2_15_0(credencial, null, new DCFiltroBoletins_V2_15_0 { Mes = new DateTime(2024, 4, 1) }, 3, 10).Pacientes.Select(p => p.CodigoPaciente));

            // Bulletin 9004 comes back as a named text file. Its size field equals its byte count,
            // and its UTF-8 content starts with a line naming the bulletin.
            var arquivo = saph.DownloadBoletim_V2_15_0(credencial, 9004).Resposta;
            Assert.Equal("boletim_9004.txt", arquivo.Nome);
            Assert.Equal(arquivo.Conteudo.Length, arquivo.Tamanho);
            Assert.StartsWith("Boletim 9004 - Mariana Costa Alves", Encoding.UTF8.GetString(arquivo.Conteudo));
        }

        /// <summary>
        /// Each row renders as name, count and percent. In service 1 the shares are taken over four
        /// bulletins, so 2 gives 50, 1 gives 25 and 3 gives 75.
        /// </summary>
        [Theory]
        [InlineData("RelTotalAtendimentos_V2_15_0", "05/2024 2 50; 04/2024 2 50")]
        [InlineData("RelDecisoes_V2_15_0", "Envio de USB 2 50; Envio de USA 1 25; Transporte agendado 1 25")]
        [InlineData("RelMissoesPorTipoEquipe_V2_15_0", "Suporte básico 3 75; Suporte avançado 1 25")]
        [InlineData("RelMissoesPorEquipe_V2_15_0", "USB Centro 02 2 50; USA Centro 01 1 25; USB Valinhos 01 1 25")]
        [InlineData("RelMissoesPorMotivo_V2_15_0", "Acidente de trânsito 2 50; Parada cardiorrespiratória 1 25; Transferência inter-hospitalar 1 25")]
        [InlineData("RelMissoesPorTipoSocorro_V2_15_0", "Clínico 2 50; Trauma 2 50")]
        [InlineData("RelMissoesPorSexo_V2_15_0", "Masculino 2 50; Feminino 2 50")]
        [InlineData("RelMissoesPorGravidade_V2_15_0", "Pouco urgente 2 50; Emergência 1 25; Urgência 1 25")]
        public void L8_relatorio_agrupa_os_boletins_do_escopo_pelo_seu_campo(string relatorio, string esperado)
        {
            Assert.Equal(esperado, Relatorio(relatorio, Servico(1), new DCFiltroRelatorio_V2_15_0()));
        }

        [Fact]
        public void Relatorio_conta_so_os_boletins_do_filtro()
        {
            // The percent counts only the filtered bulletins: two are left, both in one row, so it
            // reads 100.
            Assert.Equal("Feminino 2 100", Relatorio("RelMissoesPorSexo_V2_15_0", null, new DCFiltroRelatorio_V2_15_0 { EquipeMedicalizada = 2, Gravidade = 3 }));
            // Service 2 in May 2024 has one bulletin, so its team gets 100.
            Assert.Equal("USA Santos 01 1 100", Relatorio("RelMissoesPorEquipe_V2_15_0", Servico(2), new DCFiltroRelatorio_V2_15_0 { Mes = new DateTime(2024, 5, 1) }));
        }

        /// <summary>
        /// Finds the report method on the connector by name. Each report takes credential, scope
        /// and filter and returns DCRelatoriosResposta_V2_15_0.
        /// </summary>
        private string Relatorio(string nome, DCEscopo escopo, DCFiltroRelatorio_V2_15_0 filtro)
        {
            var resposta = (DCRelatoriosResposta_V2_15_0)typeof(SAPHGestaoConnectorWCF).GetMethod(nome).Invoke(saph, new object[] { credencial, escopo, filtro });
            // Rows are joined with "; ", and "0.##" drops trailing zeros, so 50 prints as 50 and
            // 33.333 as 33.33 with the current culture's decimal mark.
            return string.Join("; ", resposta.Resposta.Select(i => i.Nome + " " + i.Valor + " " + i.Percentual.ToString("0.##")));
        }

        [Fact]
        public void Detalhe_de_codigo_inexistente_responde_erro_203()
        {
            // For a missing team, call or bulletin, the new contract gives code 203 or a message,
            // and the old contract gives text.
            Assert.Equal(203, saph.ConsultaDetalhesEquipes_V2_15_0(credencial, 99).Erro.Codigo);
            Assert.Equal("Equipe 99 inexistente.", saph.ConsultaDetalhesEquipes(login, 99).Erro);
            Assert.Equal("Chamado 77 inexistente.", saph.ConsultaDetalhesChamado_V2_15_0(credencial, 77).Erro.Mensagem);
            Assert.Equal(203, saph.DownloadBoletim_V2_15_0(credencial, 1).Erro.Codigo);
            // Fora dos serviços do usuário: como inexistente nos detalhes, 201 no escopo
            var joao = new DCCredencial { Usuario = "joao.lima", SenhaCodificada = "regula192" };
            Assert.Equal(203, saph.ConsultaDetalhesChamado_V2_15_0(joao, 5001).Erro.Codigo);
            Assert.Equal(201, saph.ConsultaChamados_V2_15_0(joao, Servico(1), null).Erro.Codigo);
        }
    }
}
