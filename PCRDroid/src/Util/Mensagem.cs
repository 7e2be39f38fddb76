/*
 * Shows a text as a long-duration Android toast.
 */
using Android.App;
using Android.Widget;
using PCRDroid;

namespace PCRDroid.Util
{
    internal static class Mensagem
    {
        #region PUBLIC METHODS

        public static void Aviso(string texto)
        {
            // Text longer than 180 characters is cut to its first 180, so 250 characters become
            // 180; null passes through unchanged.
            texto = (texto != null && texto.Length > 180) ? texto.Substring(0, 180) : texto;
            var toast = Toast.MakeText(Application.Context,
                texto,
                ToastLength.Long);
            toast.Show();
        }

        #endregion
    }
}
