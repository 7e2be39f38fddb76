using System;
using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCConsultaFilaLigacoes_V2_15_0
    {
        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public DCConsultaFilaLigacoes_V2_15_0()
        {
            Erro = null;
            Dados = null;
        }

        /// <summary>
        /// Construtor com paramêtros.
        /// </summary>
        public DCConsultaFilaLigacoes_V2_15_0(DCErro erro, InfoFila[] dados)
        {
            Erro = erro;
            Dados = dados;
        }

        /// <summary>
        /// Informa situação de erro ao executar operação.
        /// </summary>
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        /// <summary>
        /// Informações das fila.
        /// </summary>
        [DataMember]
        public InfoFila[] Dados
        {
            get;
            set;
        }

        /// <summary>
        /// Informações de datahora e qntidade na fila.
        /// </summary>
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class InfoFila
        {
            /// <summary>
            /// Construtor vazio.
            /// </summary>
            public InfoFila()
            {
                DataHora = default(DateTime);
                Quantidade = null;
            }

            /// <summary>
            /// Construtor completo.
            /// </summary>
            public InfoFila(DateTime dataHora, decimal? quantidade)
            {
                DataHora = dataHora;
                Quantidade = quantidade;
            }

            /// <summary>
            /// Data de atualização.
            /// </summary>
            [DataMember]
            public DateTime DataHora
            {
                get;
                set;
            }

            /// <summary>
            /// Quantidade de chamados na fila.
            /// </summary>
            [DataMember]
            public decimal? Quantidade
            {
                get;
                set;
            }
        }
    }
}
