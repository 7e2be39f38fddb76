using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Resposta da consulta de equipes
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCConsultaEquipes_V2_15_0
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        //Informações das equipes
        [DataMember]
        public InfoEquipes[] Equipes
        {
            get;
            set;
        }

        //Informações de equipe
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class InfoEquipes
        {
            //Nome da equipe
            [DataMember]
            public string Nome
            {
                get;
                set;
            }

            //Código da equipe
            [DataMember]
            public int Codigo
            {
                get;
                set;
            }

            //Cor vermelha do ícone que representa a equipe
            [DataMember]
            public byte CorR
            {
                get;
                set;
            }

            //Cor verde do ícone que representa a equipe
            [DataMember]
            public byte CorG
            {
                get;
                set;
            }

            //Cor azul do ícone que representa a equipe
            [DataMember]
            public byte CorB
            {
                get;
                set;
            }

            //Latitude da equipe
            [DataMember]
            public double Latitude
            {
                get;
                set;
            }

            //Longitude da equipe
            [DataMember]
            public double Longitude
            {
                get;
                set;
            }
        }

        //Filtros selecionados para a consulta de equipes
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class FiltroEquipes
        {
            // Nome da equipe
            [DataMember]
            public string NomeEquipe
            {
                get;
                set;
            }

            // Situação da equipe
            [DataMember]
            public int[] SituacaoEquipe
            {
                get;
                set;
            }

            // Tipo da equipe
            [DataMember]
            public int[] TipoEquipe
            {
                get;
                set;
            }

            // Tipo do chamado
            [DataMember]
            public int[] TipoChamado
            {
                get;
                set;
            }
        }
    }
}
