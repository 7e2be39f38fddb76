using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    //Informações do serviço
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "As classes estão fortemente relacionadas entre si.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Nomes de camelo efetivo, nomes de membros de DCs não seguem o padrão SA.")]
    public class DCServico
    {
        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public DCServico()
        {
            Nome = null;
            Codigo = 0;
        }

        /// <summary>
        /// Construtor com paramêtros.
        /// </summary>
        /// <param name="nome"> Nome do serviço. </param>
        /// <param name="codigo"> Código do serviço. </param>
        public DCServico(string nome, int codigo)
        {
            Nome = nome;
            Codigo = codigo;
        }

        //Nome do serviço
        [DataMember]
        public string Nome
        {
            get;
            set;
        }

        //Código do serviço
        [DataMember]
        public int Codigo
        {
            get;
            set;
        }
    }
}
