/*
 * Sent by AtualizaRegistroFCM: an identifier paired with an FCM registration ID string.
 */
using System.Runtime.Serialization;

namespace PCRInterfaceService.V2_16_0.DataContracts
{
    [DataContract]
    public class DCFCMData
    {
        [DataMember]
        public string Identificador { get; set; }
        [DataMember]
        public string FCMRegistrationID { get; set; }
    }
}
