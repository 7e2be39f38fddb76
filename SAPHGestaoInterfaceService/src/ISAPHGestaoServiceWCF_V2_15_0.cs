/*
 * Declares the WCF service contract for the 2.15.0 operation set. Every operation takes a
 * DCCredencial as its first argument and returns a type from the V2_15_0 DataContracts namespace.
 * Lookups take only the credential, or the credential plus one integer code. List and report
 * operations add a DCEscopo and an operation-specific filter. The eight report operations share
 * one filter type and the response type DCRelatoriosResposta_V2_15_0. Only the implementing class
 * determines behavior.
 */
using SAPHGestaoInterfaceService.V2_15_0;
using DataContracts = SAPHGestaoInterfaceService.V2_15_0.DataContracts;

using System.ServiceModel;
using System.Security.Principal;
using SAPHGestaoInterfaceService.Enumeradores;

namespace SAPHGestaoInterfaceService
{
    [ServiceContract]
    public interface ISAPHGestaoServiceWCF_V2_15_0
    {
        [OperationContract]
        DataContracts.DCTesteCredenciais TesteCredenciais(DataContracts.DCCredencial credencial);
        /// <summary>
        /// WCF derives each operation's default action from its method name, so renaming an
        /// operation or changing its version suffix changes the wire contract for existing clients.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaParametrizacao_V2_15_0 ConsultaParametrizacao_V2_15_0(DataContracts.DCCredencial credencial);
        [OperationContract]
        DataContracts.DCConsultaAcessos ConsultaAcessos(DataContracts.DCCredencial credencial);
        [OperationContract]
        DataContracts.DCConsultaFiltrosEquipes_V2_15_0 ConsultaFiltrosEquipes_V2_15_0(DataContracts.DCCredencial credencial);
        /// <summary>
        /// The filter type is nested inside the response contract DCConsultaEquipes_V2_15_0, so
        /// changing that class changes both the request and the reply shape.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro);
        [OperationContract]
        DataContracts.DCConsultaDetalhesEquipes_V2_15_0 ConsultaDetalhesEquipes_V2_15_0(DataContracts.DCCredencial credencial, int codigoEquipe);
        /// <summary>
        /// tipoGrupo is a plain int, so the contract puts no range on it.
        /// ConsultaPosicoesAtendimento_V2_15_0 takes the same parameter.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaFilaLigacoes_V2_15_0 ConsultaFilaLigacoes_V2_15_0(DataContracts.DCCredencial credencial, int tipoGrupo);
        [OperationContract]
        DataContracts.DCConsultaPosicoesAtendimento_V2_15_0 ConsultaPosicoesAtendimento_V2_15_0(DataContracts.DCCredencial credencial, int tipoGrupo);
        [OperationContract]
        DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro);
        [OperationContract]
        DataContracts.DCConsultaDetalhesChamado_V2_15_0 ConsultaDetalhesChamado_V2_15_0(DataContracts.DCCredencial credencial, int codigoChamado);
        /// <summary>
        /// Takes the same scope and filter types as ConsultaBoletins_V2_15_0 but returns a quantity
        /// contract instead of records.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaQuantidadeBoletins_V2_15_0 ConsultaQuantidadeBoletins_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroBoletins_V2_15_0 filtro);
        /// <summary>
        /// registroInicial and registroFinal bound the requested slice of records. The contract
        /// does not say whether the bounds are inclusive or zero-based, so the implementation and
        /// its clients must agree on this.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaBoletins_V2_15_0 ConsultaBoletins_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroBoletins_V2_15_0 filtro, int registroInicial, int registroFinal);
        [OperationContract]
        DataContracts.DCDownloadBoletim_V2_15_0 DownloadBoletim_V2_15_0(DataContracts.DCCredencial credencial, int codigoPaciente);
        /// <summary>
        /// This signature is repeated by every report operation through
        /// RelMissoesPorGravidade_V2_15_0, and only the operation name tells them apart.
        /// </summary>
        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelTotalAtendimentos_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);
        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelDecisoes_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);
        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoEquipe_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);
        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorEquipe_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);
        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorMotivo_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);
        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoSocorro_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);
        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorSexo_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);
        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorGravidade_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);
        
    }
}
