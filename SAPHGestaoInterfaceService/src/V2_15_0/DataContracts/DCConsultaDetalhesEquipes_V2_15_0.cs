/*
 * Serializable reply for a detail query that pairs a DCErro slot with a name, a nested
 * InfoIntegrantes array of member names and professional roles, two text fields, one RGB colour
 * and a latitude/longitude pair. No constructor is declared, so every member starts at its type
 * default: null for the strings and the array, 0 for the bytes and doubles.
 */
using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCConsultaDetalhesEquipes_V2_15_0
    {
        //Informa situação de erro ao executar operação.
        [DataMember]
        public DCErro Erro
        {
            get;
            set;
        }

        [DataMember]
        public string Nome
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null unless the service assigns it; each entry serializes as its own
        /// InfoIntegrantes contract.
        /// </summary>
        [DataMember]
        public InfoIntegrantes[] Integrantes
        {
            get;
            set;
        }

        [DataMember]
        public string Evento
        {
            get;
            set;
        }

        [DataMember]
        public string Destino
        {
            get;
            set;
        }

        /// <summary>
        /// CorR, CorG and CorB form one colour, each byte from 0 to 255; 255, 0, 0 would be pure
        /// red.
        /// </summary>
        [DataMember]
        public byte CorR
        {
            get;
            set;
        }

        [DataMember]
        public byte CorG
        {
            get;
            set;
        }

        [DataMember]
        public byte CorB
        {
            get;
            set;
        }

        /// <summary>
        /// Plain double with no range check here; an unset pair reads as 0, 0.
        /// </summary>
        [DataMember]
        public double Latitude
        {
            get;
            set;
        }

        [DataMember]
        public double Longitude
        {
            get;
            set;
        }

        [DataContract]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
        public class InfoIntegrantes
        {
            [DataMember]
            public string Nome
            {
                get;
                set;
            }

            [DataMember]
            public string FuncaoProfissional
            {
                get;
                set;
            }
        }
    }
}
