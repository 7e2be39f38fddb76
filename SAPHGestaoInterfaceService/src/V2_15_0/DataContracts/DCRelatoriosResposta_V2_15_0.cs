using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Dados do relatório solicitado
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "PadraoSAPHMobile não previu o espaçamento do parênteses de fechamento.")]
    public class DCRelatoriosResposta_V2_15_0
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        //Informações do relatório
        [DataMember]
        public ItemRelatorio[] Resposta
        {
            get;
            set;
        }

        //Informações dos itens do relatório
        [DataContract]
        public class ItemRelatorio
        {
            //Código do item do relatório
            [DataMember]
            public int Codigo
            {
                get;
                set;
            }

            //Nome do item do relatório
            [DataMember]
            public string Nome
            {
                get;
                set;
            }

            //Valor percentual do item do relatório
            [DataMember]
            public decimal Percentual
            {
                get;
                set;
            }

            //Valor numérico do item do relatório
            [DataMember]
            public int Valor
            {
                get;
                set;
            }

            //Quantidade de cores do item do relatório em vermelho
            [DataMember]
            public int CorR
            {
                get;
                set;
            }

            //Quantidade de cores do item do relatório em verde
            [DataMember]
            public int CorG
            {
                get;
                set;
            }

            //Quantidade de cores do item do relatório em azul
            [DataMember]
            public int CorB
            {
                get;
                set;
            }
        }
    }
}
