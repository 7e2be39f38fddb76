using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Content;
using Android.Util;
using PCRDroid.Util;

namespace PCRDroid.Util
{
    public static class Teclado
    {
        public static void EsconderTeclado(Activity activity)
        {
            try
            {
                InputMethodManager imm = (InputMethodManager)activity.GetSystemService(
                    Activity.InputMethodService);
                //Find the currently focused view, so we can grab the correct window token from it.
                View view = activity.CurrentFocus;
                //If no view currently has focus, create a new one, just so we can grab a window token from it
                if (view == null)
                {
                    view = new View(activity);
                }
                imm.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
            }
            catch (System.Exception)
            {
                Log.Info(Application.PCR, "Esconde teclado");
            }
            
        }
    }
}
