/*
 * Carries the optional filter criteria sent as the filtro argument of each Rel* report call in the
 * client. Every property is a nullable data member, so the data contract serializer writes each
 * one. A property left unset travels as null rather than as a default value such as zero.
 */
namespace SAPHGestaoInterfaceService.V2_15_0.DataContracts {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute()]
    public class DCFiltroRelatorio_V2_15_0 {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Mes {
            get;
            set;
        }

        /// <summary>
        /// A nullable int keeps an unset criterion apart from a real code of 0, so a caller must
        /// leave the property null to skip it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Sexo {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MotivoChamado {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> EquipeMedicalizada {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CodEquipe {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CodTipoSocorro {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Gravidade {
            get;
            set;
        }
    }
}
