/*
 * Reply carrying configuration values: a DCErro slot plus a nested Parametrizacao holding three
 * integer settings for call-query refresh and ambulance tracking. Both top-level members are
 * reference types with no constructor, so each is null until the service sets it.
 */
using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCConsultaParametrizacao_V2_15_0
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        /// <summary>
        /// Null until assigned, so check it before reading the three settings.
        /// </summary>
        [DataMember]
        public Parametrizacao Resposta
        {
            get;
            set;
        }

        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class Parametrizacao
        {
            //Tempo de atualização da consulta de chamados
            [DataMember]
            public int TempoAtualizacao
            {
                // No unit is fixed by this type; an unset value stays 0.
                get;
                set;
            }

            //TEmpo em que será realizada, o trackeamento das ambulâncias
            [DataMember]
            public int TempoAtualizacaoAmbulancia
            {
                // Kept apart from TempoAtualizacao, so call refresh and ambulance tracking can use
                // different intervals.
                get;
                set;
            }

            //Período para que a última rota da Ambulância.
            [DataMember]
            public int PeriodoAtualizacaoAmbulancia
            {
                // An int period, also 0 when left unset.
                get;
                set;
            }
        }
    }
}
