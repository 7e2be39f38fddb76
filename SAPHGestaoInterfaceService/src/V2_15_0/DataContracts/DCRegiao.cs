using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Informações da região
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCRegiao
    {
        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public DCRegiao()
        {
            Nome = null;
            Codigo = 0;
        }

        /// <summary>
        /// Construtor com paramêtros.
        /// </summary>
        /// <param name="nome"> Nome da região. </param>
        /// <param name="codigo"> Código da região. </param>
        public DCRegiao(string nome, int codigo)
        {
            Nome = nome;
            Codigo = codigo;
        }

        //Nome da região
        [DataMember]
        public string Nome
        {
            get;
            set;
        }

        //Código da região
        [DataMember]
        public int Codigo
        {
            get;
            set;
        }
    }
}
