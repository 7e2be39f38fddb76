using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Retorno com a lista de direitos de acessos e escopo de funcionamento do usuário
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCConsultaAcessos
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        //Lista dos direitos do usuário
        [DataMember]
        public int[] Direitos
        {
            get;
            set;
        }

        //Lista dos serviços disponíveis do usuário
        [DataMember]
        public DCServico[] Servicos
        {
            get;
            set;
        }

        //Lista das regiões disponíveis do usuário
        [DataMember]
        public DCRegiao[] Regioes
        {
            get;
            set;
        }

        //Lista das cidades disponíveis do usuário
        [DataMember]
        public DCCidade[] Cidades
        {
            get;
            set;
        }
    }
}
