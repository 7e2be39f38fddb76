/*
 * Static holder for the platform telephony implementation. Carregar must run before FazerLigacao,
 * which passes the number and optional platform argument to MakeCall and returns its result.
 */
using PCRCore.Interfaces;

namespace PCRCore.Facades
{
    public static class FacadeTelefonia
    {
        private static TelefoniaAbstract telefonia;

        public static void Carregar(TelefoniaAbstract _telefonia)
        {
            telefonia = _telefonia;
        }

        public static bool FazerLigacao(string number, object args = null)
        {
            return telefonia.MakeCall(number, args);
        }
    }
}
