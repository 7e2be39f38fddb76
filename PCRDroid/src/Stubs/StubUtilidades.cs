/*
 * Forwards culture setup, and the saving and reading of an instance ID, to FacadeUtilidades,
 * adding no logic of its own.
 */
using PCRCore.Facades;

namespace PCRDroid.Stubs
{
    /// <summary>
    /// Interação com as funções de utilidades
    /// </summary>
    public static class StubUtilidades
    {
        public static void SetCultureInfo() {
            FacadeUtilidades.SetCultureInfo();
        }

        public static void SalvaInstanceID(string id) {
            FacadeUtilidades.SalvaInstanceID(id);
        }

        public static string RecuperaInstanceID() {
            return FacadeUtilidades.RecuperaInstanceID();
        }
    }
}
