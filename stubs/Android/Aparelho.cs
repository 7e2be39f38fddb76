/*
 * Host-facing internals of the Android stand-in (no Android type stands behind these): the phone's
 * main thread with its SynchronizationContext, the app's resources read from the Resource class and
 * the files beside the app's assembly, and the device state a host drives and shows: the task of
 * activities, running services, the notification shade, dialogs, toasts, location, network,
 * Firebase (token, topics), calls placed, media players and crashes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.Media;
using Android.Runtime;
using Newtonsoft.Json;

namespace Android.Hospedagem
{
    /// <summary>
    /// The main thread (main looper): runs posted actions in time order, one at a time.
    /// </summary>
    internal static class Principal
    {
        sealed class Tarefa
        {
            public long Quando;
            public Action Acao;
            public object Dono;
        }

        static readonly List<Tarefa> fila = new List<Tarefa>();
        static readonly Stopwatch relogio = Stopwatch.StartNew();
        static Thread thread;
        static bool executando;

        internal static bool NaThread => Thread.CurrentThread == thread;

        internal static void Iniciar()
        {
            thread = new Thread(Laco) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        internal static void Postar(Action acao, long atrasoMs = 0, object dono = null)
        {
            lock (fila)
            {
                long quando = relogio.ElapsedMilliseconds + atrasoMs;
                fila.Insert(fila.FindLastIndex(t => t.Quando <= quando) + 1, new Tarefa { Quando = quando, Acao = acao, Dono = dono });
                Monitor.PulseAll(fila);
            }
        }

        /// <summary>
        /// Drops the pending posts of that action made through that handler.
        /// </summary>
        internal static void Retirar(Action acao, object dono)
        {
            lock (fila)
                fila.RemoveAll(t => t.Acao == acao && t.Dono == dono);
        }

        /// <summary>
        /// Runs the function on the main thread and waits for its result.
        /// </summary>
        internal static T Executar<T>(Func<T> funcao)
        {
            if (NaThread)
                return funcao();
            T resultado = default(T);
            Exception erro = null;
            using (var feito = new ManualResetEventSlim())
            {
                Postar(() =>
                {
                    try { resultado = funcao(); }
                    catch (Exception e) { erro = e; }
                    finally { feito.Set(); }
                });
                feito.Wait();
            }
            if (erro != null)
                throw erro;
            return resultado;
        }

        /// <summary>
        /// Nothing running and nothing due now (later delayed posts do not count).
        /// </summary>
        internal static bool Ocioso
        {
            get
            {
                lock (fila)
                    return !executando && !(fila.Count > 0 && fila[0].Quando <= relogio.ElapsedMilliseconds);
            }
        }

        static void Laco()
        {
            SynchronizationContext.SetSynchronizationContext(new Contexto());
            while (true)
            {
                Action acao;
                lock (fila)
                {
                    executando = false;
                    while (fila.Count == 0 || fila[0].Quando > relogio.ElapsedMilliseconds)
                        Monitor.Wait(fila, fila.Count == 0 ? Timeout.Infinite : (int)Math.Max(1, fila[0].Quando - relogio.ElapsedMilliseconds));
                    acao = fila[0].Acao;
                    fila.RemoveAt(0);
                    executando = true;
                }
                try
                {
                    acao();
                }
                catch (Exception e)
                {
                    Aparelho.Falha(e);
                }
            }
        }

        sealed class Contexto : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Postar(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => Executar(() => { d(state); return 0; });

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>
    /// The app's resources: constants of its Resource class by kind and name, its strings and layouts.
    /// </summary>
    internal static class Recursos
    {
        static readonly Dictionary<string, int> valores = new Dictionary<string, int>();
        static readonly Dictionary<string, string> nomes = new Dictionary<string, string>();
        static readonly Dictionary<string, string> textos = new Dictionary<string, string>();
        internal static string Pasta;

        internal static void Carregar(Assembly app)
        {
            var designer = app.GetCustomAttribute<ResourceDesignerAttribute>();
            foreach (var classe in app.GetType(designer.FullName, true).GetNestedTypes())
                foreach (var campo in classe.GetFields().Where(c => c.IsLiteral && c.FieldType == typeof(int)))
                {
                    string tipo = classe.Name.ToLowerInvariant();
                    int valor = (int)campo.GetRawConstantValue();
                    valores[tipo + "/" + campo.Name] = valor;
                    nomes[tipo + "/" + valor] = campo.Name;
                }
            Pasta = Path.GetDirectoryName(app.Location);
            foreach (var s in XDocument.Load(Path.Combine(Pasta, "Resources", "values", "strings.xml")).Root.Elements("string"))
                textos[(string)s.Attribute("name")] = s.Value.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n");
        }

        internal static int Valor(string tipo, string nome)
        {
            if (!valores.TryGetValue(tipo + "/" + nome, out int valor))
                throw new Android.Content.Res.Resources.NotFoundException("Resource." + tipo + "." + nome + " não existe");
            return valor;
        }

        internal static string Nome(string tipo, int valor)
        {
            if (!nomes.TryGetValue(tipo + "/" + valor, out string nome))
                throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + valor.ToString("x") + " (" + tipo + ")");
            return nome;
        }

        internal static string NomeOuNulo(string tipo, int valor) => nomes.TryGetValue(tipo + "/" + valor, out string nome) ? nome : null;

        internal static string Texto(string nome)
        {
            if (!textos.TryGetValue(nome, out string texto))
                throw new Android.Content.Res.Resources.NotFoundException("String resource " + nome);
            return texto;
        }

        internal static string Texto(int id) => Texto(Nome("string", id));

        /// <summary>
        /// An attribute's text: "@string/nome" from strings.xml, any other text as written.
        /// </summary>
        internal static string Resolver(string valor) => valor != null && valor.StartsWith("@string/") ? Texto(valor.Substring(8)) : valor;

        /// <summary>
        /// A colour of values/colors.xml ("#RRGGBB" or "#AARRGGBB") as its ARGB value.
        /// </summary>
        internal static int Cor(int id)
        {
            string nome = Nome("color", id);
            var cor = XDocument.Load(Path.Combine(Pasta, "Resources", "values", "colors.xml")).Root.Elements("color").FirstOrDefault(c => (string)c.Attribute("name") == nome)
                ?? throw new Android.Content.Res.Resources.NotFoundException("Color resource " + nome);
            string valor = cor.Value.Trim().TrimStart('#');
            return unchecked((int)Convert.ToUInt32(valor.Length == 6 ? "FF" + valor : valor, 16));
        }

        internal static XElement Layout(int id) => XDocument.Load(Path.Combine(Pasta, "Resources", "layout", Nome("layout", id) + ".xml")).Root;
    }

    /// <summary>
    /// The phone: what the app has on screen and in the system, and what the host sets.
    /// </summary>
    internal static class Aparelho
    {
        internal sealed class Aviso
        {
            public int Id;
            public Notification Notificacao;
            public Service Servico;
        }

        sealed class EstadoFirebase
        {
            public string Id;
            public string Token;
            public List<string> Topicos = new List<string>();
        }

        internal static readonly object Trava = new object();
        internal static string PastaDados;
        internal static string IdAndroid;
        internal static Assembly App;
        internal static readonly HashSet<string> Permissoes = new HashSet<string>();
        /// <summary>
        /// Permissions the person denied (host: permissao ... off): not granted, and the app is told to explain.
        /// </summary>
        internal static readonly HashSet<string> Negadas = new HashSet<string>();
        internal static readonly List<Activity> Atividades = new List<Activity>();
        internal static readonly Dictionary<Type, Service> Servicos = new Dictionary<Type, Service>();
        internal static readonly List<Aviso> Avisos = new List<Aviso>();
        internal static readonly List<Dialog> Dialogos = new List<Dialog>();
        internal static readonly List<string> Toasts = new List<string>();
        internal static readonly List<string> Ligacoes = new List<string>();
        internal static readonly List<MediaPlayer> Players = new List<MediaPlayer>();
        internal static readonly List<string> Erros = new List<string>();
        internal static bool GpsLigado = true;
        internal static Location Localizacao;
        internal static readonly List<ILocationListener> Ouvintes = new List<ILocationListener>();
        internal static bool Rede = true;
        static EstadoFirebase firebase;

        internal static Activity Topo => Atividades.LastOrDefault(a => !a.IsFinishing);

        /// <summary>
        /// The app's process counts as foreground while one of its activities is being shown.
        /// </summary>
        internal static bool EmPrimeiroPlano => Atividades.ToArray().Any(a => a.estado >= Activity.Estado.Criada && a.estado <= Activity.Estado.Retomada);

        /// <summary>
        /// Starts the app's process: resources, the main thread and the [Application] class; then,
        /// as a launcher does, the activity with MainLauncher = true, or, after a boot, only the
        /// BOOT_COMPLETED broadcast to the app's receivers, or, after the system killed the process,
        /// only the START_STICKY services it had running (named in pegajosos), each with a null intent.
        /// </summary>
        internal static void Ligar(Assembly app, string pastaDados, string idAndroid, bool boot, string[] pegajosos = null)
        {
            App = app;
            PastaDados = pastaDados;
            Directory.CreateDirectory(pastaDados);
            string arquivoId = Path.Combine(pastaDados, "android_id");
            if (idAndroid != null)
                File.WriteAllText(arquivoId, idAndroid);
            else if (!File.Exists(arquivoId))
                File.WriteAllText(arquivoId, Guid.NewGuid().ToString("N").Substring(0, 16));
            IdAndroid = File.ReadAllText(arquivoId).Trim();
            string arquivoFirebase = Path.Combine(pastaDados, "firebase.json");
            firebase = File.Exists(arquivoFirebase) ? JsonConvert.DeserializeObject<EstadoFirebase>(File.ReadAllText(arquivoFirebase)) : new EstadoFirebase();
            Recursos.Carregar(app);
            XNamespace android = "http://schemas.android.com/apk/res/android";
            foreach (var p in XDocument.Load(Path.Combine(Recursos.Pasta, "AndroidManifest.xml")).Root.Elements("uses-permission"))
                Permissoes.Add((string)p.Attribute(android + "name"));
            Principal.Iniciar();
            Principal.Executar(() =>
            {
                var tipo = app.GetTypes().First(t => t.IsSubclassOf(typeof(Application)) && t.IsDefined(typeof(ApplicationAttribute)));
                var aplicacao = (Application)Activator.CreateInstance(tipo, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                Application.Instancia = aplicacao;
                aplicacao.OnCreate();
                if (boot)
                    Difundir(Intent.ActionBootCompleted);
                else if (pegajosos != null)
                    foreach (var nome in pegajosos)
                        IniciarServico(app.GetType(nome, true), null);
                else
                    IniciarAtividade(new Intent(aplicacao, app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
                return 0;
            });
        }

        internal static void Falha(Exception e)
        {
            Console.Error.WriteLine("E/AndroidRuntime: " + e);
            lock (Trava)
                Erros.Add(e.GetType().Name + ": " + e.Message);
        }

        /// <summary>
        /// Runs work off the main thread, as the system's own worker threads do.
        /// </summary>
        internal static void EmSegundoPlano(Action acao)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try { acao(); }
                catch (Exception e) { Falha(e); }
            });
        }

        /// <summary>
        /// Worker threads of the pool busy now: what a host waits on after a command.
        /// </summary>
        internal static int Ocupados()
        {
            ThreadPool.GetAvailableThreads(out int livres, out _);
            ThreadPool.GetMaxThreads(out int maximo, out _);
            return maximo - livres;
        }

        /// <summary>
        /// Waits until the main thread has nothing due and no more pool work runs than before the
        /// command, for a short quiet spell (or until the limit).
        /// </summary>
        internal static void Assentar(int ocupadosAntes, int limiteMs = 20000)
        {
            var relogio = Stopwatch.StartNew();
            long calmoDesde = -1;
            while (relogio.ElapsedMilliseconds < limiteMs)
            {
                if (!Principal.Ocioso || Ocupados() > ocupadosAntes)
                    calmoDesde = -1;
                else if (calmoDesde < 0)
                    calmoDesde = relogio.ElapsedMilliseconds;
                else if (relogio.ElapsedMilliseconds - calmoDesde >= 100)
                    return;
                Thread.Sleep(10);
            }
        }

        #region Atividades

        internal static void IniciarAtividade(Intent intent)
        {
            if (intent.Componente == null)
            {
                if (intent.Action == Intent.ActionCall)
                {
                    if (!Permissoes.Contains(Manifest.Permission.CallPhone))
                        throw new Java.Lang.SecurityException("Permission Denial: " + Intent.ActionCall);
                    lock (Trava)
                        Ligacoes.Add(intent.Data?.ToString());
                }
                return;
            }
            var topo = Topo;
            bool limpa = (intent.Flags & ActivityFlags.ClearTask) != 0;
            if (!limpa && (intent.Flags & ActivityFlags.SingleTop) != 0 && topo?.GetType() == intent.Componente)
            {
                bool retomada = topo.estado == Activity.Estado.Retomada;
                topo.Pausar();
                topo.NovaIntent(intent);
                if (retomada)
                    topo.Retomar();
                return;
            }
            var saem = limpa ? Atividades.ToList() : Atividades.Where(a => a == topo && a.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true).ToList();
            saem.ForEach(a => a.finalizando = true);
            topo?.Pausar();
            var nova = (Activity)Activator.CreateInstance(intent.Componente);
            nova.Intent = intent;
            Atividades.Add(nova);
            nova.Criar();
            if (!nova.IsFinishing)
            {
                nova.Iniciar();
                nova.Retomar();
            }
            topo?.Parar();
            foreach (var a in saem)
            {
                a.Destruir();
                Atividades.Remove(a);
            }
        }

        /// <summary>
        /// Finishes an activity: the one beneath comes back, then the finished one is destroyed.
        /// </summary>
        internal static void Encerrar(Activity atividade)
        {
            if (atividade.IsDestroyed)
                return;
            atividade.Pausar();
            Atividades.Remove(atividade);
            var baixo = Topo;
            if (baixo != null && baixo.estado != Activity.Estado.Retomada)
            {
                baixo.Iniciar();
                baixo.Retomar();
            }
            atividade.Destruir();
        }

        internal static Permission[] Permitir(string[] permissoes) => permissoes.Select(p => Permissoes.Contains(p) && !Negadas.Contains(p) ? Permission.Granted : Permission.Denied).ToArray();

        #endregion

        #region Serviços e difusões

        internal static void IniciarServico(Intent intent) => IniciarServico(intent.Componente, intent);

        /// <summary>
        /// Creates the service if it is not running and hands it the intent; whether its answer was
        /// START_STICKY is kept for when the system kills the process.
        /// </summary>
        internal static void IniciarServico(Type tipo, Intent intent)
        {
            Service servico;
            lock (Trava)
                Servicos.TryGetValue(tipo, out servico);
            if (servico == null)
            {
                servico = (Service)Activator.CreateInstance(tipo);
                lock (Trava)
                    Servicos[tipo] = servico;
                servico.OnCreate();
            }
            servico.pegajoso = servico.OnStartCommand(intent, 0, ++servico.inicios) == StartCommandResult.Sticky;
        }

        internal static void PararServico(Type tipo)
        {
            Service servico;
            lock (Trava)
            {
                if (!Servicos.TryGetValue(tipo, out servico))
                    return;
                Servicos.Remove(tipo);
                Avisos.RemoveAll(a => a.Servico == servico);
            }
            servico.OnDestroy();
        }

        /// <summary>
        /// The app's classes with an [IntentFilter] of that action, of the given kind.
        /// </summary>
        internal static IEnumerable<Type> Filtrados(Type tipo, string acao) =>
            App.GetTypes().Where(t => t.IsSubclassOf(tipo) && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(acao)));

        /// <summary>
        /// A system broadcast (such as BOOT_COMPLETED) to the app's [BroadcastReceiver]s for it.
        /// </summary>
        internal static void Difundir(string acao)
        {
            foreach (var tipo in Filtrados(typeof(BroadcastReceiver), acao))
                ((BroadcastReceiver)Activator.CreateInstance(tipo)).OnReceive(Application.Context, new Intent(acao));
        }

        #endregion

        #region Notificações

        internal static void Notificar(int id, Notification notificacao, Service servico)
        {
            lock (Trava)
            {
                var anterior = Avisos.FirstOrDefault(a => a.Id == id);
                Avisos.Remove(anterior);
                Avisos.Add(new Aviso { Id = id, Notificacao = notificacao, Servico = servico ?? anterior?.Servico });
            }
        }

        /// <summary>
        /// Cancels the notifications; a foreground service's notification stays.
        /// </summary>
        internal static void CancelarTodas()
        {
            lock (Trava)
                Avisos.RemoveAll(a => a.Servico == null);
        }

        #endregion

        #region Localização e Firebase

        internal static void MudarGps(bool ligado, Location localizacao)
        {
            bool mudou = ligado != GpsLigado;
            GpsLigado = ligado;
            if (localizacao != null)
                Localizacao = localizacao;
            foreach (var ouvinte in Ouvintes.ToList())
            {
                if (mudou && ligado)
                    ouvinte.OnProviderEnabled(LocationManager.GpsProvider);
                else if (mudou)
                    ouvinte.OnProviderDisabled(LocationManager.GpsProvider);
                if (ligado && localizacao != null)
                    ouvinte.OnLocationChanged(localizacao);
            }
        }

        /// <summary>
        /// The instance id, made at its first reading as FirebaseInstanceId does.
        /// </summary>
        internal static string FirebaseId
        {
            get
            {
                lock (Trava)
                {
                    if (firebase.Id == null)
                    {
                        firebase.Id = Guid.NewGuid().ToString("N").Substring(0, 11);
                        SalvarFirebase();
                    }
                    return firebase.Id;
                }
            }
        }
        internal static string Token => firebase.Token;

        internal static bool Inscrito(string topico)
        {
            lock (Trava)
                return firebase.Topicos.Contains(topico);
        }

        internal static void Inscrever(string topico, bool inscrever)
        {
            lock (Trava)
            {
                firebase.Topicos.Remove(topico);
                if (inscrever)
                    firebase.Topicos.Add(topico);
                SalvarFirebase();
            }
        }

        /// <summary>
        /// A new token, handed to the app's INSTANCE_ID_EVENT service (as FCM does at the first
        /// start, or when the token changes). Null makes one at the first start only.
        /// </summary>
        internal static void NovoToken(string token)
        {
            lock (Trava)
            {
                if (token == null && firebase.Token != null)
                    return;
                firebase.Token = token ?? FirebaseId + ":" + Guid.NewGuid().ToString("N");
                SalvarFirebase();
            }
            foreach (var tipo in Filtrados(typeof(Firebase.Iid.FirebaseInstanceIdService), "com.google.firebase.INSTANCE_ID_EVENT"))
                EmSegundoPlano(() => ((Firebase.Iid.FirebaseInstanceIdService)Activator.CreateInstance(tipo, true)).OnTokenRefresh());
        }

        /// <summary>
        /// A push to a topic reaches the app's MESSAGING_EVENT service only when it is subscribed.
        /// </summary>
        internal static bool Push(string topico, IDictionary<string, string> dados)
        {
            if (!Inscrito(topico))
                return false;
            var mensagem = new Firebase.Messaging.RemoteMessage(dados);
            foreach (var tipo in Filtrados(typeof(Firebase.Messaging.FirebaseMessagingService), "com.google.firebase.MESSAGING_EVENT"))
                EmSegundoPlano(() => ((Firebase.Messaging.FirebaseMessagingService)Activator.CreateInstance(tipo, true)).OnMessageReceived(mensagem));
            return true;
        }

        static void SalvarFirebase() => File.WriteAllText(Path.Combine(PastaDados, "firebase.json"), JsonConvert.SerializeObject(firebase));

        #endregion
    }
}
