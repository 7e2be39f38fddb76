/*
 * Reply for operations that return nothing except the error part.
 */
using System.Runtime.Serialization;

namespace PCRInterfaceService.V2_16_0.DataContracts
{
    [DataContract]
    public class DCRespGenericaPCR
    {
        [DataMember]
        public DCErro Erro { get; set; }
    }
}
