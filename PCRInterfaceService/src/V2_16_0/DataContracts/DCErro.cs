/*
 * Error part found in every V2_16_0 response: a text message and a numeric code.
 */
using System.Runtime.Serialization;
using PCRInterfaceService.Enumeradores;

namespace PCRInterfaceService.V2_16_0.DataContracts
{
    [DataContract]
    public class DCErro
    {
        [DataMember]
        public string Mensagem { get; set; }
        [DataMember]
        public int Codigo { get; set; }
    }
}
