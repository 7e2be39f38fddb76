/*
 * Carries a radius and a GPS type, set together through the second constructor or separately.
 */
namespace PCRDroid.Util
{
    public class Parametros
    {
        public double Raio { get; set; }

        public string TipoGPS { get; set; }

        public Parametros()
        {

        }

        public Parametros(double raio, string tipoGPS)
        {
            Raio = raio;
            TipoGPS = tipoGPS;
        }

    }
}
