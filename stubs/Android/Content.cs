/*
 * Stand-in for Mono.Android's Android.Content (contexts, intents, receivers, dialog interfaces,
 * shared preferences kept as a JSON file in the host's data folder), Android.Content.PM,
 * Android.Content.Res and Android.OS (Bundle, Build, Handler on the main thread).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Hospedagem;
using Android.Runtime;
using Android.Views;
using Newtonsoft.Json;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string AudioService = "audio";
        public const string InputMethodService = "input_method";
        public const string LocationService = "location";
        public const string NotificationService = "notification";

        static readonly Dictionary<string, Java.Lang.Object> servicosDoSistema = new Dictionary<string, Java.Lang.Object>
        {
            [ActivityService] = new ActivityManager(),
            [AudioService] = new Android.Media.AudioManager(),
            [InputMethodService] = new Android.Views.InputMethods.InputMethodManager(),
            [LocationService] = new Android.Locations.LocationManager(),
            [NotificationService] = new NotificationManager()
        };

        public ContentResolver ContentResolver { get; } = new ContentResolver();

        public Java.Lang.Object GetSystemService(string name) => servicosDoSistema.TryGetValue(name, out var servico) ? servico : null;

        /// <summary>
        /// The mode argument is ignored in this stub; every name maps to one process-wide instance
        /// stored as a JSON file, whereas Android keeps shared preferences as XML files.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Preferencias.De(name);

        public Permission CheckSelfPermission(string permission) => Aparelho.Permitir(new[] { permission })[0];

        public string GetString(int resId) => Recursos.Texto(resId);

        public string GetText(int resId) => Recursos.Texto(resId);

        public void StartActivity(Intent intent) => Principal.Postar(() => Aparelho.IniciarAtividade(intent));

        public ComponentName StartService(Intent service)
        {
            if (service.Componente == null)
                throw new Java.Lang.IllegalArgumentException("Service Intent must be explicit: " + service.Action);
            Principal.Postar(() => Aparelho.IniciarServico(service));
            // Always returns a new empty ComponentName, whereas Android returns the name of the
            // service that was started, or null if none was found.
            return new ComponentName();
        }

        public ComponentName StartForegroundService(Intent service) => StartService(service);

        public bool StopService(Intent name)
        {
            Principal.Postar(() => Aparelho.PararServico(name.Componente));
            lock (Aparelho.Trava)
                return Aparelho.Servicos.ContainsKey(name.Componente);
        }
    }

    public class ContextWrapper : Context { }

    public sealed class ComponentName : Java.Lang.Object { }

    public class ContentResolver : Java.Lang.Object { }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 32768,
        ClearTop = 67108864,
        NewTask = 268435456,
        SingleTop = 536870912
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionCall = "android.intent.action.CALL";

        internal Type Componente;
        readonly Android.OS.Bundle extras = new Android.OS.Bundle();

        public Intent() { }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            Componente = type;
        }

        public string Action { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public Android.OS.Bundle Extras => extras.valores.Count == 0 ? null : new Android.OS.Bundle(extras);

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent PutExtra(string name, bool value) => Por(name, value);
        public Intent PutExtra(string name, int value) => Por(name, value);
        public Intent PutExtra(string name, double value) => Por(name, value);
        public Intent PutExtra(string name, string value) => Por(name, value);

        public bool GetBooleanExtra(string name, bool defaultValue) => extras.Pegar(name, defaultValue);
        public int GetIntExtra(string name, int defaultValue) => extras.Pegar(name, defaultValue);
        public double GetDoubleExtra(string name, double defaultValue) => extras.Pegar(name, defaultValue);

        Intent Por(string nome, object valor)
        {
            extras.valores[nome] = valor;
            return this;
        }
    }

    public enum IntentFilterPriority
    {
        HighPriority = 1000
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> acoes = new List<string>();

        public IntentFilter() { }

        public IntentFilter(string action)
        {
            acoes.Add(action);
        }

        public int Priority { get; set; }

        public void AddAction(string action) => acoes.Add(action);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
    }

    public interface IDialogInterface
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnDismissListener
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnKeyListener
    {
        bool OnKey(IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent e);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
    }

    /// <summary>
    /// One preferences file per name, shared by the whole process, kept in the host's data folder.
    /// </summary>
    sealed class Preferencias : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, Preferencias> abertas = new Dictionary<string, Preferencias>();
        readonly string arquivo;
        readonly Dictionary<string, string> valores;

        Preferencias(string arquivo)
        {
            this.arquivo = arquivo;
            // A file with unreadable JSON makes this constructor throw.
            valores = File.Exists(arquivo) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(arquivo)) : new Dictionary<string, string>();
        }

        internal static Preferencias De(string nome)
        {
            lock (abertas)
            {
                if (!abertas.TryGetValue(nome, out var preferencias))
                    abertas[nome] = preferencias = new Preferencias(Path.Combine(Aparelho.PastaDados, "shared_prefs", nome + ".json"));
                return preferencias;
            }
        }

        public string GetString(string key, string defValue)
        {
            lock (valores)
                return valores.TryGetValue(key, out string valor) ? valor : defValue;
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly Preferencias preferencias;
            readonly Dictionary<string, string> mudancas = new Dictionary<string, string>();

            public Editor(Preferencias preferencias)
            {
                this.preferencias = preferencias;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                mudancas[key] = value;
                return this;
            }

            public ISharedPreferencesEditor Remove(string key)
            {
                mudancas[key] = null;
                return this;
            }

            /// <summary>
            /// Android's Commit returns false when the write fails; here it always returns true,
            /// and a failed write throws from File.WriteAllText instead.
            /// </summary>
            public bool Commit()
            {
                var valores = preferencias.valores;
                lock (valores)
                {
                    foreach (var m in mudancas)
                        if (m.Value == null)
                            valores.Remove(m.Key);
                        else
                            valores[m.Key] = m.Value;
                    Directory.CreateDirectory(Path.GetDirectoryName(preferencias.arquivo));
                    File.WriteAllText(preferencias.arquivo, JsonConvert.SerializeObject(valores, Formatting.Indented));
                }
                return true;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> valores;

        public Bundle()
        {
            valores = new Dictionary<string, object>();
        }

        internal Bundle(Bundle outro)
        {
            valores = new Dictionary<string, object>(outro.valores);
        }

        public bool ContainsKey(string key) => valores.ContainsKey(key);

        public void PutBoolean(string key, bool value) => valores[key] = value;

        public bool GetBoolean(string key, bool defaultValue) => Pegar(key, defaultValue);

        internal T Pegar<T>(string chave, T padrao) => valores.TryGetValue(chave, out object valor) && valor is T t ? t : padrao;
    }

    public enum BuildVersionCodes
    {
        M = 23,
        O = 26,
        P = 28
    }

    public static class Build
    {
        /// <summary>
        /// "unknown" as on Android 8 and later, so apps fall back to Settings.Secure's AndroidId.
        /// </summary>
        public static string Serial => "unknown";

        public static class VERSION
        {
            /// <summary>
            /// Fixed at API level 28 in this stub, whereas Android reports the level of the device
            /// the app runs on.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public interface IBinder { }

    /// <summary>
    /// Posts to the main looper; like Android's, it can only be made on a thread with a looper.
    /// </summary>
    public class Handler : Java.Lang.Object
    {
        public Handler()
        {
            if (!Principal.NaThread)
                throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");
        }

        /// <summary>
        /// Always returns true, whereas Android returns false when the looper is exiting.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis)
        {
            Principal.Postar(action, delayMillis, this);
            return true;
        }

        public void RemoveCallbacks(Action action) => Principal.Retirar(action, this);
    }
}
