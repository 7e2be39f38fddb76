using System.Runtime.Serialization;

namespace PCRInterfaceService.Broker
{
    /// <summary>
    /// Dados do servidor.
    /// </summary>
    [DataContract]
    public class DCServidor
    {
        #region Propriedades
        /// <summary>
        /// Dominio ao qual o servidor esta relacionado.
        /// </summary>
        [DataMember]
        public string Dominio { get; set; }

        /// <summary>
        /// Uri do servidor para consumir o WS
        /// </summary>
        [DataMember]
        public string Uri { get; set; }

        /// <summary>
        /// Usuario
        /// </summary>
        [DataMember]
        public string Usuario { get; set; }

        /// <summary>
        /// Senha
        /// </summary>
        [DataMember]
        public string Senha { get; set; }
        #endregion

        #region Erro
        /// <summary>
        /// Erro.
        /// </summary>
        [DataMember]
        public string Erro { get; set; }
        #endregion
    }
}
