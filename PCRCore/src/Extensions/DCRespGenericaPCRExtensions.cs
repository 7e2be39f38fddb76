/*
 * Maps a generic web-service reply to RespostaGenericaDTO. Known error codes become exceptions,
 * and the returned DTO carries the error of a code the handler ignores.
 */
using PCRCore.DTO;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRCore.Extensions
{
    public static class DCRespGenericaPCRExtensions
    {
        public static RespostaGenericaDTO ParaRespostaGenericaDTO(this DCRespGenericaPCR dCRespGenerica)
        {
            if (dCRespGenerica.Erro != null)
            {
                Exceptions.ExceptionHandler.LancarExcecoesEnumerador(dCRespGenerica.Erro);
            }
            return new RespostaGenericaDTO(dCRespGenerica.Erro.ParaErroDTO());
        }
    }
}
