using PCRCore.DTO;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRCore.Extensions
{
    public static class DCLocalExtensions
    {
        /// <summary>
        /// A null location gives null; otherwise latitude, longitude and address are copied.
        /// </summary>
        public static LocalDTO ParaLocalDTO(this DCLocal dCLocal)
        {
            if (dCLocal == null)
                return null;

            return new LocalDTO(dCLocal.Latitude, dCLocal.Longitude, dCLocal.Endereco);
        }
    }
}
