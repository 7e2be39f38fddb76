using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Resposta da consulta dos filtros disponíveis na consulta equipes
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo.")]
    public class DCConsultaFiltrosEquipes_V2_15_0
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        //Filtros das situações das equipes disponíveis
        [DataMember]
        public TipoFiltro[] SituacoesEquipe
        {
            get;
            set;
        }

        //Filtros dos tipos de equipe disponíveis
        [DataMember]
        public TipoFiltro[] TiposEquipe
        {
            get;
            set;
        }

        //Filtros dos tipos de chamado disponíveis
        [DataMember]
        public TipoFiltro[] TiposChamado
        {
            get;
            set;
        }

        // Informações do Filtro - Situação, Tipo Equipe e Tipo Chamado
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo.")]
        public class TipoFiltro
        {
            // Código
            [DataMember]
            public int Codigo
            {
                get;
                set;
            }

            // Sigla
            [DataMember]
            public string NomeCurto
            {
                get;
                set;
            }

            // Descrição
            [DataMember]
            public string NomeLongo
            {
                get;
                set;
            }

            // Estado Inicial Selecionado
            [DataMember]
            public bool EstadoInicial
            {
                get;
                set;
            }
        }
    }
}
