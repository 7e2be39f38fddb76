/*
 * Reply to ConsultaDispositivo, shaped like DCRespRegistraDispositivo: an error part plus
 * volunteer data.
 */
using System.Runtime.Serialization;

namespace PCRInterfaceService.V2_16_0.DataContracts
{
    [DataContract]
    public class DCRespConsultaDispositivo
    {
        [DataMember]
        public DCErro Erro { get; set; }
        [DataMember]
        public DCVoluntario Voluntario { get; set; }
    }
}
