/*
 * Mutable server connection details: domain, credentials, URI and validity time. ToString shows
 * everything except the credentials.
 */
using System;

namespace PCRCore.DTO
{
    public class ServidorDTO
    {
        public string Dominio;
        public string UserName;
        public string Password;
        public string Uri;
        public DateTime Validade;

        public ServidorDTO() { }

        public ServidorDTO(string dominio, string userName, string password, string uri, DateTime validade)
        {
            // The domain is lower-cased and null becomes empty. The parameterless constructor
            // skips this and leaves Dominio null.
            Dominio = dominio == null ? string.Empty : dominio.ToLower();
            UserName = userName;
            Password = password;
            Uri = uri;
            Validade = validade;
        }
        public override string ToString()
        {
            return "Servidor " + Uri + " @ " + Dominio + " válido até: " + Validade.ToString("dd/MM/yyyy HH:mm:ss");
        }
    }
}
