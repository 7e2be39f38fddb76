/*
 * Stand-in for Mono.Android's Android.App: the application, activities (lifecycle driven by the
 * main thread), services, framework fragments with their FragmentManager and back stack, alert
 * dialogs, notifications with their PendingIntents, ActivityManager and the manifest attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Hospedagem;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    #region Atributos do manifesto

    /// <summary>
    /// Imitates Android.App on top of the host's main thread and the device state in Aparelho.
    /// Activities move through their lifecycle as Aparelho calls Criar, Iniciar, Retomar, Pausar,
    /// Parar and Destruir. Each step brings their FragmentManager's fragments to the same state
    /// through Acompanhar. Fragment transactions wait in their manager and run on a later
    /// main-thread post, or before the activity starts. Back-stacked transactions are undone by
    /// PopBackStackImmediate. Dialogs, notifications, services and permission answers are recorded
    /// in or read from Aparelho, where a host sees them, presses buttons or sends PendingIntents.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    #endregion

    public class Application : ContextWrapper
    {
        internal static Application Instancia;

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) { }

        public static Context Context => Instancia;

        public virtual void OnCreate() { }
    }

    public class Activity : ContextWrapper
    {
        internal enum Estado { Nova, Criada, Iniciada, Retomada, Pausada, Parada, Destruida }

        internal Estado estado;
        internal bool finalizando;
        internal View conteudo;
        FragmentManager fragmentManager;

        public Intent Intent { get; set; }
        public FragmentManager FragmentManager => fragmentManager ?? (fragmentManager = new FragmentManager(this, null));
        /// <summary>
        /// Always null in this stub, unlike Android, where an activity whose theme has an action
        /// bar gets that bar here.
        /// </summary>
        public ActionBar ActionBar => null;
        /// <summary>
        /// Always null here, unlike Android, which gives the view that has focus.
        /// </summary>
        public View CurrentFocus => null;
        public bool IsDestroyed => estado == Estado.Destruida;
        public bool IsFinishing => finalizando;

        public void SetContentView(int layoutResID)
        {
            conteudo = new LayoutInflater(this, FragmentManager).Inflate(layoutResID, null, false);
            conteudo.janela = true;
        }

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>
        /// Android.Resource.Id.Content gives the root of the content view (on Android, the frame holding it).
        /// </summary>
        public View FindViewById(int id) => id == Android.Resource.Id.Content ? conteudo : conteudo?.Procurar(id);

        public void RunOnUiThread(Action action)
        {
            if (Principal.NaThread)
                action();
            else
                Principal.Postar(action);
        }

        public virtual void Finish()
        {
            if (finalizando)
                return;
            finalizando = true;
            Principal.Postar(() => Aparelho.Encerrar(this));
        }

        /// <summary>
        /// Ignores the title, unlike Android, which shows it in the window's title or action bar.
        /// </summary>
        public void SetTitle(int titleId) { }

        public virtual void OnBackPressed()
        {
            if (!FragmentManager.PopBackStackImmediate())
                Finish();
        }

        /// <summary>
        /// Answers with no prompt, unlike Android, which asks the person first. The result is the
        /// manifest's permissions minus those the host denied, and it is posted to the main thread.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Principal.Postar(() => OnRequestPermissionsResult(requestCode, permissions, Aparelho.Permitir(permissions)));
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }

        internal void Criar()
        {
            estado = Estado.Criada;
            OnCreate(null);
        }

        internal void Iniciar()
        {
            FragmentManager.ExecutarPendentes();
            OnStart();
            estado = Estado.Iniciada;
            FragmentManager.Acompanhar();
        }

        internal void Retomar()
        {
            OnResume();
            estado = Estado.Retomada;
            FragmentManager.Acompanhar();
        }

        internal void Pausar()
        {
            if (estado != Estado.Retomada)
                return;
            estado = Estado.Pausada;
            FragmentManager.Acompanhar();
            OnPause();
        }

        internal void Parar()
        {
            Pausar();
            if (estado != Estado.Iniciada && estado != Estado.Pausada)
                return;
            if (!finalizando)
                OnSaveInstanceState(new Bundle());
            estado = Estado.Parada;
            FragmentManager.Acompanhar();
            OnStop();
        }

        internal void Destruir()
        {
            finalizando = true;
            Parar();
            estado = Estado.Destruida;
            OnDestroy();
            lock (Aparelho.Trava)
                Aparelho.Dialogos.RemoveAll(d => d.dono == this);
        }

        internal void NovaIntent(Intent intent) => OnNewIntent(intent);
    }

    public sealed class ActionBar : Java.Lang.Object
    {
        public void SetTitle(int resId) { }
    }

    public abstract class Service : ContextWrapper
    {
        internal int inicios;
        internal bool pegajoso;

        public virtual void OnCreate() { }

        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnDestroy() { }

        public void StartForeground(int id, Notification notification) => Aparelho.Notificar(id, notification, this);

        public void StopForeground(bool removeNotification)
        {
            lock (Aparelho.Trava)
                foreach (var aviso in Aparelho.Avisos.Where(a => a.Servico == this).ToList())
                    if (removeNotification)
                        Aparelho.Avisos.Remove(aviso);
                    else
                        aviso.Servico = null;
        }
    }

    public enum StartCommandResult
    {
        NotSticky = 2,
        Sticky = 1
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2
    }

    #region Fragmentos

    public class Fragment : Java.Lang.Object
    {
        internal FragmentManager gerente;
        internal int id;
        internal string tag;
        internal bool criado, iniciado, retomado;
        FragmentManager filhos;

        public Activity Activity => gerente?.atividade;
        public Bundle Arguments { get; set; }
        internal View View { get; set; }
        public FragmentManager ChildFragmentManager => filhos ?? (filhos = new FragmentManager(Activity, this));

        public string GetString(int resId)
        {
            if (Activity == null)
                throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to a context.");
            return Activity.GetString(resId);
        }

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Principal.Postar(() => OnRequestPermissionsResult(requestCode, permissions, Aparelho.Permitir(permissions)));
        }

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
    }

    public class FragmentManager : Java.Lang.Object
    {
        public interface IBackStackEntry
        {
            string Name { get; }
        }

        sealed class Entrada : IBackStackEntry
        {
            public string Name { get; set; }
            public FragmentTransaction Transacao;
        }

        internal readonly Activity atividade;
        readonly Fragment pai;
        internal readonly List<Fragment> adicionados = new List<Fragment>();
        readonly List<Entrada> pilha = new List<Entrada>();
        readonly List<FragmentTransaction> pendentes = new List<FragmentTransaction>();
        bool executando;

        internal FragmentManager(Activity atividade, Fragment pai)
        {
            this.atividade = atividade;
            this.pai = pai;
        }

        public int BackStackEntryCount => pilha.Count;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public IBackStackEntry GetBackStackEntryAt(int index) => pilha[index];

        public Fragment FindFragmentByTag(string tag) =>
            adicionados.LastOrDefault(f => f.tag == tag) ?? pilha.SelectMany(e => e.Transacao.Fragmentos()).LastOrDefault(f => f.tag == tag);

        public Fragment FindFragmentById(int id) => adicionados.LastOrDefault(f => f.id == id);

        public bool PopBackStackImmediate()
        {
            if (executando)
                throw new Java.Lang.IllegalStateException("FragmentManager is already executing transactions");
            ExecutarPendentes();
            if (pilha.Count == 0)
                return false;
            var entrada = pilha[pilha.Count - 1];
            pilha.Remove(entrada);
            executando = true;
            try { entrada.Transacao.Reverter(); }
            finally { executando = false; }
            return true;
        }

        internal int Enfileirar(FragmentTransaction transacao)
        {
            if (atividade.IsDestroyed)
                throw new Java.Lang.IllegalStateException("Activity has been destroyed");
            pendentes.Add(transacao);
            Principal.Postar(ExecutarPendentes);
            return transacao.naPilha ? pilha.Count : -1;
        }

        internal void ExecutarPendentes()
        {
            if (executando || atividade.IsDestroyed)
                return;
            executando = true;
            try
            {
                while (pendentes.Count > 0)
                {
                    var transacao = pendentes[0];
                    pendentes.RemoveAt(0);
                    transacao.Executar();
                    if (transacao.naPilha)
                        pilha.Add(new Entrada { Name = transacao.nome, Transacao = transacao });
                }
            }
            finally
            {
                executando = false;
            }
        }

        /// <summary>
        /// Adds a fragment: created once, its view made by OnCreateView and put in the container
        /// (or, for a layout's fragment tag, handed back to the inflater), then brought to the
        /// activity's state.
        /// </summary>
        internal View Anexar(Fragment fragmento, int idContainer, string tag, bool doLayout = false)
        {
            if (adicionados.Contains(fragmento))
                return fragmento.View;
            fragmento.gerente = this;
            fragmento.id = idContainer;
            fragmento.tag = tag;
            adicionados.Add(fragmento);
            if (!fragmento.criado)
            {
                fragmento.criado = true;
                fragmento.OnCreate(null);
            }
            ViewGroup container = null;
            if (!doLayout && idContainer != 0)
            {
                container = (pai != null ? pai.View?.Procurar(idContainer) : atividade.FindViewById(idContainer)) as ViewGroup;
                if (container == null)
                    throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + idContainer.ToString("x") + " (" + Recursos.NomeOuNulo("id", idContainer) + ") for fragment " + fragmento.GetType().Name);
            }
            var view = fragmento.OnCreateView(new LayoutInflater(atividade, fragmento.ChildFragmentManager), container, null);
            fragmento.View = view;
            if (view != null)
            {
                view.Fragmento = fragmento;
                container?.Adicionar(view);
                fragmento.OnViewCreated(view, null);
            }
            fragmento.OnActivityCreated(null);
            if (!doLayout)
                Acompanhar();
            return view;
        }

        internal void Retirar(Fragment fragmento)
        {
            if (!adicionados.Remove(fragmento))
                return;
            fragmento.View?.pai?.Remover(fragmento.View);
            fragmento.View = null;
            fragmento.iniciado = fragmento.retomado = false;
        }

        /// <summary>
        /// Brings the fragments (and their children) to the activity's state.
        /// </summary>
        internal void Acompanhar()
        {
            foreach (var f in adicionados.ToList())
            {
                bool iniciada = atividade.estado >= Activity.Estado.Iniciada && atividade.estado <= Activity.Estado.Pausada;
                if (iniciada && !f.iniciado)
                {
                    f.iniciado = true;
                    f.OnStart();
                }
                f.iniciado &= iniciada;
                if (atividade.estado == Activity.Estado.Retomada && !f.retomado)
                {
                    f.retomado = true;
                    f.OnResume();
                }
                f.retomado &= atividade.estado == Activity.Estado.Retomada;
                f.ChildFragmentManager.Acompanhar();
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        sealed class Operacao
        {
            public char Tipo;
            public int Container;
            public Fragment Fragmento;
            public string Tag;
            public List<Fragment> Substituidos = new List<Fragment>();
        }

        readonly FragmentManager gerente;
        readonly List<Operacao> operacoes = new List<Operacao>();
        internal bool naPilha;
        internal string nome;

        internal FragmentTransaction(FragmentManager gerente)
        {
            this.gerente = gerente;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Com('A', containerViewId, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Com('S', containerViewId, fragment, tag);

        public FragmentTransaction Remove(Fragment fragment) => Com('R', 0, fragment, null);

        public FragmentTransaction AddToBackStack(string name)
        {
            naPilha = true;
            nome = name;
            return this;
        }

        public int CommitAllowingStateLoss() => gerente.Enfileirar(this);

        FragmentTransaction Com(char tipo, int container, Fragment fragmento, string tag)
        {
            if (fragmento != null)
                operacoes.Add(new Operacao { Tipo = tipo, Container = container, Fragmento = fragmento, Tag = tag });
            return this;
        }

        internal IEnumerable<Fragment> Fragmentos() => operacoes.Select(o => o.Fragmento).Concat(operacoes.SelectMany(o => o.Substituidos));

        internal void Executar()
        {
            foreach (var o in operacoes)
            {
                if (o.Tipo == 'S')
                {
                    o.Substituidos = gerente.adicionados.Where(f => f.id == o.Container).ToList();
                    o.Substituidos.ForEach(gerente.Retirar);
                }
                if (o.Tipo == 'R')
                    gerente.Retirar(o.Fragmento);
                else
                    gerente.Anexar(o.Fragmento, o.Container, o.Tag);
            }
        }

        internal void Reverter()
        {
            foreach (var o in Enumerable.Reverse(operacoes))
            {
                if (o.Tipo == 'R')
                    gerente.Anexar(o.Fragmento, o.Fragmento.id, o.Fragmento.tag);
                else
                    gerente.Retirar(o.Fragmento);
                foreach (var f in o.Substituidos)
                    gerente.Anexar(f, f.id, f.tag);
            }
        }
    }

    #endregion

    #region Diálogos

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal readonly Activity dono;
        internal bool cancelavel = true;
        internal IDialogInterfaceOnDismissListener aoFechar;

        public Dialog(Context context)
        {
            dono = context as Activity;
        }

        public bool IsShowing { get; private set; }

        public void Show()
        {
            if (!Principal.NaThread)
                throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");
            if (dono == null || dono.IsDestroyed)
                throw new Java.Lang.RuntimeException("Unable to add window -- token null is not valid; is your activity running?");
            if (IsShowing)
                return;
            IsShowing = true;
            lock (Aparelho.Trava)
                Aparelho.Dialogos.Add(this);
        }

        public void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            lock (Aparelho.Trava)
                Aparelho.Dialogos.Remove(this);
            if (aoFechar != null)
                Principal.Postar(() => aoFechar.OnDismiss(this));
        }

        public void Cancel() => Dismiss();
    }

    public class AlertDialog : Dialog
    {
        internal string titulo, mensagem;
        internal readonly List<Tuple<int, string, EventHandler<DialogClickEventArgs>>> botoes = new List<Tuple<int, string, EventHandler<DialogClickEventArgs>>>();

        AlertDialog(Context context) : base(context) { }

        /// <summary>
        /// Presses the button: its handler runs, then the dialog closes.
        /// </summary>
        internal void Pressionar(Tuple<int, string, EventHandler<DialogClickEventArgs>> botao)
        {
            botao.Item3?.Invoke(this, new DialogClickEventArgs(botao.Item1));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialogo;

            public Builder(Context context)
            {
                dialogo = new AlertDialog(context);
            }

            public Builder SetTitle(string title)
            {
                dialogo.titulo = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialogo.mensagem = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Botao(-1, text, handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Botao(-2, text, handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Botao(-3, text, handler);

            public Builder SetCancelable(bool cancelable)
            {
                dialogo.cancelavel = cancelable;
                return this;
            }

            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener onDismissListener)
            {
                dialogo.aoFechar = onDismissListener;
                return this;
            }

            /// <summary>
            /// Gives the same dialog on every call, so calling Create or Show twice on one Builder
            /// shares one dialog. Android builds a new AlertDialog each time.
            /// </summary>
            public AlertDialog Create() => dialogo;

            public AlertDialog Show()
            {
                dialogo.Show();
                return dialogo;
            }

            Builder Botao(int qual, string texto, EventHandler<DialogClickEventArgs> handler)
            {
                dialogo.botoes.RemoveAll(b => b.Item1 == qual);
                dialogo.botoes.Add(Tuple.Create(qual, texto, handler));
                return this;
            }
        }
    }

    #endregion

    #region Notificações

    public class Notification : Java.Lang.Object
    {
        internal string titulo, texto;
        internal PendingIntent conteudo;
        internal bool autoCancelar;
        internal readonly List<Tuple<string, PendingIntent>> acoes = new List<Tuple<string, PendingIntent>>();

        public class Builder : Java.Lang.Object
        {
            internal readonly Notification notificacao = new Notification();

            /// <summary>
            /// Both constructors ignore their arguments, so the channel id is not kept, unlike
            /// Android, which posts the notification on that channel.
            /// </summary>
            public Builder(Context context) { }

            public Builder(Context context, string channelId) { }

            public Builder SetContentTitle(string title)
            {
                notificacao.titulo = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notificacao.texto = text;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                notificacao.conteudo = intent;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                notificacao.autoCancelar = autoCancel;
                return this;
            }

            /// <summary>
            /// These four setters drop their value, unlike Android, which keeps the icon, colour,
            /// ongoing flag and time in the built notification.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetColor(int argb) => this;
            public Builder SetOngoing(bool ongoing) => this;
            public Builder SetWhen(long when) => this;

            public Notification Build() => notificacao;
        }
    }

    public enum NotificationImportance
    {
        Default = 3,
        High = 4
    }

    public sealed class NotificationChannel : Java.Lang.Object
    {
        /// <summary>
        /// The channel keeps nothing and CreateNotificationChannel registers nothing, unlike
        /// Android, which stores the channel and its importance.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance) { }
    }

    public class NotificationManager : Java.Lang.Object
    {
        public static NotificationManager FromContext(Context context) => (NotificationManager)context.GetSystemService(Context.NotificationService);

        public void CreateNotificationChannel(NotificationChannel channel) { }

        public void Notify(int id, Notification notification) => Aparelho.Notificar(id, notification, null);

        public void CancelAll() => Aparelho.CancelarTodas();
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        UpdateCurrent = 134217728
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Context contexto;
        readonly Intent intent;
        readonly bool atividade;
        bool usada, umaVez;

        PendingIntent(Context contexto, Intent intent, bool atividade, PendingIntentFlags flags)
        {
            this.contexto = contexto;
            this.intent = intent;
            this.atividade = atividade;
            umaVez = (flags & PendingIntentFlags.OneShot) != 0;
        }

        /// <summary>
        /// Makes a new PendingIntent on every call: the request code and UpdateCurrent are ignored
        /// and equal intents are not matched. Android hands back the existing one, so OneShot here
        /// only guards each separate instance.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, true, flags);

        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, false, flags);

        /// <summary>
        /// Sends the intent as the system does when the notification (or its action) is tapped.
        /// </summary>
        internal void Enviar()
        {
            if (usada && umaVez)
                return;
            usada = true;
            if (atividade)
                Principal.Postar(() => Aparelho.IniciarAtividade(intent.AddFlags(ActivityFlags.NewTask)));
            else
                contexto.StartService(intent);
        }
    }

    #endregion

    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>
        /// One entry, for the app itself, with only Foreground or Background. Unlike Android, a
        /// process kept up only by a foreground service reads Background here.
        /// </summary>
        public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo>
        {
            new RunningAppProcessInfo { Importance = Aparelho.EmPrimeiroPlano ? Importance.Foreground : Importance.Background }
        };

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public Importance Importance { get; set; }
        }
    }

    public enum Importance
    {
        Foreground = 100,
        Background = 400
    }
}
