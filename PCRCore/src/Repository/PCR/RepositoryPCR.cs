/*
 * Sends one PCR's status calls to the service for its domain. Each method gets a connector for the
 * stored dominio and calls the matching operation with the instalacao and codigoPaciente fixed at
 * construction. It then converts a non-null reply to a DTO. PresenterAtendimento builds one per
 * session, passing the device identifier as instalacao, and calls it from background tasks.
 */
using PCRCore.DTO;
using PCRCore.Exceptions;
using PCRCore.Extensions;
using PCRInterfaceService;

namespace PCRCore.Repository.PCR
{
    internal class RepositoryPCR : ServiceConnector, IRepositoryPCR
    {
        /// <summary>
        /// Set once in the constructor and sent unchanged with every call.
        /// </summary>
        private readonly string dominio;
        private readonly string instalacao;
        private readonly int codigoPaciente;

        public RepositoryPCR(string dominio, string instalacao, int codigoPaciente)
        {
            this.dominio = dominio;
            this.instalacao = instalacao;
            this.codigoPaciente = codigoPaciente;
        }

        public RespostaGenericaDTO ConfirmaPCR()
        {
            // A null reply yields null instead of a DTO, so callers receive null in that case.
            var resposta = GetServiceConnectorWCFDominio(dominio)
            .ConfirmaPCR(instalacao, codigoPaciente);
            return resposta?.ParaRespostaGenericaDTO();
        }

        public RespostaGenericaDTO DesistePCR()
        {
            var resposta = GetServiceConnectorWCFDominio(dominio)
                .DesistePCR(instalacao, codigoPaciente);
            return resposta?.ParaRespostaGenericaDTO();
        }

        public RespostaGenericaDTO NoLocalPCR()
        {
            var resposta = GetServiceConnectorWCFDominio(dominio)
                .NoLocalPCR(instalacao, codigoPaciente);
            return resposta?.ParaRespostaGenericaDTO();
        }

        /// <summary>
        /// Unlike the other calls, this reply is converted to AceitaPCRDTO rather than
        /// RespostaGenericaDTO.
        /// </summary>
        public AceitaPCRDTO AceitaPCR()
        {
            var resposta = GetServiceConnectorWCFDominio(dominio)
                .AceitaPCR(instalacao, codigoPaciente);
            return resposta?.ParaAceitaPCRDTO();
        }

        public RespostaGenericaDTO ACaminhoPCR()
        {
            var resposta = GetServiceConnectorWCFDominio(dominio)
                .ACaminhoPCR(instalacao, codigoPaciente);
            return resposta?.ParaRespostaGenericaDTO();
        }
    }
}
