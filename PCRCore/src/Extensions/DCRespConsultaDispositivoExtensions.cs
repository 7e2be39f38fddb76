/*
 * Maps a device-lookup reply to a DispositivoDTO carrying the server's domain. The volunteer's FCM
 * topic goes to the broker, and a reply error becomes an exception.
 */
using PCRCore.DTO;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRCore.Extensions
{
    public static class DCRespConsultaDispositivoExtensions
    {
        public static DispositivoDTO ParaDispositivoDTO(this DCRespConsultaDispositivo dCRespConsultaDispositivo, ServidorDTO servidor)
        {
            var voluntarioDTO = dCRespConsultaDispositivo.Voluntario?.ParaVoluntarioDTO();
            // Runs before the error check, so the server is passed to the broker even when the
            // reply then throws.
            Servicos.Broker.SalvaListaServidor(servidor, voluntarioDTO?.FCMTopico);
            if (dCRespConsultaDispositivo.Erro != null)
            {
                Exceptions.ExceptionHandler.LancarExcecoesEnumerador(dCRespConsultaDispositivo.Erro);
            }
            return new DispositivoDTO(voluntarioDTO, servidor.Dominio);
        }
    }
}
