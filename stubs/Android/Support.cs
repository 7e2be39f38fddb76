/*
 * Stand-in for the Xamarin.Android support libraries the app uses: AppCompatActivity, ContextCompat
 * and LocalBroadcastManager (delivered on the main thread), NotificationCompat with actions,
 * ActivityCompat, JobIntentService (work run off the main thread), RecyclerView with its adapter's
 * view holders, and the design library's Snackbar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Hospedagem;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V7.App
{
    /// <summary>
    /// The support classes route their effects to shared host state: broadcasts and work go through
    /// Principal and Aparelho, and snackbars land in the same list as toasts.
    /// </summary>
    public class AppCompatActivity : Activity { }
}

namespace Android.Support.V4.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);

        public static int GetColor(Context context, int id) => Recursos.Cor(id);
    }

    public sealed class LocalBroadcastManager : Java.Lang.Object
    {
        static readonly LocalBroadcastManager instancia = new LocalBroadcastManager();
        readonly List<Tuple<BroadcastReceiver, IntentFilter>> receptores = new List<Tuple<BroadcastReceiver, IntentFilter>>();

        public static LocalBroadcastManager GetInstance(Context context) => instancia;

        public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receptores)
                receptores.Add(Tuple.Create(receiver, filter));
        }

        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (receptores)
                receptores.RemoveAll(r => r.Item1 == receiver);
        }

        /// <summary>
        /// Picks the receivers whose filter has the action now and delivers on the main thread to
        /// those still registered then.
        /// </summary>
        public bool SendBroadcast(Intent intent)
        {
            List<Tuple<BroadcastReceiver, IntentFilter>> alvos;
            lock (receptores)
                alvos = receptores.Where(r => r.Item2.acoes.Contains(intent.Action)).OrderByDescending(r => r.Item2.Priority).ToList();
            if (alvos.Count == 0)
                return false;
            Principal.Postar(() =>
            {
                foreach (var alvo in alvos)
                {
                    bool registrado;
                    lock (receptores)
                        registrado = receptores.Contains(alvo);
                    if (registrado)
                        alvo.Item1.OnReceive(Application.Context, intent);
                }
            });
            return true;
        }
    }
}

namespace Android.Support.V4.App
{
    public class NotificationCompat : Java.Lang.Object
    {
        public const int PriorityMax = 2;

        public class Builder : Java.Lang.Object
        {
            readonly Notification.Builder construtor;

            public Builder(Context context)
            {
                construtor = new Notification.Builder(context);
            }

            public Builder(Context context, string channelId) : this(context) { }

            public Builder SetContentTitle(string title) => Com(construtor.SetContentTitle(title));
            public Builder SetContentText(string text) => Com(construtor.SetContentText(text));
            public Builder SetContentIntent(PendingIntent intent) => Com(construtor.SetContentIntent(intent));
            /// <summary>
            /// Icon, color, ongoing, when and priority are dropped in this stub, where Android
            /// keeps them on the notification.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetColor(int argb) => this;
            public Builder SetOngoing(bool ongoing) => this;
            public Builder SetWhen(long when) => this;
            public Builder SetPriority(int pri) => this;

            public Builder AddAction(Action action)
            {
                construtor.notificacao.acoes.Add(Tuple.Create(action.titulo, action.intencao));
                return this;
            }

            public Notification Build() => construtor.Build();

            Builder Com(Notification.Builder _) => this;
        }

        public class Action : Java.Lang.Object
        {
            internal string titulo;
            internal PendingIntent intencao;

            public class Builder : Java.Lang.Object
            {
                readonly Action acao;

                public Builder(int icon, string title, PendingIntent intent)
                {
                    acao = new Action { titulo = title, intencao = intent };
                }

                public Action Build() => acao;
            }
        }
    }

    public class ActivityCompat : Android.Support.V4.Content.ContextCompat
    {
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => Aparelho.Negadas.Contains(permission);

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
    }

    public abstract class JobIntentService : Service
    {
        /// <summary>
        /// Runs the work in a new instance of the service's class, off the main thread.
        /// </summary>
        public static void EnqueueWork(Context context, Java.Lang.Class cls, int jobId, Intent work)
        {
            // jobId is ignored and only OnHandleWork runs on the new instance, where Android calls
            // OnCreate on the service first.
            Aparelho.EmSegundoPlano(() => ((JobIntentService)Activator.CreateInstance(cls.Tipo, true)).OnHandleWork(work));
        }

        protected abstract void OnHandleWork(Intent p0);

        public override IBinder OnBind(Intent intent) => null;
    }
}

namespace Android.Support.V7.Widget
{
    /// <summary>
    /// Makes and binds one view holder per item of the adapter as soon as it is set.
    /// </summary>
    [Register("android/support/v7/widget/RecyclerView")]
    public class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context) { }

        public void SetLayoutManager(LayoutManager layout) { }

        public void SetAdapter(Adapter adapter)
        {
            foreach (var filho in filhos.ToList())
                Remover(filho);
            for (int i = 0; i < adapter.ItemCount; i++)
            {
                // viewType is always 0 and every item is bound at once, where Android binds only
                // the items being laid out.
                var holder = adapter.OnCreateViewHolder(this, 0);
                adapter.OnBindViewHolder(holder, i);
                Adicionar(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }
        }

        public abstract class LayoutManager : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { }
    }
}

namespace Android.Support.Design.Widget
{
    public sealed class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        string texto;

        public static Snackbar Make(View view, int resId, int duration)
        {
            if (view == null)
                throw new Java.Lang.IllegalArgumentException("No suitable parent found from the given view. Please provide a valid view.");
            return new Snackbar { texto = Recursos.Texto(resId) };
        }

        /// <summary>
        /// The handler is dropped, so the action can never run in this stub.
        /// </summary>
        public Snackbar SetAction(string text, Action<View> clickHandler) => this;

        public void Show()
        {
            lock (Aparelho.Trava)
                Aparelho.Toasts.Add(texto);
        }

        public void Dismiss() { }
    }
}
