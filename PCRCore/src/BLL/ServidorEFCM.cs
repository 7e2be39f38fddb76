/*
 * Mutable record combining a server's connection fields with an FCM topic. [JsonConstructor] lets
 * Newtonsoft.Json rebuild it through the full constructor.
 */
using System;
using Newtonsoft.Json;

namespace PCRCore.BLL
{
    public class ServidorEFCM
    {
        public string Dominio { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Uri { get; set; }
        public DateTime Validade { get; set; }
        public string FCMTopico { get; set; }

        public ServidorEFCM() { }

        [JsonConstructor]
        public ServidorEFCM(string dominio,
                            string userName, 
                            string password, 
                            string uri, 
                            DateTime validade, 
                            string fCMTopico)
        {
            // Values are stored as given: unlike ServidorDTO, the domain is not lower-cased and
            // can stay null.
            Dominio = dominio;
            UserName = userName;
            Password = password;
            Uri = uri;
            Validade = validade;
            FCMTopico = fCMTopico;
        }
    }
}
