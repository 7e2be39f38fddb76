using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Resposta da consulta de fichas de atendimento
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCConsultaBoletins_V2_15_0
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        //Lista de pacientes com ficha de atendimento
        [DataMember]
        public InfoPaciente[] Pacientes
        {
            get;
            set;
        }

        //Dados da resposta com fichas de atendimento
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class InfoPaciente
        {
            //Código do Paciente
            [DataMember]
            public int CodigoPaciente
            {
                get;
                set;
            }

            //Código do chamado
            [DataMember]
            public int CodigoChamado
            {
                get;
                set;
            }

            //Nome do paciente
            [DataMember]
            public string Nome
            {
                get;
                set;
            }
        }
    }
}
