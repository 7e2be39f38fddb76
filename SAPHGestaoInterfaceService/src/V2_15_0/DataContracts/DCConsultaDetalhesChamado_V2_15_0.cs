using System;
using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Resposta da consulta de detalhes do chamado
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCConsultaDetalhesChamado_V2_15_0
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        //Detalhes do chamado
        [DataMember]
        public InfoChamado Chamado
        {
            get;
            set;
        }

        //Lista de pacientes do chamado
        [DataMember]
        public InfoPaciente[] Pacientes
        {
            get;
            set;
        }

        //Informações do chamado
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class InfoChamado
        {
            //Usuário que abriu o chamado
            [DataMember]
            public string UsuarioAbertura
            {
                get;
                set;
            }

            //Data e hora da abertura do chamado
            [DataMember]
            public DateTime DataHoraAbertura
            {
                get;
                set;
            }

            //Descrição do abandono do atendimento
            [DataMember]
            public string Descricao
            {
                get;
                set;
            }
        }

        //Informações do paciente
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class InfoPaciente
        {
            //Nome do paciente
            [DataMember]
            public string Nome
            {
                get;
                set;
            }

            //Sexo do paciente
            [DataMember]
            public string Sexo
            {
                get;
                set;
            }

            //Anos do paciente
            [DataMember]
            public int? Anos
            {
                get;
                set;
            }

            //Meses do paciente
            [DataMember]
            public int? Meses
            {
                get;
                set;
            }

            //Lista de decisões do paciente
            [DataMember]
            public InfoDecisao[] Decisoes
            {
                get;
                set;
            }
        }

        //Informações da decisão
        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class InfoDecisao
        {
            //Usuário que tomou a decisão
            [DataMember]
            public string Usuario
            {
                get;
                set;
            }

            //Indica a decisão do apoio
            [DataMember]
            public bool Apoio
            {
                get;
                set;
            }

            //Data e hora do início da decisão
            [DataMember]
            public DateTime? DataHoraInicio
            {
                get;
                set;
            }

            //Data e hora da decisão
            [DataMember]
            public DateTime DataHora
            {
                get;
                set;
            }

            //Descrição da decisão
            [DataMember]
            public string Decisao
            {
                get;
                set;
            }

            //Motivo da decisão
            [DataMember]
            public string Motivo
            {
                get;
                set;
            }

            //Equipe que tomou a decisão
            [DataMember]
            public string Equipe
            {
                get;
                set;
            }

            //Acionamento que originou a decisão
            [DataMember]
            public string Acionamento
            {
                get;
                set;
            }
        }
    }
}
