/*
 * Broadcast event kinds; Indefinido, the first member, is the zero value.
 */
namespace PCRDroid
{
    public enum eBroadcast
    {
        Indefinido,
        LigaAvisoPertoLocalAtual,
        DesligaAvisoPertoLocalAtual,
        DistanciaLocal
    }
}
