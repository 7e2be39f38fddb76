/*
 * WCF client proxy for the IBroker contract: ConsultaServidor forwards to Channel, which
 * CreateChannel supplies as a nested BrokerChannel. BrokerChannel packs the domain string into a
 * one-element argument array and invokes the operation by its name.
 */
using System.ServiceModel;

namespace SAPHGestaoInterfaceService.Broker
{
    public class BrokerServiceClient : ClientBase<IBroker>, IBroker
    {
        protected override IBroker CreateChannel()
        {
            return new BrokerChannel(this);
        }
        public BrokerServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
            base(binding, remoteAddress) { }

        public DCServidor ConsultaServidor(string dominio)
        {
            return Channel.ConsultaServidor(dominio);
        }
        private class BrokerChannel : ClientBase<IBroker>.ChannelBase<IBroker>, IBroker
        {
            public BrokerChannel(System.ServiceModel.ClientBase<IBroker> client) :
                base(client)
            {
            }
            public DCServidor ConsultaServidor(string dominio)
            {
                object[] inValues = new object[1];
                inValues[0] = dominio;
                // EndInvoke waits for the BeginInvoke started with no callback, so the caller
                // blocks until the reply arrives; the returned object is then cast to DCServidor.
                return (DCServidor)base.EndInvoke("ConsultaServidor", inValues, base.BeginInvoke("ConsultaServidor", inValues, null, new object()));
            }
        }
    }
}
