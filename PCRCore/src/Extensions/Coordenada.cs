/*
 * A point in decimal degrees. DistanciaKm gives the great-circle distance in kilometres to another
 * point (haversine formula over the Earth's mean radius).
 */
using System;
using System.Globalization;

namespace PCRCore.Extensions
{
    internal class Coordenada
    {
        private const double RAIO_TERRA_KM = 6371.0;

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public Coordenada() { }

        public Coordenada(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Haversine method: a is the squared sine of half the central angle, atan2 turns it into
        /// that angle in radians, and multiplying by the 6371 km radius gives kilometres. Identical
        /// points give a = 0 and a distance of 0.
        /// </summary>
        public double DistanciaKm(double latitude, double longitude)
        {
            double dLat = ParaRadianos(latitude - Latitude);
            double dLon = ParaRadianos(longitude - Longitude);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(ParaRadianos(Latitude)) * Math.Cos(ParaRadianos(latitude)) *
                       Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return RAIO_TERRA_KM * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        private static double ParaRadianos(double graus)
        {
            return graus * Math.PI / 180.0;
        }

        public override string ToString()
        {
            // InvariantCulture keeps a dot as the decimal separator even under the pt-BR culture,
            // so the comma only separates the two values, e.g. "-23.5, -46.6".
            return Latitude.ToString(CultureInfo.InvariantCulture) + ", " + Longitude.ToString(CultureInfo.InvariantCulture);
        }
    }
}
