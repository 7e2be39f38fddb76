using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Resposta da consulta de chamados
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCConsultaChamados_V2_15_0
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        //Lista de chamados
        [DataMember]
        public InfoChamado[] Chamados
        {
            get;
            set;
        }

        //Informações do chamado
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class InfoChamado
        {
            //Código do chamado
            [DataMember]
            public int Codigo
            {
                get;
                set;
            }

            //Situação atual do chamado
            [DataMember]
            public string Situacao
            {
                get;
                set;
            }

            //Hora da criação do chamado
            [DataMember]
            public string Hora
            {
                get;
                set;
            }

            //Equipe que atendeu o chamado
            [DataMember]
            public string Equipe
            {
                get;
                set;
            }

            //Tempo de atendimento do chamado
            [DataMember]
            public string Tempo
            {
                get;
                set;
            }

            //Cor da fonte em vermelho do texto que informa que o chamado está em aberto
            [DataMember]
            public byte CorR
            {
                get;
                set;
            }

            //Cor da fonte em verde do texto que informa que o chamado está em aberto
            [DataMember]
            public byte CorG
            {
                get;
                set;
            }

            //Cor da fonte em azul do texto que informa que o chamado está em aberto
            [DataMember]
            public byte CorB
            {
                get;
                set;
            }

            //Cor de fundo em vermelho do texto que informa que o chamado está em aberto
            [DataMember]
            public byte CorFundoR
            {
                get;
                set;
            }

            //Cor de fundo em verde do texto que informa que o chamado está em aberto
            [DataMember]
            public byte CorFundoG
            {
                get;
                set;
            }

            //Cor de fundo em azul do texto que informa que o chamado está em aberto
            [DataMember]
            public byte CorFundoB
            {
                get;
                set;
            }
        }

        //Filtros que podem ser passados para a consulta de chamados
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class FiltroChamados
        {
            // Indica se irão ser exibidos chamados do tipo socorro
            [DataMember]
            public bool ExibirChamadosSocorro
            {
                get;
                set;
            }

            // Indica se irão ser exibidos chamados do tipo transporte
            [DataMember]
            public bool ExibirChamadosTransporte
            {
                get;
                set;
            }
        }
    }
}
