/*
 * Shared helpers: the pt-BR culture that the push parser expects (decimal comma, dd/MM/yyyy dates)
 * and the FCM instance id, kept in storage as an FCMInstanceIdDTO.
 */
using System.Globalization;
using System.Threading;
using PCRCore.DTO;

namespace PCRCore.Facades
{
    public static class FacadeUtilidades
    {
        public static void SetCultureInfo()
        {
            var cultura = new CultureInfo("pt-BR");
            CultureInfo.DefaultThreadCurrentCulture = cultura;
            CultureInfo.DefaultThreadCurrentUICulture = cultura;
            Thread.CurrentThread.CurrentCulture = cultura;
            Thread.CurrentThread.CurrentUICulture = cultura;
        }

        public static void SalvaInstanceID(string id)
        {
            FacadeStorageProvider.Salvar(new FCMInstanceIdDTO(id));
        }

        public static string RecuperaInstanceID()
        {
            return FacadeStorageProvider.Recuperar<FCMInstanceIdDTO>()?.ID;
        }
    }
}
