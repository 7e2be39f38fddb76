/*
 * PCR details returned by AceitaPCR: the patient, the location, the requester and a central phone
 * number.
 */
using System.Runtime.Serialization;

namespace PCRInterfaceService.V2_16_0.DataContracts
{
    [DataContract]
    public class DCInfoPCR
    {
        [DataMember]
        public DCPaciente Paciente { get; set; }
        [DataMember]
        public DCLocal Local { get; set; }
        [DataMember]
        public string Solicitante { get; set; }
        [DataMember]
        public string TelefoneCentral { get; set; }
    }
}
