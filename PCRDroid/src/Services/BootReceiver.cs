using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;

namespace PCRDroid.Services
{
    /// <summary>
    /// Iterações com os serviços
    /// </summary>
    [BroadcastReceiver]
    [IntentFilter(new[] { "android.intent.action.BOOT_COMPLETED" })]
    public class BootReceiver : BroadcastReceiver
    {
        #region methods

        /// <summary>
        /// When something happens this method will get triggered
        /// </summary>
        public override void OnReceive(Android.Content.Context context, Intent intent)
        {


            if (Intent.ActionBootCompleted.Equals(intent.Action))
            {
                Log.Info(PCRDroid.Util.Application.PCR, "Job");
                JobIntentServiceBoot.EnqueueWork(context, new Intent());

            }

        }
        #endregion
    }


}
