/*
 * Converts the accept-case reply. Any error in the reply goes to
 * ExceptionHandler.LancarExcecoesEnumerador before mapping; otherwise the case details are
 * wrapped.
 */
using PCRCore.DTO;
using PCRCore.Exceptions;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRCore.Extensions
{
    public static class DCRespAceitaPCRExtensions
    {
        public static AceitaPCRDTO ParaAceitaPCRDTO(this DCRespAceitaPCR dCRespAceitaPCR)
        {
            if (dCRespAceitaPCR.Erro != null)
                ExceptionHandler.LancarExcecoesEnumerador(dCRespAceitaPCR.Erro);

            // A missing Info gives an AceitaPCRDTO holding null details, not a null result.
            return new AceitaPCRDTO(dCRespAceitaPCR.Info?.ParaInformacaoPCRDTO());
        }
    }
}
