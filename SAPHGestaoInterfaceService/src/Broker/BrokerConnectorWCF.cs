/*
 * Holds an address, credentials and four timeouts given at construction, and builds fresh WCF
 * objects for IBroker from them on each call. GetClient hands out a channel from
 * ConexaoWCF.CriaCanal that stays open until the caller closes it. ConsultaServidor makes a new
 * BrokerServiceClient via GetTransactionService and lets ConexaoWCF.ExecutaEFecha close it after
 * the one query. Both paths share GetEndpoint and GetBinding, which picks the binding by the https
 * prefix and applies the timeouts.
 */
using System;
using System.ServiceModel;

namespace SAPHGestaoInterfaceService.Broker
{
    public class BrokerConnectorWCF
    {
        #region "Campos"
        internal string serviceURI;
        internal string userName;
        internal string password;
        internal TimeSpan openTimeout;
        internal TimeSpan closeTimeout;
        internal TimeSpan sendTimeout;
        internal TimeSpan receiveTimeout;
        #endregion

        #region "Construtor"
        public BrokerConnectorWCF(string serviceURI, string userName, string password, int openTimeoutSec, int closeTimeoutSec, int sendTimeoutSec, int receiveTimeoutSec)
        {
            this.serviceURI = serviceURI;
            this.userName = userName;
            this.password = password;

            // Seconds past 59 roll into minutes: 125 becomes 00:02:05.
            openTimeout = new TimeSpan(0, 0, openTimeoutSec);
            closeTimeout = new TimeSpan(0, 0, closeTimeoutSec);
            sendTimeout = new TimeSpan(0, 0, sendTimeoutSec);
            receiveTimeout = new TimeSpan(0, 0, receiveTimeoutSec);
        }
        #endregion

        #region "Métodos"
        public IBroker GetClient()
        {
            // The factory is not kept here; CriaCanal aborts it when the channel closes.
            return ConexaoWCF.CriaCanal(new ChannelFactory<IBroker>(GetBinding(), GetEndpoint()), serviceURI, userName, password);
        }

        IBroker GetTransactionService()
        {
            BrokerServiceClient transactionService = new BrokerServiceClient(GetBinding(), GetEndpoint());

            // Credentials are set only for https, the same test GetBinding uses, so a Basic-auth
            // binding always receives them.
            if (serviceURI.ToLower().StartsWith("https"))
            {
                transactionService.ClientCredentials.UserName.UserName = userName;
                transactionService.ClientCredentials.UserName.Password = password;
            }

            return transactionService;
        }

        internal System.ServiceModel.Channels.Binding GetBinding()
        {
            System.ServiceModel.Channels.Binding binding;
            if (serviceURI.ToLower().StartsWith("https"))
                binding = GetHttpsBinding();
            else
                binding = GetHttpBinding();

            //Ajusta os timeouts
            binding.OpenTimeout = openTimeout;
            binding.CloseTimeout = closeTimeout;
            binding.SendTimeout = sendTimeout;
            binding.ReceiveTimeout = receiveTimeout;

            return binding;
        }

        internal BasicHttpBinding GetHttpBinding()
        {
            return new BasicHttpBinding();
        }

        internal BasicHttpsBinding GetHttpsBinding()
        {
            BasicHttpsBinding binding = new BasicHttpsBinding();
            // Transport mode with Basic client credentials means TLS plus an HTTP Authorization
            // header built from the username and password.
            binding.Security.Mode = BasicHttpsSecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            return binding;
        }

        internal EndpointAddress GetEndpoint()
        {
            return new EndpointAddress(serviceURI);
        }

        public DCServidor ConsultaServidor(string dominio)
        {
                // A new client per query, closed or aborted once the query returns or throws.
                return ConexaoWCF.ExecutaEFecha(GetTransactionService(), ws => ws.ConsultaServidor(dominio));
        }

        #endregion
    }
}
