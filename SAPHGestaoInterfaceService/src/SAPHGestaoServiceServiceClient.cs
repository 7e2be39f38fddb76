/*
 * WCF client for ISAPHGestaoServiceWCF built on ClientBase. CreateChannel supplies a nested
 * channel class instead of the default proxy, and VersaoServico forwards to that channel.
 */
using System.ServiceModel;

namespace SAPHGestaoInterfaceService
{
    public class SAPHGestaoServiceServiceClient : ClientBase<ISAPHGestaoServiceWCF>, ISAPHGestaoServiceWCF
    {
        protected override ISAPHGestaoServiceWCF CreateChannel()
        {
            // Called by ClientBase when the inner channel is first needed.
            return new SAPHGestaoServiceWCFChannel(this);
        }

        public SAPHGestaoServiceServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Metodo para consultar a versão do serviço
        /// </summary>
        /// <returns>Versão de Leitura</returns>
        public string VersaoServico()
        {
            return this.Channel.VersaoServico();
        }

        private class SAPHGestaoServiceWCFChannel : ClientBase<ISAPHGestaoServiceWCF>.ChannelBase<ISAPHGestaoServiceWCF>, ISAPHGestaoServiceWCF
        {
            public SAPHGestaoServiceWCFChannel(ClientBase<ISAPHGestaoServiceWCF> client)
                : base(client)
            {
            }

            public string VersaoServico()
            {
                object[] _args = new object[1];
                _args[0] = null;
                // BeginInvoke without a callback, followed at once by EndInvoke, waits for the
                // reply, so the call behaves synchronously; the reply is cast to string.
                return (string)base.EndInvoke("VersaoServico", _args, base.BeginInvoke("VersaoServico", _args, null, new object()));
            }
        }
    }
}
