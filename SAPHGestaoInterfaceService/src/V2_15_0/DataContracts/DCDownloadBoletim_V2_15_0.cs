using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    // Dados dos arquivos dos boletins para download pela GESTÃO
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1009:ClosingParenthesisMustBeSpacedCorrectly", Justification = "PadraoSAPHMobile não previu o espaçamento do parênteses de fechamento.")]
    public class DCDownloadBoletim_V2_15_0
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        //Informações do arquivo do boletim
        [DataMember]
        public ArquivoBoletim Resposta
        {
            get;
            set;
        }

        //Informações dos arquivos dos boletins
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class ArquivoBoletim
        {
            [DataMember]
            public string Nome
            {
                get;
                set;
            }

            // Os boletins são textos e são convertidos em arrays de bytes.
            [DataMember]
            public int Tamanho
            {
                get;
                set;
            }

            // Array de bytes para transportar o boletim
            [DataMember]
            public byte[] Conteudo
            {
                get;
                set;
            }
        }
    }
}
