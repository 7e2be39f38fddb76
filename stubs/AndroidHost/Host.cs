/*
 * The phone for the PCR app, for a person (Programa) or a test: Executar takes one command line
 * and gives back the screen printed after it, once the main thread is idle and the work the command
 * started has ended. The app runs in its own AppDomain, its process: a boot or a kill restarts it,
 * Dispose ends it; preferences, device id and Firebase state stay in the data folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Gms.Maps;
using Android.Hospedagem;
using Android.Locations;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    public sealed class Host : IDisposable
    {
        readonly string pastaDados;
        readonly string idAparelho;
        readonly List<string> ajustes = new List<string>();
        AppDomain dominio;
        Nucleo nucleo;

        /// <summary>
        /// Starts the app as the launcher does; the first screen comes with Executar("tela").
        /// </summary>
        public Host(string pastaDados, string idAparelho = null)
        {
            this.pastaDados = Path.GetFullPath(pastaDados);
            this.idAparelho = idAparelho;
            Ligar(false);
        }

        public string Executar(string linha)
        {
            linha = linha.Trim();
            string comando = linha.Split(' ')[0];
            if (comando == "boot" || comando == "matar")
            {
                string[] pegajosos = comando == "matar" ? nucleo.Pegajosos() : null;
                AppDomain.Unload(dominio);
                Ligar(comando == "boot", pegajosos);
                return nucleo.Executar("tela");
            }
            if (comando == "gps" || comando == "rede" || comando == "permissao")
            {
                string chave = comando == "permissao" ? string.Join(" ", linha.Split(' ').Take(2)) + " " : comando;
                ajustes.RemoveAll(a => a.StartsWith(chave));
                ajustes.Add(linha);
            }
            return nucleo.Executar(linha);
        }

        /// <summary>
        /// A new process for the app; the device's GPS and network settings carry over. After a
        /// kill, it runs only the START_STICKY services that were running.
        /// </summary>
        void Ligar(bool boot, string[] pegajosos = null)
        {
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            };
            dominio = AppDomain.CreateDomain("PCR", null, setup);
            nucleo = (Nucleo)dominio.CreateInstanceAndUnwrap(typeof(Nucleo).Assembly.FullName, typeof(Nucleo).FullName);
            nucleo.Ligar(pastaDados, idAparelho, boot, ajustes.ToArray(), pegajosos);
        }

        public void Dispose() => AppDomain.Unload(dominio);
    }

    /// <summary>
    /// Inside the app's process: runs each command on the phone and prints the screen.
    /// </summary>
    public sealed class Nucleo : MarshalByRefObject
    {
        public override object InitializeLifetimeService() => null;

        public void Ligar(string pastaDados, string idAparelho, bool boot, string[] ajustes, string[] pegajosos)
        {
            foreach (var ajuste in ajustes)
                Ajustar(ajuste.Split(' '));
            int antes = Aparelho.Ocupados();
            Aparelho.Ligar(Assembly.Load("PCRDroid"), pastaDados, idAparelho, boot, pegajosos);
            Aparelho.Assentar(antes);
            if (!boot)
            {
                Aparelho.NovoToken(null);
                Aparelho.Assentar(antes);
            }
        }

        /// <summary>
        /// The running services whose last OnStartCommand answered START_STICKY.
        /// </summary>
        public string[] Pegajosos()
        {
            lock (Aparelho.Trava)
                return Aparelho.Servicos.Where(s => s.Value.pegajoso).Select(s => s.Key.FullName).ToArray();
        }

        public string Executar(string linha)
        {
            var p = linha.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string resto = linha.Length > p[0].Length ? linha.Substring(p[0].Length).Trim() : "";
            int antes = Aparelho.Ocupados();
            string aviso;
            try
            {
                aviso = Principal.Executar(() => Comando(p, resto));
                if (aviso == null && p[0] == "espere")
                    Thread.Sleep((int)(double.Parse(resto, CultureInfo.InvariantCulture) * 1000));
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
            {
                aviso = "uso: " + Uso(p[0]);
            }
            Aparelho.Assentar(antes);
            return (aviso == null ? "" : "?? " + aviso + "\n") + Principal.Executar(Tela);
        }

        /// <summary>
        /// Runs on the main thread: checks the command and posts what the phone does.
        /// </summary>
        static string Comando(string[] p, string resto)
        {
            var dialogo = Aparelho.Dialogos.LastOrDefault() as AlertDialog;
            switch (p[0])
            {
                case "tela":
                case "espere":
                    return null;
                case "toque":
                case "digite":
                    if (dialogo != null)
                        return "há um diálogo aberto: responda com dialogo <botão>";
                    var view = Visiveis(Aparelho.Topo?.conteudo).LastOrDefault(v => Recursos.NomeOuNulo("id", v.Id) == p[1] && (p[0] == "toque" || v is EditText));
                    if (view == null)
                        return "nenhuma view visível " + (p[0] == "toque" ? "" : "de texto ") + "com id " + p[1];
                    if (p[0] == "toque")
                        Principal.Postar(view.Clicar);
                    else
                        Principal.Postar(() => ((EditText)view).Text = p.Length > 2 ? p[2] : "");
                    return null;
                case "dialogo":
                    var botao = dialogo?.botoes.FirstOrDefault(b => string.Equals(b.Item2, resto, StringComparison.OrdinalIgnoreCase));
                    if (botao == null)
                        return dialogo == null ? "nenhum diálogo aberto" : "o diálogo não tem o botão " + resto;
                    Principal.Postar(() => dialogo.Pressionar(botao));
                    return null;
                case "pausa":
                    var coberta = Aparelho.Topo;
                    if (coberta?.estado != Activity.Estado.Retomada)
                        return "nenhuma atividade em primeiro plano";
                    Principal.Postar(() =>
                    {
                        coberta.Pausar();
                        coberta.Retomar();
                    });
                    return null;
                case "voltar":
                    var aberto = Aparelho.Dialogos.LastOrDefault();
                    if (aberto != null)
                    {
                        if (aberto.cancelavel)
                            aberto.Cancel();
                    }
                    else
                        Principal.Postar(() => Aparelho.Topo?.OnBackPressed());
                    return null;
                case "notificacao":
                    return Notificacao(resto);
                case "push":
                    var dados = Regex.Matches(p[2], @"(\w+)=(.*?)(?=\s+\w+=|$)", RegexOptions.Singleline).Cast<Match>()
                        .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
                    return Aparelho.Push(p[1], dados) ? null : "push não entregue: o aparelho não está inscrito no tópico " + p[1];
                case "token":
                    Aparelho.NovoToken(p[1]);
                    return null;
                case "gps":
                case "rede":
                case "permissao":
                    Ajustar(p);
                    return null;
                default:
                    return "comandos: tela, toque, digite, dialogo, pausa, voltar, notificacao, push, token, gps, rede, permissao, boot, matar, espere, sair";
            }
        }

        static string Notificacao(string acao)
        {
            Aparelho.Aviso aviso;
            lock (Aparelho.Trava)
            {
                aviso = Enumerable.Reverse(Aparelho.Avisos).FirstOrDefault(a => acao == "abrir" || a.Notificacao.acoes.Any(x => string.Equals(x.Item1, acao, StringComparison.OrdinalIgnoreCase)));
                if (aviso != null && acao == "abrir" && aviso.Notificacao.autoCancelar)
                    Aparelho.Avisos.Remove(aviso);
            }
            if (aviso == null)
                return "nenhuma notificação " + (acao == "abrir" ? "" : "com a ação " + acao);
            var intencao = acao == "abrir" ? aviso.Notificacao.conteudo : aviso.Notificacao.acoes.First(x => string.Equals(x.Item1, acao, StringComparison.OrdinalIgnoreCase)).Item2;
            intencao?.Enviar();
            return null;
        }

        /// <summary>
        /// "gps lat lon", "gps desligado", "rede on|off", "permissao nome on|off": the device's settings.
        /// </summary>
        static void Ajustar(string[] p)
        {
            if (p[0] == "rede")
                Aparelho.Rede = p[1] == "on";
            else if (p[0] == "permissao" && p[2] == "off")
                Aparelho.Negadas.Add("android.permission." + p[1]);
            else if (p[0] == "permissao")
                Aparelho.Negadas.Remove("android.permission." + p[1]);
            else if (p[1] == "desligado")
                Aparelho.MudarGps(false, null);
            else
                Aparelho.MudarGps(true, new Location(LocationManager.GpsProvider)
                {
                    Latitude = double.Parse(p[1], CultureInfo.InvariantCulture),
                    Longitude = double.Parse(p[2].Split(' ')[0], CultureInfo.InvariantCulture)
                });
        }

        static string Uso(string comando)
        {
            switch (comando)
            {
                case "toque": return "toque <id>";
                case "digite": return "digite <id> <texto>";
                case "push": return "push <tópico> <chave>=<valor> ...";
                case "token": return "token <valor>";
                case "gps": return "gps <latitude> <longitude> | gps desligado";
                case "rede": return "rede on|off";
                case "permissao": return "permissao <permissão> on|off";
                case "espere": return "espere <segundos>";
                default: return comando;
            }
        }

        /// <summary>
        /// The visible views in drawing order (the later, the more on top).
        /// </summary>
        static IEnumerable<View> Visiveis(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
                yield break;
            yield return view;
            if (view is ViewGroup grupo)
                foreach (var filho in grupo.filhos.SelectMany(Visiveis))
                    yield return filho;
        }

        /// <summary>
        /// The screen: the top activity's visible views (each fragment under its name), open
        /// dialogs, toasts since the last screen, the notification shade, calls, the alarm, crashes.
        /// </summary>
        static string Tela()
        {
            var tela = new StringBuilder();
            var topo = Aparelho.Topo;
            tela.AppendLine(topo == null ? "== nenhuma atividade aberta ==" : "== " + topo.GetType().Name + " ==");
            Escrever(tela, topo?.conteudo, "");
            lock (Aparelho.Trava)
            {
                foreach (var d in Aparelho.Dialogos.OfType<AlertDialog>())
                    tela.AppendLine("diálogo: " + d.titulo + " | " + d.mensagem + " | " + string.Join(" ", d.botoes.OrderByDescending(b => b.Item1).Select(b => "[" + b.Item2 + "]")));
                Aparelho.Toasts.ForEach(t => tela.AppendLine("toast: " + t));
                Aparelho.Toasts.Clear();
                foreach (var a in Enumerable.Reverse(Aparelho.Avisos))
                    tela.AppendLine("notificação: " + a.Notificacao.titulo + " | " + a.Notificacao.texto + string.Concat(a.Notificacao.acoes.Select(x => " [" + x.Item1 + "]")));
                Aparelho.Ligacoes.ForEach(l => tela.AppendLine("ligação: " + l));
                foreach (var m in Aparelho.Players.Where(m => m.tocando))
                    tela.AppendLine("alarme: tocando " + m.som);
                Aparelho.Erros.ForEach(e => tela.AppendLine("ERRO: " + e));
                Aparelho.Erros.Clear();
            }
            return tela.ToString();
        }

        static void Escrever(StringBuilder tela, View view, string recuo)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
                return;
            string id = Recursos.NomeOuNulo("id", view.Id);
            if (view.Conteudo is GoogleMap mapa)
            {
                var camera = mapa.CameraPosition;
                tela.AppendLine(recuo + id + ": Mapa câmera " + Ponto(camera.Target) + " zoom " + camera.Zoom + ", marcadores: " + string.Join("; ", mapa.marcadores.Select(Ponto)));
                return;
            }
            if (view.Fragmento != null)
            {
                tela.AppendLine(recuo + "[" + view.Fragmento.GetType().Name + "]");
                recuo += "  ";
            }
            if (view is ViewGroup grupo)
            {
                foreach (var filho in grupo.filhos)
                    Escrever(tela, filho, recuo);
                return;
            }
            var texto = view as TextView;
            if (id == null && string.IsNullOrEmpty(texto?.Text))
                return;
            tela.Append(recuo + (id ?? "-") + ": " + view.Elemento);
            if (view is CompoundButton botao)
                tela.Append(botao.Checked ? " [x]" : " [ ]");
            if (texto != null)
                tela.Append(" \"" + texto.Text.Replace("\n", "\\n") + "\"" + (texto.Text.Length == 0 && texto.dica != null ? " (" + texto.dica + ")" : ""));
            tela.AppendLine();
        }

        static string Ponto(Android.Gms.Maps.Model.LatLng p) => p.Latitude.ToString(CultureInfo.InvariantCulture) + "," + p.Longitude.ToString(CultureInfo.InvariantCulture);
    }
}
