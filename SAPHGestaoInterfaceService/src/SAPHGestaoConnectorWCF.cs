using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SAPHGestaoInterfaceService
{
    public class SAPHGestaoConnectorWCF
    {
        internal string serviceURI = string.Empty;
        internal string userName = string.Empty;
        internal string password = string.Empty;
        internal TimeSpan openTimeout;
        internal TimeSpan closeTimeout;
        internal TimeSpan sendTimeout;
        internal TimeSpan receiveTimeout;

        /// <summary>
        /// Construtor de uma conexão com o Sistema SAPH ERP Gestão
        /// </summary>
        /// <param name="serviceURI">endereço de conexão</param>
        /// <param name="userName">login de usuario (quando HTTPS)</param>
        /// <param name="password">senha de usuario (quando HTTPS)</param>
        /// <param name="openTimeoutSec">Tempo de timeout em segundos na abertura da conexão</param>
        /// <param name="closeTimeoutSec">Tempo de timeout em segundos no fechamento da conexão</param>
        /// <param name="sendTimeoutSec">Tempo de timeout em segundos no no envio de mensagens</param>
        /// <param name="receiveTimeoutSec">Tempo de timeout em segundos no retorno de mensagens</param>
        public SAPHGestaoConnectorWCF(string serviceURI, String userName, String password, int openTimeoutSec, int closeTimeoutSec, int sendTimeoutSec, int receiveTimeoutSec)
        {
            this.serviceURI = serviceURI;
            this.userName = userName;
            this.password = password;
            this.openTimeout = new TimeSpan(0, 0, openTimeoutSec);
            this.closeTimeout = new TimeSpan(0, 0, closeTimeoutSec);
            this.sendTimeout = new TimeSpan(0, 0, sendTimeoutSec);
            this.receiveTimeout = new TimeSpan(0, 0, receiveTimeoutSec);
        }

        // Método para retornar o Client original do WCF:
        public ISAPHGestaoServiceWCF GetClient()
        {
            var factory = new ChannelFactory<ISAPHGestaoServiceWCF>(this.GetBinding(), this.GetEndpoint());
            return ConexaoWCF.CriaCanal(factory, this.serviceURI, this.userName, this.password);
        }

        // Metodo privado que retorna o Service de Conexão com o WCF
        private ISAPHGestaoServiceWCF GetTransactionService()
        {
            SAPHGestaoServiceServiceClient service = new SAPHGestaoInterfaceService.SAPHGestaoServiceServiceClient(this.GetBinding(), this.GetEndpoint());

            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                service.ClientCredentials.UserName.UserName = this.userName;
                service.ClientCredentials.UserName.Password = this.password;
            }

            return service;
        }

        // Metodo interno que retorna os parametros de tempo da conexão WCF
        internal System.ServiceModel.Channels.Binding GetBinding()
        {
            Binding binding;

            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                binding = this.GetHttpsBinding();
            }
            else
            {
                binding = this.GetHttpBinding();
            }

            binding.OpenTimeout = this.openTimeout;
            binding.CloseTimeout = this.closeTimeout;
            binding.SendTimeout = this.sendTimeout;
            binding.ReceiveTimeout = this.receiveTimeout;

            return binding;
        }

        // Metodo interno que retorna a conectividade padrão HTTP com o WCF
        internal BasicHttpBinding GetHttpBinding()
        {
            return new BasicHttpBinding();
        }

        // Metodo interno que retorna a conectividade padrão HTTPS com o WCF
        internal BasicHttpsBinding GetHttpsBinding()
        {
            BasicHttpsBinding binding = new BasicHttpsBinding();
            binding.Security.Mode = BasicHttpsSecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;

            return binding;
        }

        // Metodo interno que retorna o endereço padrão de conexão
        internal EndpointAddress GetEndpoint()
        {
            return new EndpointAddress(this.serviceURI);
        }

        /// <summary>
        /// Método para consultar a versão do serviço
        /// </summary>
        /// <returns>Versão de Leitura</returns>
        public string VersaoServico()
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService(), ws => ws.VersaoServico());
        }

        // Método para retornar o Client original do WCF:
        public ISAPHGestaoServiceWCF_V2_12_10 GetClient_V2_12_10()
        {
            var factory = new ChannelFactory<ISAPHGestaoServiceWCF_V2_12_10>(this.GetBinding(), this.GetEndpoint());
            return ConexaoWCF.CriaCanal(factory, this.serviceURI, this.userName, this.password);
        }

        // Metodo privado que retorna o Service de Conexão com o WCF
        private ISAPHGestaoServiceWCF_V2_12_10 GetTransactionService_V2_12_10()
        {
            V2_12_10.SAPHGestaoServiceServiceClient_V2_12_10 service = new SAPHGestaoInterfaceService.V2_12_10.SAPHGestaoServiceServiceClient_V2_12_10(this.GetBinding(), this.GetEndpoint());

            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                service.ClientCredentials.UserName.UserName = this.userName;
                service.ClientCredentials.UserName.Password = this.password;
            }

            return service;
        }

        /// <summary>
        ///  Retorna os dados do teste de Login
        /// </summary> 
        public V2_12_10.DataContracts.DCTesteLogin TesteLogin(V2_12_10.DataContracts.DCLogin loginInfo)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_12_10(), ws => ws.TesteLogin(loginInfo));
        }

        /// <summary>
        ///  Retorna uma lista de chamados da central de regulação médica com base no filtro disponibilziado
        /// </summary> 
        public V2_12_10.DataContracts.DCConsultaChamados ConsultaChamados(V2_12_10.DataContracts.DCLogin loginInfo, V2_12_10.DataContracts.DCConsultaChamados.FiltroChamados filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_12_10(), ws => ws.ConsultaChamados(loginInfo, filtro));
        }

        /// <summary>
        ///  Retorna as informações dos filtros de Equpies (Status das equipes, Tipos de Equipes, Unidades, Agentes Terceiros, Cooperativas)
        /// </summary>
        public V2_12_10.DataContracts.DCConsultaFiltrosEquipes ConsultaFiltrosEquipes(V2_12_10.DataContracts.DCLogin loginInfo)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_12_10(), ws => ws.ConsultaFiltrosEquipes(loginInfo));
        }

        /// <summary>
        /// Retorna a lista de equipes existentes na central de regulação médica de acordo com o filtro disponibilizado
        /// </summary>
        public V2_12_10.DataContracts.DCConsultaEquipes ConsultaEquipes(V2_12_10.DataContracts.DCLogin loginInfo, V2_12_10.DataContracts.DCConsultaEquipes.FiltroEquipes filtro)
        {
            return ConexaoWCF.ExecutaEFecha(GetTransactionService_V2_12_10(), ws => ws.ConsultaEquipes(loginInfo, filtro));
        }

        /// <summary>
        /// Retorna os detalhes de uma equipe
        /// </summary>
        public V2_12_10.DataContracts.DCConsultaDetalhesEquipes ConsultaDetalhesEquipes(V2_12_10.DataContracts.DCLogin loginInfo, int CodigoEquipe)
        {
            return ConexaoWCF.ExecutaEFecha(GetTransactionService_V2_12_10(), ws => ws.ConsultaDetalhesEquipes(loginInfo, CodigoEquipe));
        }

        /// <summary>
        /// Retorna a fila de ligacoes.
        /// </summary>
        public V2_12_10.DataContracts.DCConsultaFilaLigacoes ConsultaFilaLigacoes(V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo)
        {
            return ConexaoWCF.ExecutaEFecha(GetTransactionService_V2_12_10(), ws => ws.ConsultaFilaLigacoes(loginInfo, tipoGrupo));
        }

        /// <summary>
        /// Retorna as parametrizações.
        /// </summary>
        public V2_12_10.DataContracts.DCConsultaParametrizacao ConsultaParametrizacao(V2_12_10.DataContracts.DCLogin loginInfo)
        {
            return ConexaoWCF.ExecutaEFecha(GetTransactionService_V2_12_10(), ws => ws.ConsultaParametrizacao(loginInfo));
        }

        /// <summary>
        /// Retorna as posições de atendimento.
        /// </summary>
        public V2_12_10.DataContracts.DCConsultaPosicoesAtendimento ConsultaPosicoesAtendimento(V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo)
        {
            return ConexaoWCF.ExecutaEFecha(GetTransactionService_V2_12_10(), ws => ws.ConsultaPosicoesAtendimento(loginInfo, tipoGrupo));
        }

        // Método para retornar o Client original do WCF:
        public ISAPHGestaoServiceWCF_V2_15_0 GetClient_V2_15_0()
        {
            var factory = new ChannelFactory<ISAPHGestaoServiceWCF_V2_15_0>(this.GetBinding(), this.GetEndpoint());
            return ConexaoWCF.CriaCanal(factory, this.serviceURI, this.userName, this.password);
        }

        // Metodo privado que retorna o Service de Conexão com o WCF
        private ISAPHGestaoServiceWCF_V2_15_0 GetTransactionService_V2_15_0()
        {
            V2_15_0.SAPHGestaoServiceServiceClient_V2_15_0 service = new SAPHGestaoInterfaceService.V2_15_0.SAPHGestaoServiceServiceClient_V2_15_0(this.GetBinding(), this.GetEndpoint());

            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                service.ClientCredentials.UserName.UserName = this.userName;
                service.ClientCredentials.UserName.Password = this.password;
            }

            return service;
        }

        /// <summary>
        /// Método para testar acesso ao serviço.
        /// </summary> 
        public V2_15_0.DataContracts.DCTesteCredenciais TesteCredenciais(V2_15_0.DataContracts.DCCredencial credencial)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.TesteCredenciais(credencial));
        }

        /// <summary>
        ///  Retorna as parametrizações.
        /// </summary> 
        public V2_15_0.DataContracts.DCConsultaParametrizacao_V2_15_0 ConsultaParametrizacao_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaParametrizacao_V2_15_0(credencial));
        }

        /// <summary>
        ///  Retorna os acessos da credencial informada.
        /// </summary> 
        public V2_15_0.DataContracts.DCConsultaAcessos ConsultaAcessos(V2_15_0.DataContracts.DCCredencial credencial)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaAcessos(credencial));
        }

        /// <summary>
        ///  Retorna as informações dos filtros de Equpies (Status das equipes, Tipos de Equipes, Unidades, Agentes Terceiros, Cooperativas)
        /// </summary>
        public V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0 ConsultaFiltrosEquipes_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaFiltrosEquipes_V2_15_0(credencial));
        }

        /// <summary>
        /// Retorna a lista de equipes existentes na central de regulação médica de acordo com o filtro disponibilizado
        /// </summary>
        public V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaEquipes_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Retorna os detalhes de uma equipe
        /// </summary>
        public V2_15_0.DataContracts.DCConsultaDetalhesEquipes_V2_15_0 ConsultaDetalhesEquipes_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, int codigoEquipe)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaDetalhesEquipes_V2_15_0(credencial, codigoEquipe));
        }

        /// <summary>
        /// Retorna a lista de ligacoes que não estão em atendimento.
        /// </summary>
        public V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0 ConsultaFilaLigacoes_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaFilaLigacoes_V2_15_0(credencial, tipoGrupo));
        }

        /// <summary>
        /// Retorna a lista de posições de atendimento (equipes)
        /// </summary>
        public V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0 ConsultaPosicoesAtendimento_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaPosicoesAtendimento_V2_15_0(credencial, tipoGrupo));
        }

        /// <summary>
        ///  Retorna uma lista de chamados da central de regulação médica com base no filtro disponibilizado
        /// </summary> 
        public V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaChamados_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Retorna os detalhes de um chamado
        /// </summary>
        public V2_15_0.DataContracts.DCConsultaDetalhesChamado_V2_15_0 ConsultaDetalhesChamado_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, int codigoChamado)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaDetalhesChamado_V2_15_0(credencial, codigoChamado));
        }

        /// <summary>
        /// Método para buscar a quantidade total de boletins.
        /// </summary> 
        public V2_15_0.DataContracts.DCConsultaQuantidadeBoletins_V2_15_0 ConsultaQuantidadeBoletins_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaQuantidadeBoletins_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Busca a lista de boletins atendidos na CRM e dentro do filtro informado.
        /// </summary>
        public V2_15_0.DataContracts.DCConsultaBoletins_V2_15_0 ConsultaBoletins_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro, int registroInicial, int registroFinal)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.ConsultaBoletins_V2_15_0(credencial, escopo, filtro, registroInicial, registroFinal));
        }

        /// <summary>
        /// Faz o download de um boletim
        /// </summary>
        public V2_15_0.DataContracts.DCDownloadBoletim_V2_15_0 DownloadBoletim_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, int codigoPaciente)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.DownloadBoletim_V2_15_0(credencial, codigoPaciente));
        }

        /// <summary>
        /// Retorna os dados do Relatório de Total de atendimentos
        /// </summary>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelTotalAtendimentos_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.RelTotalAtendimentos_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Retorna os dados do Relatório de Decisões
        /// </summary>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelDecisoes_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.RelDecisoes_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Retorna os dados do Relatório de Missões Por Tipo Equipe
        /// </summary>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoEquipe_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.RelMissoesPorTipoEquipe_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Retorna os dados do Relatório de Missões Por Equipe
        /// </summary>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorEquipe_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.RelMissoesPorEquipe_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Retorna os dados do Relatório de MissõesPorMotivo
        /// </summary>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorMotivo_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.RelMissoesPorMotivo_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Retorna os dados do Relatório de Missões Por Tipo de Socorro
        /// </summary>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoSocorro_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.RelMissoesPorTipoSocorro_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Retorna os dados do Relatório de Missões Por Sexo
        /// </summary>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorSexo_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.RelMissoesPorSexo_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Retorna os dados do Relatório de RelMissoesPorGravidade
        /// </summary>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorGravidade_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return ConexaoWCF.ExecutaEFecha(this.GetTransactionService_V2_15_0(), ws => ws.RelMissoesPorGravidade_V2_15_0(credencial, escopo, filtro));
        }
    }
}
