/*
 * Client-side access to the PCR web service: it holds the service address, credentials and four
 * timeouts, and builds a fresh binding, endpoint and client from them on every call. Each public
 * operation creates a new PCRServiceClient or PCRServiceClient_V2_16_0 and hands it, with a lambda
 * for the call, to ConexaoWCF.ExecutaEFecha, returning that result. The address scheme decides the
 * transport: an address starting with "https" in any case gets a BasicHttpsBinding plus the user
 * name and password, and any other gets a BasicHttpBinding and no credentials.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PCRInterfaceService.V2_16_0.DataContracts;
using PCRInterfaceService.Enumeradores;

namespace PCRInterfaceService
{
    /// <summary>
    /// Keeps no client between calls, and the shown code assigns its fields only in the
    /// constructor, so one instance can be used for repeated calls.
    /// </summary>
    public class PCRConnectorWCF
    {
        #region Variaveis locais
        /// <summary>
        /// Absolute service address, tested with the same case-insensitive "https" prefix check in
        /// three places to pick the binding and whether credentials are set.
        /// </summary>
        internal string serviceURI;
        internal string userName;
        internal string password;

        /// <summary>
        /// Timeouts copied onto every binding that GetBinding builds.
        /// </summary>
        internal TimeSpan openTimeout;
        internal TimeSpan closeTimeout;
        internal TimeSpan sendTimeout;
        internal TimeSpan receiveTimeout;
        #endregion

        /// <summary>
        /// Construtor
        /// </summary>
        public PCRConnectorWCF(string serviceURI, string userName, string password, int openTimeoutSec, int closeTimeoutSec, int sendTimeoutSec, int receiveTimeoutSec)
        {
            this.serviceURI = serviceURI;
            this.userName = userName;
            this.password = password;

            // Each count is taken as whole seconds: 30 gives 00:00:30, and 90 gives 00:01:30
            // because TimeSpan carries excess seconds into minutes.
            this.openTimeout = new TimeSpan(0, 0, openTimeoutSec);
            this.closeTimeout = new TimeSpan(0, 0, closeTimeoutSec);
            this.sendTimeout = new TimeSpan(0, 0, sendTimeoutSec);
            this.receiveTimeout = new TimeSpan(0, 0, receiveTimeoutSec);
        }

        /// <summary>
        /// Retorna um client 
        /// </summary>
        public IPCRServiceWCF GetClient()
        {
            // A new factory on every call, using the same binding and endpoint rules as the
            // transaction clients; CriaCanal receives the credentials whatever the scheme.
            ChannelFactory<IPCRServiceWCF> factory = new ChannelFactory<IPCRServiceWCF>(this.GetBinding(), this.GetEndpoint());
            return ConexaoWCF.CriaCanal(factory, this.serviceURI, this.userName, this.password);
        }

        /// <summary>
        /// Retorna o WS de transações.
        /// </summary>
        /// <returns></returns>
        private IPCRServiceWCF GetTransactionService()
        {
            // A new client per call, so no channel state carries over between operations.
            var service = new PCRServiceClient(this.GetBinding(), this.GetEndpoint());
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

            // Same prefix test as the credential setup, so in the transaction clients an https
            // address always pairs a Basic-credential binding with the user name and password.
            if (this.serviceURI.ToLower().StartsWith("https"))
                binding = this.GetHttpsBinding();
            else
                binding = this.GetHttpBinding();

            // Set after the binding kind is chosen, so both kinds get the same four values.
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
            // Transport security with Basic HTTP authentication: the user name and password set on
            // ClientCredentials are sent in the HTTP header over TLS.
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
            // Built from serviceURI as given, on every call.
            return new EndpointAddress(this.serviceURI);
        }

        /// <summary>
        /// Versao do servico.
        /// </summary>
        public string VersaoServico()
        {
            // VersaoServico goes through the unversioned contract and client; every other
            // operation here uses the V2_16_0 ones.
            var ws = this.GetTransactionService();

            // ExecutaEFecha receives the client and the call to make on it; its return value is
            // passed back unchanged.
            return ConexaoWCF.ExecutaEFecha(ws, w => w.VersaoServico());
        }

        /// <summary>
        /// Same as GetClient but for the V2_16_0 contract.
        /// </summary>
        public IPCRServiceWCF_V2_16_0 GetClient_V2_16_0()
        {
            ChannelFactory<IPCRServiceWCF_V2_16_0> factory = new ChannelFactory<IPCRServiceWCF_V2_16_0>(this.GetBinding(), this.GetEndpoint());
            return ConexaoWCF.CriaCanal(factory, this.serviceURI, this.userName, this.password);
        }

        /// <summary>
        /// Retorna o WS de transações.
        /// </summary>
        /// <returns></returns>
        private IPCRServiceWCF_V2_16_0 GetTransactionService_V2_16_0()
        {
            // Fully qualified because this client lives in the V2_16_0 namespace.
            V2_16_0.PCRServiceClient_V2_16_0 service = new V2_16_0.PCRServiceClient_V2_16_0(this.GetBinding(), this.GetEndpoint());
            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                service.ClientCredentials.UserName.UserName = this.userName;
                service.ClientCredentials.UserName.Password = this.password;
            }
            return service;
        }

        /// <summary>
        /// Registra um dispositivo
        /// </summary>
        public DCRespRegistraDispositivo RegistraDispositivo(string chave, string instalacao)
        {
            // Each operation below follows the same two steps: a fresh V2_16_0 client, then
            // ExecutaEFecha with a lambda that forwards the arguments in their original order.
            var ws = this.GetTransactionService_V2_16_0();
            return ConexaoWCF.ExecutaEFecha(ws, w => w.RegistraDispositivo(chave, instalacao));
        }

        /// <summary>
        /// Consulta a chave FCM do dispositivo 
        /// </summary>
        public DCRespConsultaDispositivo ConsultaDispositivo(string instalacao)
        {
            var ws = this.GetTransactionService_V2_16_0();
            return ConexaoWCF.ExecutaEFecha(ws, w => w.ConsultaDispositivo(instalacao));
        }

        /// <summary>
        /// Atualiza a chave de um dispositivo
        /// </summary>
        public DCRespGenericaPCR AtualizaRegistroFCM(string instalacao, DCFCMData fcm)
        {
            var ws = this.GetTransactionService_V2_16_0();
            return ConexaoWCF.ExecutaEFecha(ws, w => w.AtualizaRegistroFCM(instalacao, fcm));
        }

        /// <summary>
        /// Central confirmou pcr.
        /// </summary>
        public DCRespGenericaPCR ConfirmaPCR(string instalacao, int codPaciente)
        {
            var ws = this.GetTransactionService_V2_16_0();
            return ConexaoWCF.ExecutaEFecha(ws, w => w.ConfirmaPCR(instalacao, codPaciente));
        }

        /// <summary>
        /// Usuario aceitou pcr.
        /// </summary>
        public DCRespAceitaPCR AceitaPCR(string instalacao, int codPaciente)
        {
            // AceitaPCR is the only PCR state call whose response carries DCInfoPCR alongside the
            // error.
            var ws = this.GetTransactionService_V2_16_0();
            return ConexaoWCF.ExecutaEFecha(ws, w => w.AceitaPCR(instalacao, codPaciente));
        }

        /// <summary>
        /// ACaminhoPCR, RecusaPCR, DesistePCR and NoLocalPCR differ only in the remote operation
        /// they name; each returns DCRespGenericaPCR.
        /// </summary>
        public DCRespGenericaPCR ACaminhoPCR(string instalacao, int codPaciente)
        {
            var ws = this.GetTransactionService_V2_16_0();
            return ConexaoWCF.ExecutaEFecha(ws, w => w.ACaminhoPCR(instalacao, codPaciente));
        }

        public DCRespGenericaPCR RecusaPCR(string instalacao, int codPaciente)
        {
            var ws = this.GetTransactionService_V2_16_0();
            return ConexaoWCF.ExecutaEFecha(ws, w => w.RecusaPCR(instalacao, codPaciente));
        }

        public DCRespGenericaPCR DesistePCR(string instalacao, int codPaciente)
        {
            var ws = this.GetTransactionService_V2_16_0();
            return ConexaoWCF.ExecutaEFecha(ws, w => w.DesistePCR(instalacao, codPaciente));
        }

        public DCRespGenericaPCR NoLocalPCR(string instalacao, int codPaciente)
        {
            var ws = this.GetTransactionService_V2_16_0();
            return ConexaoWCF.ExecutaEFecha(ws, w => w.NoLocalPCR(instalacao, codPaciente));
        }
    }
}
