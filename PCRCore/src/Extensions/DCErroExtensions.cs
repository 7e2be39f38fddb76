using PCRCore.DTO;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRCore.Extensions
{
    public static class DCErroExtensions
    {
        /// <summary>
        /// Maps a null contract to null. Note that the message goes before the code in the ErroDTO
        /// constructor.
        /// </summary>
        public static ErroDTO ParaErroDTO(this DCErro dCErro)
        {
            return dCErro != null
                ? new ErroDTO(dCErro.Mensagem, dCErro.Codigo)
                : null;
        }
    }
}
