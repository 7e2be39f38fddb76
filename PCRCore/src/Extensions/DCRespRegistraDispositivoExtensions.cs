/*
 * Maps a device-registration reply to a DispositivoDTO carrying the server's domain. The
 * volunteer's FCM topic goes to the broker, and a reply error becomes an exception.
 */
using PCRCore.DTO;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRCore.Extensions
{
    public static class DCRespRegistraDispositivoExtensions
    {
        public static DispositivoDTO ParaDispositivoDTO(this DCRespRegistraDispositivo dCRespRegistraDispositivo, ServidorDTO servidor)
        {
            var voluntarioDTO = dCRespRegistraDispositivo?.Voluntario?.ParaVoluntarioDTO();
            // Runs before the error check, so the server is passed to the broker even when the
            // reply then throws.
            Servicos.Broker.SalvaListaServidor(servidor, voluntarioDTO?.FCMTopico);
            if (dCRespRegistraDispositivo.Erro != null)
            {
                Exceptions.ExceptionHandler.LancarExcecoesEnumerador(dCRespRegistraDispositivo.Erro);
            }
            return new DispositivoDTO(voluntarioDTO, servidor.Dominio);
        }
    }
}
