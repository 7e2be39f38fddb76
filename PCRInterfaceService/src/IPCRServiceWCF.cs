using System.ServiceModel;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRInterfaceService
{
    /// <summary>
    /// Servico para tratar as requisicoes.
    /// </summary>
    [ServiceContract]
    public interface IPCRServiceWCF
    {
        [OperationContract]
        string VersaoServico();
    }
}
