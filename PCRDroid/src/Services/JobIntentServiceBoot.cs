/*
 * Queues background work that starts PCRService with the start action, but only when storage holds
 * at least one saved device. EnqueueWork stores the caller's context in a static field and submits
 * the job under a fixed id. The JobIntentService framework later calls OnHandleWork on a worker
 * thread. OnHandleWork checks storage through ConsultaStatusStorageDispositivo, then picks a
 * foreground or plain service start by Android version. Any exception on that path is logged and
 * caught, so none leaves OnHandleWork.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Newtonsoft.Json.Linq;
using PCRCore.DTO;
using PCRCore.Interfaces;
using PCRCore.Util;
using PCRDroid.Implementacoes.Storage;
using PCRDroid.Util;
using Xamarin.Essentials;


namespace PCRDroid.Services
{

    [Service(Name = "com.garrozo.pcr.JobIntentServiceBoot",
    Permission = "android.permission.BIND_JOB_SERVICE")]
    internal class JobIntentServiceBoot : JobIntentService
    {
        #region fields
        static Context contexto;
        #endregion

        #region constructor
        #endregion

        #region methods
        public static void EnqueueWork(Context context, Intent work)
        {
            contexto = context;
            Java.Lang.Class cls = Java.Lang.Class.FromType(typeof(JobIntentServiceBoot));
            // JobIntentService expects every enqueue for one service class to use the same job id,
            // so 11211 must stay the same for every call for this class.
            EnqueueWork(context, cls, 11211, work);

        }

        #endregion

        #region friendlyConstructor
        #endregion

        #region eventHandler
        #endregion

        #region protectedMethods
        protected override void OnHandleWork(Intent p0)
        {
            try
            {
                if (ConsultaStatusStorageDispositivo())
                {
                    var startServiceIntent = new Intent(this, typeof(PCRService));
                    startServiceIntent.SetAction(ConstantsAndroid.ACTION_START_SERVICE);

                    // From Android 8.0 (API 26), a background component must start the service
                    // with StartForegroundService; older versions use StartService.
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                    {
                        StartForegroundService(startServiceIntent);
                        Log.Info(PCRDroid.Util.Application.PCR, "job >8 ");
                    }
                    else
                    {
                        StartService(startServiceIntent);
                        Log.Info(PCRDroid.Util.Application.PCR, "job <8");
                    }
                }
            }
            catch (System.Exception)
            {
                Log.Info(PCRDroid.Util.Application.PCR, "job exception");
            }
        }
        #endregion

        #region privateMethods
        /// <summary>
        /// Returns true only for a non-null list with at least one entry under KEYLISTADISPOSITIVO;
        /// a missing key, an empty list or any exception while reading gives false.
        /// </summary>
        public bool ConsultaStatusStorageDispositivo()
        {
            try
            {
                StorageProviderImpl storageProviderImpl = new StorageProviderImpl();

                var listaDispositivoTemp = storageProviderImpl.Recuperar<List<DispositivoDTO>>(Constantes.KEYLISTADISPOSITIVO);

                if (listaDispositivoTemp != null &&
                       listaDispositivoTemp.Count() > 0)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region publicMethods
        #endregion
    }


}
