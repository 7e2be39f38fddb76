/*
 * Runs an action on the UI thread of the activity held in Navegacao.InstanciaAtualActivity. When
 * that activity is missing or finishing, the action is dropped, and an analytics event records
 * which of the two cases happened.
 */
using Android.App;
using PCRCore.Interfaces;
using PCRCore.Util;
using PCRDroid.Util;
using System;

namespace PCRDroid.Implementacoes.Task
{
    public class UiThread : IRunUiThread
    {
        readonly Activity activity;

        public UiThread(Activity activity)
        {
            this.activity = activity;
        }

        public void ExecuteOnUiThread(Action execute)
        {
            // A null action is a silent no-op, and nothing is logged.
            if (execute == null)
                return;

            // A finishing activity is treated like a missing one, so the action never runs.
            if(Navegacao.InstanciaAtualActivity != null &&
               !Navegacao.InstanciaAtualActivity.IsFinishing)
            {
                Navegacao.InstanciaAtualActivity?.RunOnUiThread(execute);
            }
            else
            {
                // Separates the two skip reasons so the analytics message says whether the
                // activity was null or finishing.
                if (Navegacao.InstanciaAtualActivity == null)
                {
                    BaseAppCenter.AppAnalytic("UiThreadAndroid", 
                                              "Activity é nula null no metodo ExecuteOnUiThread");
                }
                else
                {
                    BaseAppCenter.AppAnalytic("UiThreadAndroid",
                                              "Activity IsFinishing no metodo ExecuteOnUiThread");
                }
            }           
        }
    }
}
