using PCRCore.DTO;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRCore.Extensions
{
    public static class DCInfoPCRExtensions
    {
        /// <summary>
        /// A null contract gives null. Patient and location are mapped by their own extensions,
        /// each of which yields null for a missing part, and the requester and the central's phone
        /// are copied unchanged.
        /// </summary>
        public static InformacaoPCRDTO ParaInformacaoPCRDTO(this DCInfoPCR dCInfoPCR)
        {
            if (dCInfoPCR == null)
                return null;

            var pacienteDTO = dCInfoPCR?.Paciente?.ParaPacienteDTO();
            var localDTO = dCInfoPCR?.Local?.ParaLocalDTO();

            return new InformacaoPCRDTO(pacienteDTO, localDTO, dCInfoPCR?.Solicitante, dCInfoPCR?.TelefoneCentral);
        }
    }
}
