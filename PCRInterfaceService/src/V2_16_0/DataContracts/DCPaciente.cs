/*
 * Patient data carried inside DCInfoPCR; age and sex are strings, not numeric or enum values.
 */
using System.Runtime.Serialization;

namespace PCRInterfaceService.V2_16_0.DataContracts
{
    [DataContract]
    public class DCPaciente
    {
        [DataMember]
        public string Nome { get; set; }
        [DataMember]
        public string Idade { get; set; }
        [DataMember]
        public string Sexo { get; set; }
    }
}
