using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Resposta da consulta de posições de atendimento
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCConsultaPosicoesAtendimento_V2_15_0
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        //Informações das posições de atendimento
        [DataMember]
        public InfoPosicao[] Posicoes
        {
            get;
            set;
        }

        //Informações da posiçãode atendimento
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class InfoPosicao
        {
            /// <summary>
            /// Construtor vazio.
            /// </summary>
            public InfoPosicao()
            {
                Ramal = null;
                Agente = null;
                Logado = null;
                Telefone = null;
                Usuario = null;
                Estacao = null;
                Atendidas = null;
                TempoUltimaAtendida = null;
                TempoTotal = null;
                CorR = 0;
                CorG = 0;
                CorB = 0;
                CorFundoR = 0;
                CorFundoG = 0;
                CorFundoB = 0;
            }

            /// <summary>
            /// Construtor com paramêtros.
            /// </summary>
            public InfoPosicao(
                string ramal,
                string agente,
                string logado,
                string telefone,
                string usuario,
                string estacao,
                string atendidas,
                string tempoUltimaAtendida,
                string tempoTotal,
                byte corR,
                byte corG,
                byte corB,
                byte corFundoR,
                byte corFundoG,
                byte corFundoB)
            {
                Ramal = ramal;
                Agente = agente;
                Logado = logado;
                Telefone = telefone;
                Usuario = usuario;
                Estacao = estacao;
                Atendidas = atendidas;
                TempoUltimaAtendida = tempoUltimaAtendida;
                TempoTotal = tempoTotal;
                CorR = corR;
                CorG = corG;
                CorB = corB;
                CorFundoR = corFundoR;
                CorFundoG = corFundoG;
                CorFundoB = corFundoB;
            }

            //Número do ramal de atendimento
            [DataMember]
            public string Ramal
            {
                get;
                set;
            }

            //Agente de atendimento
            [DataMember]
            public string Agente
            {
                get;
                set;
            }

            //Indicador de agente logado
            [DataMember]
            public string Logado
            {
                get;
                set;
            }

            //Número do telefone do agente
            [DataMember]
            public string Telefone
            {
                get;
                set;
            }

            //Nome de usuário do agente
            [DataMember]
            public string Usuario
            {
                get;
                set;
            }

            //Valor de serviço da posição
            [DataMember]
            public string Estacao
            {
                get;
                set;
            }

            //Quantidade de chamados atendidos
            [DataMember]
            public string Atendidas
            {
                get;
                set;
            }

            //Tempo da última chamada atendida
            [DataMember]
            public string TempoUltimaAtendida
            {
                get;
                set;
            }

            //Tempo total de atendimento
            [DataMember]
            public string TempoTotal
            {
                get;
                set;
            }

            //Cor vermelha da fonte do texto das informações da posição de atendimento
            [DataMember]
            public byte CorR
            {
                get;
                set;
            }

            //Cor verde da fonte do texto das informações da posição de atendimento
            [DataMember]
            public byte CorG
            {
                get;
                set;
            }

            //Cor azul da fonte do texto das informações da posição de atendimento
            [DataMember]
            public byte CorB
            {
                get;
                set;
            }

            //Cor vermelha do fundo do texto das informações da posição de atendimento
            [DataMember]
            public byte CorFundoR
            {
                get;
                set;
            }

            //Cor verde do fundo do texto das informações da posição de atendimento
            [DataMember]
            public byte CorFundoG
            {
                get;
                set;
            }

            //Cor azul do fundo do texto das informações da posição de atendimento
            [DataMember]
            public byte CorFundoB
            {
                get;
                set;
            }
        }
    }
}
