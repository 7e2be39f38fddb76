/*
 * Broadcast kinds; Indefinido, the first member, is the default zero value.
 */
namespace PCRDroid.Enumeradores
{
    public enum EnumBroadcasts
    {
        Indefinido,
        ForegroundUp,            
        ReiniciaFluxo,
        PCRException
    }
}    
