/*
 * Immutable case location with address. Its coordinates are decimal, unlike the double used by
 * CoordenadaDTO, so converting needs an explicit cast.
 */
namespace PCRCore.DTO
{
    public class LocalDTO
    {
        public readonly decimal Latitude;
        public readonly decimal Longitude;
        public readonly string Endereco;

        public LocalDTO(decimal latitude, decimal longitude, string endereco)
        {
            Latitude = latitude;
            Longitude = longitude;
            Endereco = endereco;
        }
    }
}
