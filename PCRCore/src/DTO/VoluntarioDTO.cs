/*
 * Immutable volunteer profile built from DCVoluntario by ParaVoluntarioDTO. Its FCMTopico is what
 * the reply mappers hand to the broker.
 */
using Newtonsoft.Json;

namespace PCRCore.DTO
{
    public class VoluntarioDTO
    {
        public readonly string Nome;
        public readonly string DDD;
        public readonly string Celular;
        public readonly string FCMTopico;
        public readonly string Central;

        /// <summary>
        /// Leaves every field null.
        /// </summary>
        public VoluntarioDTO() { }

        /// <summary>
        /// Newtonsoft.Json matches these parameter names to the JSON properties, which is how the
        /// readonly fields get filled.
        /// </summary>
        [JsonConstructor]
        public VoluntarioDTO(string nome,
                             string dDD,
                             string celular,
                             string fCMTopico,
                             string central)
        {
            Nome = nome;
            DDD = dDD;
            Celular = celular;
            FCMTopico = fCMTopico;
            this.Central = central;
        }
    }
}
