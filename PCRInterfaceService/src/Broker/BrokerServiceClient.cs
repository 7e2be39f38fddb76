/*
 * Sends a domain to the remote broker over WCF and returns the server record it answers with; each
 * ConsultaServidor call goes through the private channel below, which packs the domain into an
 * argument array.
 */
using System.ServiceModel;

namespace PCRInterfaceService.Broker {
    public class BrokerServiceClient : System.ServiceModel.ClientBase<IBroker>, IBroker {
        /// <summary>
        /// ClientBase calls this to build Channel, so calls use BrokerChannel.
        /// </summary>
        protected override IBroker CreateChannel() {
            return new BrokerServiceClient.BrokerChannel(this);
        }

        public BrokerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }
        
        public DCServidor ConsultaServidor(string dominio) {
            return base.Channel.ConsultaServidor(dominio);
        }
        
        private class BrokerChannel : System.ServiceModel.ClientBase<IBroker>.ChannelBase<IBroker>, IBroker {
            public BrokerChannel(System.ServiceModel.ClientBase<IBroker> client) :
                    base(client) {
            }
            public DCServidor ConsultaServidor(string dominio) {
                object[] _args = new object[1];
                _args[0] = dominio;
                // EndInvoke blocks on BeginInvoke's result, making the call synchronous; the name
                // must match the contract operation.
                return (DCServidor) base.EndInvoke("ConsultaServidor", _args, base.BeginInvoke("ConsultaServidor", _args, null, new object()));
            }
        }
    }
}
