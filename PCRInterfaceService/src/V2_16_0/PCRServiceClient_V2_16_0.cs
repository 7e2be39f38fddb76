/*
 * ClientBase client for the V2_16_0 contract. Each public method forwards to Channel, which
 * ClientBase builds through the CreateChannel override as the nested PCRServiceWCFChannel. That
 * channel packs the arguments into an object array in the contract's parameter order, calls
 * BeginInvoke and then EndInvoke with the operation name, and casts the object result to the
 * response type. PCRConnectorWCF creates one of these per call, using the binding and endpoint it
 * derives from the service address.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRInterfaceService.V2_16_0
{
    /// <summary>
    /// Client do servico.
    /// </summary>
    public class PCRServiceClient_V2_16_0 : ClientBase<IPCRServiceWCF_V2_16_0>, IPCRServiceWCF_V2_16_0
    {
        /// <summary>
        /// Construtor.
        /// </summary>
        public PCRServiceClient_V2_16_0(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// The public methods only delegate; the request itself is built in the nested channel.
        /// </summary>
        public DCRespGenericaPCR ACaminhoPCR(string instalacao, int codPaciente)
        {
            return this.Channel.ACaminhoPCR(instalacao, codPaciente);
        }

        public DCRespGenericaPCR AtualizaRegistroFCM(string instalacao, DCFCMData fcm)
        {
            return this.Channel.AtualizaRegistroFCM(instalacao, fcm);
        }

        public DCRespGenericaPCR ConfirmaPCR(string instalacao, int codPaciente)
        {
            return this.Channel.ConfirmaPCR(instalacao, codPaciente);
        }

        public DCRespConsultaDispositivo ConsultaDispositivo(string instalacao)
        {
            return this.Channel.ConsultaDispositivo(instalacao);
        }

        public DCRespGenericaPCR DesistePCR(string instalacao, int codPaciente)
        {
            return this.Channel.DesistePCR(instalacao, codPaciente);
        }

        public DCRespGenericaPCR RecusaPCR(string instalacao, int codPaciente)
        {
            return this.Channel.RecusaPCR(instalacao, codPaciente);
        }

        public DCRespGenericaPCR NoLocalPCR(string instalacao, int codPaciente)
        {
            return this.Channel.NoLocalPCR(instalacao, codPaciente);
        }

        public DCRespRegistraDispositivo RegistraDispositivo(string chave, string instalacao)
        {
            return this.Channel.RegistraDispositivo(chave, instalacao);
        }

        public DCRespAceitaPCR AceitaPCR(string instalacao, int codPaciente)
        {
            return this.Channel.AceitaPCR(instalacao, codPaciente);
        }

        /// <summary>
        /// Retorna a instancia do canal client.
        /// </summary>
        protected override IPCRServiceWCF_V2_16_0 CreateChannel()
        {
            // Returning the nested channel here makes every Channel call above run its BeginInvoke
            // and EndInvoke code.
            return new PCRServiceWCFChannel(this);
        }

        /// <summary>
        /// Relies on ChannelBase to turn an operation name and an argument array into a request on
        /// the client's channel.
        /// </summary>
        private class PCRServiceWCFChannel : ChannelBase<IPCRServiceWCF_V2_16_0>, IPCRServiceWCF_V2_16_0
        {
            public PCRServiceWCFChannel(ClientBase<IPCRServiceWCF_V2_16_0> client)
                : base(client)
            {
            }

            public DCRespGenericaPCR ACaminhoPCR(string instalacao, int codPaciente)
            {
                // Two slots, filled in the same order as ACaminhoPCR's parameters in
                // IPCRServiceWCF_V2_16_0; swapping them would pair the values with the wrong
                // message parts.
                object[] _args = new object[2];
                _args[0] = instalacao;
                _args[1] = codPaciente;
                // No callback and a fresh state object are passed; EndInvoke blocks until the
                // reply is in and returns it as object for the cast.
                return (DCRespGenericaPCR)base.EndInvoke("ACaminhoPCR", _args, base.BeginInvoke("ACaminhoPCR", _args, null, new object()));
            }

            public DCRespGenericaPCR AtualizaRegistroFCM(string instalacao, DCFCMData fcm)
            {
                object[] _args = new object[2];
                _args[0] = instalacao;
                // The DCFCMData object goes in as is, and its members are serialized through its
                // data contract.
                _args[1] = fcm;
                return (DCRespGenericaPCR)base.EndInvoke("AtualizaRegistroFCM", _args, base.BeginInvoke("AtualizaRegistroFCM", _args, null, new object()));
            }

            public DCRespGenericaPCR ConfirmaPCR(string instalacao, int codPaciente)
            {
                object[] _args = new object[2];
                _args[0] = instalacao;
                _args[1] = codPaciente;
                return (DCRespGenericaPCR)base.EndInvoke("ConfirmaPCR", _args, base.BeginInvoke("ConfirmaPCR", _args, null, new object()));
            }

            public DCRespConsultaDispositivo ConsultaDispositivo(string instalacao)
            {
                // ConsultaDispositivo is the only single-argument operation here, so its array has
                // one slot.
                object[] _args = new object[1];
                _args[0] = instalacao;
                return (DCRespConsultaDispositivo)base.EndInvoke("ConsultaDispositivo", _args, base.BeginInvoke("ConsultaDispositivo", _args, null, new object()));
            }

            public DCRespGenericaPCR DesistePCR(string instalacao, int codPaciente)
            {
                object[] _args = new object[2];
                _args[0] = instalacao;
                _args[1] = codPaciente;
                // The operation name must match the contract method, and each method repeats it
                // for both BeginInvoke and EndInvoke.
                return (DCRespGenericaPCR)base.EndInvoke("DesistePCR", _args, base.BeginInvoke("DesistePCR", _args, null, new object()));
            }

            public DCRespGenericaPCR NoLocalPCR(string instalacao, int codPaciente)
            {
                object[] _args = new object[2];
                _args[0] = instalacao;
                _args[1] = codPaciente;
                return (DCRespGenericaPCR)base.EndInvoke("NoLocalPCR", _args, base.BeginInvoke("NoLocalPCR", _args, null, new object()));
            }

            public DCRespGenericaPCR RecusaPCR(string instalacao, int codPaciente)
            {
                object[] _args = new object[2];
                _args[0] = instalacao;
                _args[1] = codPaciente;
                // Same shape as ACaminhoPCR; only the operation name differs.
                return (DCRespGenericaPCR)base.EndInvoke("RecusaPCR", _args, base.BeginInvoke("RecusaPCR", _args, null, new object()));
            }

            public DCRespRegistraDispositivo RegistraDispositivo(string chave, string instalacao)
            {
                // Here chave goes first and instalacao second, the reverse of where instalacao
                // sits in every other two-argument call.
                object[] _args = new object[2];
                _args[0] = chave;
                _args[1] = instalacao;
                return (DCRespRegistraDispositivo)base.EndInvoke("RegistraDispositivo", _args, base.BeginInvoke("RegistraDispositivo", _args, null, new object()));
            }

            public DCRespAceitaPCR AceitaPCR(string instalacao, int codPaciente)
            {
                object[] _args = new object[2];
                _args[0] = instalacao;
                _args[1] = codPaciente;
                // Cast to DCRespAceitaPCR, so Info with the PCR details comes back typed.
                return (DCRespAceitaPCR)base.EndInvoke("AceitaPCR", _args, base.BeginInvoke("AceitaPCR", _args, null, new object()));
            }
        }
    }
}
