/*
 * Error detail pairing a message with an integer code; many replies in this namespace embed it as
 * their Erro member.
 */
using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCErro
    {
        //Mensagem de retorno em caso de erro
        [DataMember]
        public string Mensagem
        {
            // Left null when no message is set.
            get;
            set;
        }

        //Código de retorno em caso de erro
        [DataMember]
        public int Codigo
        {
            // No code values are defined in this type; an unset code reads as 0.
            get;
            set;
        }
    }
}
