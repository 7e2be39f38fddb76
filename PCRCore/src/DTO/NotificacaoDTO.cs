/*
 * Mutable payload of a pushed case notification. It holds when and where the case was sent, its
 * reach and expiry, routing tags, and the text to display, all settable after the parameterless
 * constructor.
 */
using System;

namespace PCRCore.DTO
{
    public class NotificacaoDTO
    {
        public System.DateTime DataEnvio { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int Raio { get; set; }
        public int TempoExpiraPCR { get; set; }
        public string TagBroker { get; set; }
        public string FCMTopico { get; set; }
        public int CodPaciente { get; set; }
        public int Tipo { get; set; }
        public string Instalacao { get; set; }
        public NotificacaoBody Notificacao { get; set; }
        public bool FromBackground { get; set; }

        public NotificacaoDTO(){ }

        /// <summary>
        /// Has no parameterless constructor; its lowercase body and title properties match the
        /// constructor parameters by name.
        /// </summary>
        public class NotificacaoBody
        {
            public string body { get; set; }
            public string title { get; set; }
            public NotificacaoBody(string body, string title)
            {
                this.body = body;
                this.title = title;
            }
        }
    }
}
