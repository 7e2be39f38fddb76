/*
 * Checks and requests the coarse and fine location permissions.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Permission = Android.Content.PM.Permission;

namespace PCRDroid.Util
{
    public static class Permissoes
    {
        private static readonly string[] permissaoLigacao = { Android.Manifest.Permission.CallPhone };

        private static string[] PermissionsLocation =
        {
            Android.Manifest.Permission.AccessCoarseLocation,
            Android.Manifest.Permission.AccessFineLocation
        };

        private static bool gpsPermitido;

        /// <summary>
        /// Returns true only if every listed permission is granted: coarse granted with fine denied
        /// gives false. The result is also kept in the static gpsPermitido.
        /// </summary>
        public static bool StatusPermissaoGPS(Context activity)
        {
            gpsPermitido = true;
            string[] PermissionsLocation = new string[] {
                Android.Manifest.Permission.AccessCoarseLocation,
                Android.Manifest.Permission.AccessFineLocation
            };
            {
                foreach (var permission in PermissionsLocation)
                {
                    gpsPermitido &=
                    activity.CheckSelfPermission(permission) == Permission.Granted;
                }
                return gpsPermitido;
            }

        }


        public static void AutorizaGPS(Activity activity)
        {
            // Requests both location permissions with request code 0; the answer arrives in the
            // activity's OnRequestPermissionsResult.
            activity.RequestPermissions(PermissionsLocation, 0);
        }
    }
}
