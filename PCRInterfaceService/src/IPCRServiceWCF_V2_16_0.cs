/*
 * WCF service contract for the device and PCR operations; PCRServiceClient_V2_16_0 implements it
 * and PCRConnectorWCF wraps each call. Device calls take an installation string, the PCR state
 * calls take the installation plus an int patient code, and each returns a response data contract
 * with an Erro member.
 */
using System.ServiceModel;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRInterfaceService
{
    [ServiceContract]
    public interface IPCRServiceWCF_V2_16_0
    {
        /// <summary>
        /// RegistraDispositivo takes the key before the installation, while every other operation
        /// starts with instalacao.
        /// </summary>
        [OperationContract]
        DCRespRegistraDispositivo RegistraDispositivo(string chave, string instalacao);
        [OperationContract]
        DCRespConsultaDispositivo ConsultaDispositivo(string instalacao);
        [OperationContract]
        DCRespGenericaPCR AtualizaRegistroFCM(string instalacao, DCFCMData fcm);
        [OperationContract]
        DCRespGenericaPCR ConfirmaPCR(string instalacao, int codPaciente);
        [OperationContract]
        DCRespGenericaPCR RecusaPCR(string instalacao, int codPaciente);
        [OperationContract]
        DCRespAceitaPCR AceitaPCR(string instalacao, int codPaciente);
        [OperationContract]
        DCRespGenericaPCR ACaminhoPCR(string instalacao, int codPaciente);
        [OperationContract]
        DCRespGenericaPCR DesistePCR(string instalacao, int codPaciente);
        [OperationContract]
        DCRespGenericaPCR NoLocalPCR(string instalacao, int codPaciente);
    }
}
