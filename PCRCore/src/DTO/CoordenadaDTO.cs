/*
 * Public wrapper over the internal Coordenada type. Latitude and Longitude read and write its
 * values, and distance and text form are delegated to it.
 */
using PCRCore.Extensions;
namespace PCRCore.DTO
{
    public class CoordenadaDTO
    {
        Coordenada coordenada;
        internal Coordenada Coordenada => coordenada;
        public CoordenadaDTO()
        {
            coordenada = new Coordenada();
        }

        public CoordenadaDTO(double latitude, double longitude)
        {
            coordenada = new Coordenada(latitude, longitude);
        }

        internal CoordenadaDTO(Coordenada coordenada)
        {
            // A null argument is replaced by a default Coordenada, so the properties, DistanciaKm
            // and ToString never dereference null.
            if (coordenada == null)
                coordenada = new Coordenada();
            this.coordenada = coordenada;
        }

        public double Latitude
        {
            get => coordenada.Latitude;
            set => coordenada.Latitude = value;
        }

        public double Longitude
        {
            get => coordenada.Longitude;
            set => coordenada.Longitude = value;
        }

        /// <summary>
        /// The distance in kilometres is computed entirely by Coordenada.DistanciaKm.
        /// </summary>
        public double DistanciaKm(double latitude, double longitude)
        {
            return this.Coordenada.DistanciaKm(latitude, longitude);
        }

        public override string ToString()
        {
            return coordenada.ToString();
        }
    }
}
