/*
 * Turns one service address, a username and password, and four timeouts in seconds into WCF access
 * to the IBroker contract. GetBinding and GetEndpoint feed two paths. GetClient returns a channel
 * that the caller keeps and closes. ConsultaServidor builds a BrokerServiceClient through
 * GetTransactionService for a single call and closes it through ConexaoWCF.ExecutaEFecha. Whether
 * the address starts with https, in any letter case, decides both the binding and whether
 * credentials are attached.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PCRInterfaceService.Broker
{
    public class BrokerConnectorWCF
    {
        #region Variaveis locais
        internal string serviceURI;
        internal string userName;
        internal string password;

        internal TimeSpan openTimeout;
        internal TimeSpan closeTimeout;
        internal TimeSpan sendTimeout;
        internal TimeSpan receiveTimeout;
        #endregion

        /// <summary>
        /// Construtor
        /// </summary>
        public BrokerConnectorWCF(string serviceURI, string userName, string password, int openTimeoutSec, int closeTimeoutSec, int sendTimeoutSec, int receiveTimeoutSec)
        {
            this.serviceURI = serviceURI;
            this.userName = userName;
            this.password = password;

            // TimeSpan(0, 0, s) carries seconds over into minutes, so 90 becomes 00:01:30;
            // GetBinding copies these values into every binding it builds.
            this.openTimeout = new TimeSpan(0, 0, openTimeoutSec);
            this.closeTimeout = new TimeSpan(0, 0, closeTimeoutSec);
            this.sendTimeout = new TimeSpan(0, 0, sendTimeoutSec);
            this.receiveTimeout = new TimeSpan(0, 0, receiveTimeoutSec);
        }

        /// <summary>
        /// Retorna um client de transacoes.
        /// </summary>
        public IBroker GetClient()
        {
            // A new factory is made per call, and CriaCanal aborts it when the returned channel is
            // closed, so the caller owns the channel and must close it.
            ChannelFactory<IBroker> factory = new ChannelFactory<IBroker>(this.GetBinding(), this.GetEndpoint());
            return ConexaoWCF.CriaCanal(factory, this.serviceURI, this.userName, this.password);
        }

        /// <summary>
        /// Retorna o WS de transações.
        /// </summary>
        /// <returns></returns>
        private IBroker GetTransactionService()
        {
            var service = new BrokerServiceClient(this.GetBinding(), this.GetEndpoint());
            // ToLower lets an upper-case "HTTPS" prefix match as well; over plain http no
            // credentials are set.
            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                service.ClientCredentials.UserName.UserName = this.userName;
                service.ClientCredentials.UserName.Password = this.password;
            }
            return service;
        }

        /// <summary>
        /// Retorna o Binding a ser usado na instanciacao do client.
        /// </summary>
        internal Binding GetBinding()
        {
            Binding binding;

            if (this.serviceURI.ToLower().StartsWith("https"))
                binding = this.GetHttpsBinding();
            else
                binding = this.GetHttpBinding();

            // Set after the binding is chosen, so both binding kinds get the constructor's
            // timeouts.
            binding.OpenTimeout = this.openTimeout;
            binding.CloseTimeout = this.closeTimeout;
            binding.SendTimeout = this.sendTimeout;
            binding.ReceiveTimeout = this.receiveTimeout;

            return binding;
        }

        /// <summary>
        /// Retorna o Http Binding.
        /// </summary>
        internal BasicHttpBinding GetHttpBinding()
        {
            return new BasicHttpBinding();
        }

        /// <summary>
        /// Retorna o Http Binding.
        /// </summary>
        internal BasicHttpsBinding GetHttpsBinding()
        {
            // Transport mode with Basic client credentials sends the username and password in the
            // HTTP Authorization header over TLS.
            return new BasicHttpsBinding()
            {
                Security =
                {
                    Mode = BasicHttpsSecurityMode.Transport,
                    Transport =
                    {
                        ClientCredentialType = HttpClientCredentialType.Basic
                    }
                }
            };
        }

        /// <summary>
        /// Retorna o enderco do servico.
        /// </summary>
        internal EndpointAddress GetEndpoint()
        {
            return new EndpointAddress(this.serviceURI);
        }

        /// <summary>
        /// Retorna o servidor responsavel pelo dominio informado.
        /// </summary>
        public DCServidor ConsultaServidor(string dominio)
        {
            var ws = this.GetTransactionService();

            // ExecutaEFecha closes the client after the query, or aborts it when it is faulted,
            // even if the query throws.
            return ConexaoWCF.ExecutaEFecha(ws, w => w.ConsultaServidor(dominio));
        }
    }
}
