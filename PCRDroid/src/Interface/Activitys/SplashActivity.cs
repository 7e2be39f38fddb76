/*
 * Launcher activity that opens MainActivity as soon as it is created. Because NoHistory is set, it
 * is not kept in the back stack, so Back from MainActivity does not return here. If the start
 * fails, the error message is shown through Dialogs.Erro.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;
using PCRDroid.Util;
using System;

namespace PCRDroid.Interface.Activitys
{
    [Activity(MainLauncher = true, NoHistory = true, Theme = "@style/SplashTheme", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]

    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                StartActivity(new Intent(Android.App.Application.Context, typeof(MainActivity)));

            }
            catch (Exception ex)
            {
                Dialogs.Erro(ex.Message);
            }
        }

    }
}
