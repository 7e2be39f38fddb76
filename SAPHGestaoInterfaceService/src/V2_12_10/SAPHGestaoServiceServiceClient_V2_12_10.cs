/*
 * Client for the V2_12_10 contract. Each public method hands its arguments to Channel, which
 * ClientBase obtains from the overridden CreateChannel as a private SAPHGestaoServiceWCFChannel.
 * That class packs the arguments into an object array in contract order, sends them by operation
 * name through BeginInvoke and waits in EndInvoke. It then casts the reply to the operation's data
 * contract. Binding and address come in through the only constructor, so timeouts and security are
 * decided by whoever builds the client.
 */
using System.ServiceModel;
using SAPHGestaoInterfaceService.V2_12_10.DataContracts;

namespace SAPHGestaoInterfaceService.V2_12_10
{
    public class SAPHGestaoServiceServiceClient_V2_12_10 : ClientBase<ISAPHGestaoServiceWCF_V2_12_10>, ISAPHGestaoServiceWCF_V2_12_10
    {
        /// <summary>
        /// Makes Channel return the nested SAPHGestaoServiceWCFChannel, which all eight public
        /// methods use.
        /// </summary>
        protected override ISAPHGestaoServiceWCF_V2_12_10 CreateChannel()
        {
            // A new channel object per call, bound to this client.
            return new SAPHGestaoServiceWCFChannel(this);
        }
        /// <summary>
        /// Binding and endpoint are used as given; nothing here sets credentials.
        /// </summary>
        public SAPHGestaoServiceServiceClient_V2_12_10(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress) { }

        public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCTesteLogin TesteLogin(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo)
        {
            // Reading Channel opens the client on first use if it has not been opened yet.
            return base.Channel.TesteLogin(loginInfo);
        }

        public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaChamados ConsultaChamados(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaChamados.FiltroChamados filtro)
        {
            return base.Channel.ConsultaChamados(loginInfo, filtro);
        }

        public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaFiltrosEquipes ConsultaFiltrosEquipes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo)
        {
            return base.Channel.ConsultaFiltrosEquipes(loginInfo);
        }

        public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaEquipes ConsultaEquipes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaEquipes.FiltroEquipes filtro)
        {
            // The nested FiltroEquipes is passed unchanged; the example fills NomeEquipe,
            // SituacaoEquipe and TipoEquipe, and any of them may be null.
            return base.Channel.ConsultaEquipes(loginInfo, filtro);
        }

        public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaDetalhesEquipes ConsultaDetalhesEquipes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, int CodigoEquipe)
        {
            return base.Channel.ConsultaDetalhesEquipes(loginInfo, CodigoEquipe);
        }

        public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaFilaLigacoes ConsultaFilaLigacoes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo)
        {
            return base.Channel.ConsultaFilaLigacoes(loginInfo, tipoGrupo);
        }

        public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaParametrizacao ConsultaParametrizacao(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo)
        {
            // The reply exposes Erro and Resposta, which callers check in that order.
            return base.Channel.ConsultaParametrizacao(loginInfo);
        }

        public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaPosicoesAtendimento ConsultaPosicoesAtendimento(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo)
        {
            return base.Channel.ConsultaPosicoesAtendimento(loginInfo, tipoGrupo);
        }
        /// <summary>
        /// Derives from ChannelBase, whose BeginInvoke/EndInvoke pair sends a message named after
        /// the operation and returns its single result.
        /// </summary>
        private class SAPHGestaoServiceWCFChannel : ClientBase<ISAPHGestaoServiceWCF_V2_12_10>.ChannelBase<ISAPHGestaoServiceWCF_V2_12_10>, ISAPHGestaoServiceWCF_V2_12_10
        {
            public SAPHGestaoServiceWCFChannel(System.ServiceModel.ClientBase<ISAPHGestaoServiceWCF_V2_12_10> client) :
                base(client)
            {
            }
            public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCTesteLogin TesteLogin(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo)
            {
                // The array order must match the contract's parameter order; here the single slot
                // holds the login.
                object[] inValues = new object[1];
                inValues[0] = loginInfo;
                // EndInvoke receives the IAsyncResult straight from BeginInvoke, which had no
                // callback, so it blocks until the reply or a fault arrives; the result is cast to
                // DCTesteLogin.
                return (SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCTesteLogin)base.EndInvoke("TesteLogin", inValues, base.BeginInvoke("TesteLogin", inValues, null, new object()));
            }

            public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaChamados ConsultaChamados(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaChamados.FiltroChamados filtro)
            {
                // Two slots: the login first, then the filter, matching the contract's
                // ConsultaChamados.
                object[] inValues = new object[2];
                inValues[0] = loginInfo;
                inValues[1] = filtro;
                // The operation name string must equal the contract method name; the compiler does
                // not check it.
                return (SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaChamados)base.EndInvoke("ConsultaChamados", inValues, base.BeginInvoke("ConsultaChamados", inValues, null, new object()));
            }

            public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaFiltrosEquipes ConsultaFiltrosEquipes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo)
            {
                object[] inValues = new object[1];
                inValues[0] = loginInfo;
                return (SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaFiltrosEquipes)base.EndInvoke("ConsultaFiltrosEquipes", inValues, base.BeginInvoke("ConsultaFiltrosEquipes", inValues, null, new object()));
            }

            public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaEquipes ConsultaEquipes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaEquipes.FiltroEquipes filtro)
            {
                object[] inValues = new object[2];
                inValues[0] = loginInfo;
                inValues[1] = filtro;
                // The filter goes in slot 1, after the login; a null filter is still sent as a
                // null argument.
                return (SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaEquipes)base.EndInvoke("ConsultaEquipes", inValues, base.BeginInvoke("ConsultaEquipes", inValues, null, new object()));
            }

            public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaDetalhesEquipes ConsultaDetalhesEquipes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, int CodigoEquipe)
            {
                object[] inValues = new object[2];
                inValues[0] = loginInfo;
                // The int is boxed into the object array.
                inValues[1] = CodigoEquipe;
                return (SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaDetalhesEquipes)base.EndInvoke("ConsultaDetalhesEquipes", inValues, base.BeginInvoke("ConsultaDetalhesEquipes", inValues, null, new object()));
            }

            public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaFilaLigacoes ConsultaFilaLigacoes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo)
            {
                object[] inValues = new object[2];
                inValues[0] = loginInfo;
                inValues[1] = tipoGrupo;
                return (SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaFilaLigacoes)base.EndInvoke("ConsultaFilaLigacoes", inValues, base.BeginInvoke("ConsultaFilaLigacoes", inValues, null, new object()));
            }

            public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaParametrizacao ConsultaParametrizacao(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo)
            {
                object[] inValues = new object[1];
                inValues[0] = loginInfo;
                // A reply of another type makes the cast throw InvalidCastException.
                return (SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaParametrizacao)base.EndInvoke("ConsultaParametrizacao", inValues, base.BeginInvoke("ConsultaParametrizacao", inValues, null, new object()));
            }

            public SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaPosicoesAtendimento ConsultaPosicoesAtendimento(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo)
            {
                object[] inValues = new object[2];
                inValues[0] = loginInfo;
                inValues[1] = tipoGrupo;
                return (SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaPosicoesAtendimento)base.EndInvoke("ConsultaPosicoesAtendimento", inValues, base.BeginInvoke("ConsultaPosicoesAtendimento", inValues, null, new object()));
            }
        }
    }
}
