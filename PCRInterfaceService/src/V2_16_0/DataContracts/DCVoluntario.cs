/*
 * Volunteer data returned by device registration and lookup; area code and mobile number are
 * separate strings, kept alongside an FCM topic and a central.
 */
using System.Runtime.Serialization;

namespace PCRInterfaceService.V2_16_0.DataContracts
{
    [DataContract]
    public class DCVoluntario
    {
        [DataMember]
        public string Nome { get; set; }
        [DataMember]
        public string DDD { get; set; }
        [DataMember]
        public string Celular { get; set; }
        [DataMember]
        public string FCMTopico { get; set; }
        [DataMember]
        public string Central { get; set; }
    }
}
