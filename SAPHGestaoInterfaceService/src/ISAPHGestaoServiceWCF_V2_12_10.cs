/*
 * WCF contract for the V2_12_10 operations. Every operation takes a DCLogin and answers with its
 * own data contract; some also take a filter object or an integer.
 */
using System.ServiceModel;
using SAPHGestaoInterfaceService.V2_12_10.DataContracts;

namespace SAPHGestaoInterfaceService
{
    [ServiceContract()]
    public interface ISAPHGestaoServiceWCF_V2_12_10
    {
        [OperationContract] SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaParametrizacao ConsultaParametrizacao(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo);
        [OperationContract] SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaFiltrosEquipes ConsultaFiltrosEquipes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo);
        /// <summary>
        /// The filter type is nested in DCConsultaEquipes. WCF builds the request message from the
        /// parameter names and their order, so renaming or reordering them changes what is sent.
        /// </summary>
        [OperationContract] SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaEquipes ConsultaEquipes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaEquipes.FiltroEquipes filtro);
        [OperationContract] SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaDetalhesEquipes ConsultaDetalhesEquipes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, int CodigoEquipe);
        [OperationContract] SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaFilaLigacoes ConsultaFilaLigacoes(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo);
        [OperationContract] SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaPosicoesAtendimento ConsultaPosicoesAtendimento(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo);
        [OperationContract] SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaChamados ConsultaChamados(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo, SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCConsultaChamados.FiltroChamados filtro);
        /// <summary>
        /// TesteLogin answers with DCTesteLogin, whose Erro the example checks to confirm the
        /// login.
        /// </summary>
        [OperationContract] SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCTesteLogin TesteLogin(SAPHGestaoInterfaceService.V2_12_10.DataContracts.DCLogin loginInfo);
    }
}
