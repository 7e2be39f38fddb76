/*
 * Provides app-wide helpers: a local broadcast carrying an update type, and a check of whether the
 * app is in the foreground.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Support.V4.Content;
using Android.Runtime;
using Xamarin.Essentials;
using Android.Views;
using Newtonsoft.Json.Linq;
using PCRCore.Util;

namespace PCRDroid.Util
{
    static class Ferramentas
    {
        internal readonly static string Atualizacao = "Atualizacao";

        /// <summary>
        /// Sends an intent with action "Atualizacao" and int extra "tipo" through
        /// LocalBroadcastManager, so only receivers registered inside this app get it.
        /// </summary>
        internal static void EnviaBroadcast(int tipo)
        {
            Intent intent = new Intent(Atualizacao);
            intent.PutExtra("tipo", tipo);
            LocalBroadcastManager.GetInstance(Android.App.Application.Context).SendBroadcast(intent);
        }

        /// <summary>
        /// Returns false as soon as any reported process has foreground importance. A null process
        /// list falls back to !MainActivity.IsActive. When no process is in the foreground, or on
        /// any exception such as a null context, the result is true.
        /// </summary>
        internal static bool AppIsMinimized(Context context)
        {
            try
            {
                
                var activityManager = context.GetSystemService(Context.ActivityService) as ActivityManager;
                var procInfos = activityManager.RunningAppProcesses;

                if (procInfos != null)
                {
                    foreach (var processInfo in procInfos)
                    {
                        if (processInfo.Importance == Importance.Foreground)
                        {
                            return false;
                        }
                    }
                }
                else //se null considera o mainactivity
                {
                    return !MainActivity.IsActive;
                }

            }
            catch (Exception ex)
            {
                Log.Info(Application.PCR, "AppIsMinimized " + ex.Message);
            }
            return true;
        }

    }
}
