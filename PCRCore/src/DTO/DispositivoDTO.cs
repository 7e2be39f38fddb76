/*
 * Immutable device result pairing the volunteer, null when the reply had none, with the server
 * domain. [JsonConstructor] lets Newtonsoft.Json fill the readonly fields.
 */
using Newtonsoft.Json;

namespace PCRCore.DTO
{
    public class DispositivoDTO
    {
        public readonly string TagDominio;
        public readonly VoluntarioDTO VoluntarioDTO;

        [JsonConstructor]
        public DispositivoDTO(VoluntarioDTO voluntarioDTO,
                              string tagDominio)
        {
            VoluntarioDTO = voluntarioDTO;
            TagDominio = tagDominio;
        }
    }
}
