/*
 * ClientBase client for the unversioned contract, with its own nested channel that issues
 * VersaoServico through ChannelBase's BeginInvoke and EndInvoke.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PCRInterfaceService
{
    /// <summary>
    /// Client do servico.
    /// </summary>
    public class PCRServiceClient : ClientBase<IPCRServiceWCF>, IPCRServiceWCF
    {
        /// <summary>
        /// Construtor.
        /// </summary>
        public PCRServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Retorna a instancia do canal client.
        /// </summary>
        protected override IPCRServiceWCF CreateChannel()
        {
            // ClientBase uses this override to build the channel behind Channel, so VersaoServico
            // on Channel runs the nested class's code.
            return new PCRServiceWCFChannel(this);
        }

        /// <summary>
        /// Versionamento do servico.
        /// </summary>
        public string VersaoServico()
        {
            return this.Channel.VersaoServico();
        }

        private class PCRServiceWCFChannel : ChannelBase<IPCRServiceWCF>, IPCRServiceWCF
        {
            public PCRServiceWCFChannel(ClientBase<IPCRServiceWCF> client)
                : base(client)
            {
            }

            public string VersaoServico()
            {
                object[] _args = new object[1];
                _args[0] = null;
                // BeginInvoke starts the call with no callback and a throwaway state object;
                // EndInvoke waits for it to finish, and its object result is cast to string.
                return (string)base.EndInvoke("VersaoServico", _args, base.BeginInvoke("VersaoServico", _args, null, new object()));
            }
        }
    }
}
