/*
 * Converts the web-service volunteer contract into the immutable VoluntarioDTO, copying name, area
 * code, mobile, FCM topic and central.
 */
using PCRCore.DTO;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRCore.Extensions
{
    public static class DCVoluntarioExtensions
    {
        public static VoluntarioDTO ParaVoluntarioDTO(this DCVoluntario dCVoluntario)
        {
            // Returning null lets the reply mappers chain with ?. and pass a null FCM topic to the
            // broker.
            if (dCVoluntario == null)
            {
                return null;
            }
            return new VoluntarioDTO(dCVoluntario?.Nome,
                                          dCVoluntario?.DDD,
                                          dCVoluntario?.Celular,
                                          dCVoluntario?.FCMTopico,
                                          dCVoluntario?.Central);
        }
    }
}
