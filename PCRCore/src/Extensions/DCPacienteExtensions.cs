using PCRCore.DTO;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRCore.Extensions
{
    public static class DCPacienteExtensions
    {
        /// <summary>
        /// A null patient gives null; otherwise name, age and sex are copied into PacienteDTO.
        /// </summary>
        public static PacienteDTO ParaPacienteDTO(this DCPaciente dCPaciente)
        {
            if (dCPaciente == null)
                return null;

            return new PacienteDTO(dCPaciente.Nome, dCPaciente.Idade, dCPaciente.Sexo);
        }
    }
}
