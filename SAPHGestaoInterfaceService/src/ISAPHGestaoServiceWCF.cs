/*
 * WCF contract with a single operation, VersaoServico, which returns the version as text.
 */
using System.ServiceModel;
using SAPHGestaoInterfaceService.V2_12_10.DataContracts;

namespace SAPHGestaoInterfaceService
{
    [ServiceContract()]
    public interface ISAPHGestaoServiceWCF
    {
        [OperationContract]
        string VersaoServico();
    }
}
