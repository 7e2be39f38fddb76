/*
 * Tracks a case the volunteer has accepted: domain, patient code, case details and acceptance
 * time, plus two mutable progress flags that start false unless given.
 */
using PCRCore.DTO;
using System;

namespace PCRCore.BLL
{
    public class PCREmAtendimento
    {
        public readonly string Dominio;
        public readonly int CodigoPaciente;
        public readonly InformacaoPCRDTO InformacaoPCRDTO;
        public readonly DateTime DataHoraAceite;
        public bool EmDeslocamento;
        public bool EstouNoLocal;
        /// <summary>
        /// Compares local time with the acceptance time. A case accepted at 10:00 counts as expired
        /// from 10:00 the next day, when TotalHours reaches 24.
        /// </summary>
        public bool Expirado => (DateTime.Now - DataHoraAceite).TotalHours >= 24;

        public PCREmAtendimento(string dominio,
                                int codigoPaciente,
                                InformacaoPCRDTO informacaoPCRDTO,
                                DateTime dataHoraAceite,
                                bool emDeslocamento = false,
                                bool estouNoLocal = false)
        {
            Dominio = dominio;
            CodigoPaciente = codigoPaciente;
            InformacaoPCRDTO = informacaoPCRDTO;
            DataHoraAceite = dataHoraAceite;
            EmDeslocamento = emDeslocamento;
            EstouNoLocal = estouNoLocal;
        }
    }
}
