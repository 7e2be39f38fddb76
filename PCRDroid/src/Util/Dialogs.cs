/*
 * Shows Android alert dialogs and red error toasts, and skips dialogs while the app is not in the
 * foreground. The Yes/No dialog turns a button tap, a dismissal or an optional timeout into a
 * Task<bool> through a TaskCompletionSource. The static flagAlerta allows one such dialog at a
 * time. Failures while building a dialog are reported with BaseAppCenter.AppCrash instead of
 * reaching the caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using PCRCore.Util;

namespace PCRDroid.Util
{
    static class Dialogs
    {
        #region FLAGS
        /// <summary>
        /// True while a Yes/No dialog from AlertaSimNaoComTempoExpiracao is pending; a second call
        /// during that time gets a cancelled task.
        /// </summary>
        static bool flagAlerta = false;
        #endregion

        public static AlertDialog dialogSimNao;
        static Snackbar snackbar;
        static Snackbar snackbarGPS;

        /// <summary>
        /// Consumes the Back key by returning true, so a dialog using this listener isn't closed by
        /// Back; every other key falls through to default handling.
        /// </summary>
        class DialogInterfaceOnKeyListener : Java.Lang.Object, IDialogInterfaceOnKeyListener
        {
            public bool OnKey(IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent e)
            {
                if (keyCode == Keycode.Back) return true;
                
                return false;
            }
        }

        /// <summary>
        /// Shortcut with title "Alerta" and an "Ok" button that does nothing; returns null without
        /// showing anything when the app is not in the foreground.
        /// </summary>
        internal static Dialog AlertaSimples(Activity activity, string msg, [CallerMemberName] string nomeMetodoChamou = null)
        {
            Log.Info(Application.PCR, nomeMetodoChamou ?? "Não identificado");
            if (Ferramentas.AppIsMinimized(activity))
            {
                return null;
            }
            return AlertaSimples(activity, "Alerta", msg, "Ok", null, "AlertaSimples");
        }

        internal static Dialog AlertaSimples(Activity activity, string title, string msg, string cmd, Action action = null, [CallerMemberName] string nomeMetodoChamou = null)
        {
            try
            {
                Log.Info(Application.PCR, nomeMetodoChamou ?? "Não identificado");
                // A null activity makes AppIsMinimized return true, because it catches the
                // failure, so null also ends here with a null result.
                if (Ferramentas.AppIsMinimized(activity))
                {
                    Log.Info(Application.PCR, "AlertaSimples minimizado");
                    return null;
                }
                // A destroyed activity can't host a dialog; throwing sends this case to the catch
                // below, which reports it and returns null.
                if (activity == null || activity.IsDestroyed)
                {
                    throw new Exception();
                }
                AlertDialog.Builder builder = new AlertDialog.Builder(activity);
                builder.SetTitle(title);
                builder.SetMessage(msg);
                if (action == null)
                {
                    builder.SetNeutralButton(cmd, (s, e) => { });

                }
                else
                {
                    builder.SetNeutralButton(cmd, (s, e) =>
                    {
                        action();
                    });
                }

                Dialog dialog = builder.Create();
                dialog.Show();
                return dialog;


            }
            catch (Java.Lang.IllegalArgumentException ex)
            {
                BaseAppCenter.AppCrash(ex, "Util Dialog Simples", "");
            }
            catch (Exception ex)
            {
                BaseAppCenter.AppCrash(ex, "Util Dialog Simples", "");
            }
            return null;
        }

        /// <summary>
        /// Resolves true for the positive button, and false for the negative button, a dismissal,
        /// the timeout or a build failure. tempoExpiracao is in seconds, and 0 or less means no
        /// timeout. The dialog is built on the UI thread, so the task may complete after this
        /// method returns.
        /// </summary>
        public static Task<bool> AlertaSimNaoComTempoExpiracao(Activity activity, string titulo, string mensagem, string botaoPositivo, string botaoNegativo, int tempoExpiracao, [CallerMemberName] string nomeMetodoChamou = null)
        {
            Log.Info(Application.PCR, "AlertaSimNaoComTempoExpiracao chamdo por " + nomeMetodoChamou);
            var tcs = new TaskCompletionSource<bool>();

            if (flagAlerta == false)
            {
                flagAlerta = true;
                activity.RunOnUiThread(() =>
                {
                    try
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(activity);
                        builder.SetTitle(titulo);
                        builder.SetMessage(mensagem);
                        builder.SetPositiveButton(botaoPositivo, (sender, args) =>
                        {
                            flagAlerta = false;
                            tcs.TrySetResult(true);
                        });

                        builder.SetNegativeButton(botaoNegativo, (sender, args) =>
                        {
                            flagAlerta = false;
                            tcs.TrySetResult(false);
                        });

                        // Not cancelable, so Back and touches outside don't close it; only the
                        // buttons, the timer or a Dismiss call do.
                        builder.SetCancelable(false);
                        // TrySetResult lets the first outcome win. A button tap also dismisses the
                        // dialog, and the listener's later TrySetResult(false) is then ignored, so
                        // a tap on Yes still yields true.
                        builder.SetOnDismissListener(new OnDismissListener(() =>
                        {
                            flagAlerta = false;
                            tcs.TrySetResult(false);
                        }));

                        AlertDialog alert = builder.Show();
                        dialogSimNao = alert;
                        if (tempoExpiracao > 0)
                        {
                            // Example: a tempoExpiracao of 10 schedules this check 10 * 1000 =
                            // 10000 ms after the dialog appears. The Handler is created on the UI
                            // thread, so the callback runs there too.
                            new Handler().PostDelayed(() =>
                            {
                                try
                                {
                                    // If the app is in the background when the timer fires, the
                                    // dialog stays on screen, yet the finally block still
                                    // completes the task with false and clears flagAlerta.
                                    if (Ferramentas.AppIsMinimized(activity) == false)
                                    {
                                        if (alert?.IsShowing == true)
                                        {
                                            flagAlerta = false;
                                            alert.Dismiss();
                                        }
                                    }
                                }
                                catch (Java.Lang.IllegalArgumentException ex)
                                {
                                    Log.Debug(Application.PCR, "Alert tentou Dismiss e estava nulo ou não visivel");
                                    BaseAppCenter.AppCrash(ex, "Alerta SIM-NÂO", "");
                                    flagAlerta = false;
                                }
                                finally
                                {
                                    flagAlerta = false;
                                    tcs.TrySetResult(false);
                                }
                            }, tempoExpiracao * 1000);
                        }
                    }
                    catch (Java.Lang.IllegalArgumentException ex)
                    {
                        BaseAppCenter.AppCrash(ex, "Util Dialog Simples", "");
                        tcs.TrySetResult(false);
                        flagAlerta = false;
                    }
                    catch (Exception ex)
                    {
                        BaseAppCenter.AppCrash(ex, "Util Dialog Simples", "");
                        tcs.TrySetResult(false);
                        flagAlerta = false;
                    }
                });
            }
            else
            {
                // Já há um alerta Sim/Não aberto: a chamada termina sem resposta, em vez de esperar para sempre
                tcs.TrySetCanceled();
            }
            return tcs.Task;

        }

        /// <summary>
        /// The same dialog with no timeout; passes 0 and the caller's own name through.
        /// </summary>
        public static Task<bool> AlertaSimNao(Activity activity, string titulo, string mensagem, string botaoPositivo, string botaoNegativo, [CallerMemberName] string nomeMetodoChamou = null)
        {
            return AlertaSimNaoComTempoExpiracao(activity, titulo, mensagem, botaoPositivo, botaoNegativo, 0, nomeMetodoChamou);
        }

        sealed class OnDismissListener : Java.Lang.Object, IDialogInterfaceOnDismissListener
        {
            readonly Action action;
            public OnDismissListener(Action action)
            {
                this.action = action;
            }

            public void OnDismiss(IDialogInterface dialog)
            {
                action();
            }
        }

        /// <summary>
        /// Shows a long toast with white text on red, cut to its first 180 characters: a
        /// 250-character text shows characters 0 to 179. When the toast has no view or message
        /// TextView, the null-conditional calls let it show without the colours.
        /// </summary>
        public static void Erro(string texto)
        {
            texto = texto != null && texto.Length > 180 ? texto.Substring(0, 180) : texto;
            Toast toast = Toast.MakeText(Android.App.Application.Context, texto, ToastLength.Long);
            TextView toastView = (TextView)toast.View?.FindViewById(Android.Resource.Id.Message);
            toastView?.SetBackgroundColor(Color.Red);
            toastView?.SetTextColor(Color.White);
            toast.View?.SetBackgroundColor(Color.Red);
            toast.Show();
        }

        public static void MostrarSnackbar(Activity activity, string mensagem)
        {
        }

        public static void MostrarSnackbarGPS(Activity activity, string mensagem)
        {
        }

        public static void EscondeSnackBarGPS()
        {
            snackbarGPS?.Dismiss();

        }
    }
}
