using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts
{
    // Escopo de consulta de chamados e equipes
    [DataContract]
    public class DCEscopo
    {
        //Código da Região
        [DataMember]
        public int? CodRegiao
        {
            get;
            set;
        }

        //Código da Cidade
        [DataMember]
        public int? CodCidade
        {
            get;
            set;
        }

        //Código do Serviço
        [DataMember]
        public int CodServico
        {
            get;
            set;
        }
    }
}
