/*
 * Reply to AceitaPCR, holding an error part and the PCR details in Info.
 */
using System.Runtime.Serialization;

namespace PCRInterfaceService.V2_16_0.DataContracts
{
    [DataContract]
    public class DCRespAceitaPCR
    {
        [DataMember]
        public DCErro Erro { get; set; }
        [DataMember]
        public DCInfoPCR Info { get; set; }
    }
}
