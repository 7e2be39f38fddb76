/*
 * Optional filters for a bulletin query: a month/year date, a call number and a patient name.
 * Every member can be null, which keeps an omitted filter apart from a real date, a zero call
 * number or an empty name.
 */
using System;
using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Filtros para a consulta dos boletins
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCFiltroBoletins_V2_15_0
    {
        //Periodo Mês/Ano como filtro dos boletins
        [DataMember]
        public DateTime? Mes
        {
            get;
            set;
        }

        //Numero do Chamado
        [DataMember]
        public int? CodigoChamado
        {
            // Nullable, so null means no call filter while 0 is a real number.
            get;
            set;
        }

        //Nome do Paciente
        [DataMember]
        public string NomePaciente
        {
            get;
            set;
        }
    }
}
