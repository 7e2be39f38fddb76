using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Credenciais do usuário
    [DataContract]
    public class DCCredencial
    {
        //Usuário LDAP
        [DataMember]
        public string Usuario
        {
            get;
            set;
        }

        //Senha LDAP do usuário
        [DataMember]
        public string SenhaCodificada
        {
            get;
            set;
        }

        //Código da instalação
        [DataMember]
        public string Instalacao
        {
            get;
            set;
        }
    }
}
