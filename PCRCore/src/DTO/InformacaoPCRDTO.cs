/*
 * Immutable case details: patient, location, requester and the central's phone number.
 * AceitaPCRDTO and PCREmAtendimento both hold one.
 */
namespace PCRCore.DTO
{
    public class InformacaoPCRDTO
    {
        public readonly PacienteDTO Paciente;
        public readonly LocalDTO Local;
        public readonly string Solicitante;
        public readonly string TelefoneCentral;
        public InformacaoPCRDTO(PacienteDTO paciente, LocalDTO local, string solicitante, string telefoneCentral)
        {
            Paciente = paciente;
            Local = local;
            Solicitante = solicitante;
            TelefoneCentral = telefoneCentral;
        }
    }
}
