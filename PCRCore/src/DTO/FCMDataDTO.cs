/*
 * Pairs an identifier with an FCM registration ID, passed to
 * IRepositoryDispositivo.AtualizaRegistroFCM.
 */
namespace PCRCore.DTO
{
    public class FCMDataDTO
    {
        public readonly string Identificador;
        public readonly string FCMRegistrationID;

        public FCMDataDTO(string identificador, string fCMRegistrationID)
        {
            Identificador = identificador;
            FCMRegistrationID = fCMRegistrationID;
        }
    }
}
