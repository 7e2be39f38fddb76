/*
 * Data contract that the broker's ConsultaServidor call returns; only its five [DataMember] string
 * properties, including Usuario, Senha and Erro, are serialized.
 */
using System;
using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.Broker
{
    [DataContract]
    public class DCServidor
    {
        [DataMember]
        public string Dominio { get; set; }
        [DataMember]
        public string Uri { get; set; }
        [DataMember]
        public string Usuario { get; set; }
        [DataMember]
        public string Senha { get; set; }
        [DataMember]
        public string Erro { get; set; }
    }
}
