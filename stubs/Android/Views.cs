/*
 * Stand-in for Mono.Android's Android.Views and Android.Widget: a view tree without drawing, built
 * by LayoutInflater from the app's layout XML (element names found through [Register], ids and
 * texts through the app's Resource class and strings.xml, a fragment tag made into a child
 * fragment), with ids, texts, checked state, visibility, clicks and toasts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hospedagem;
using Android.OS;
using Android.Runtime;

namespace Android.Views
{
    /// <summary>
    /// Views form a tree through pai and filhos, and each change to text, checked state, visibility
    /// or children passes Tocar, which rejects changes off the main thread once the tree's root is
    /// a window. LayoutInflater turns a layout XML element into a view recursively, finding classes
    /// through [Register] and reading only the id, visibility, text, hint and checked attributes.
    /// </summary>
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum Keycode
    {
        Back = 4
    }

    public class KeyEvent : Java.Lang.Object { }

    [Register("android/view/View")]
    public class View : Java.Lang.Object
    {
        internal ViewGroup pai;
        internal bool janela;
        internal Fragment Fragmento;
        internal object Conteudo;
        internal string Elemento;
        ViewStates visibilidade;

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public int Id { get; set; }
        /// <summary>
        /// Width and Height are always 0 and WindowToken null here, since nothing is measured or
        /// attached as on Android.
        /// </summary>
        public int Width => 0;
        public int Height => 0;
        public IBinder WindowToken => null;
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();

        public ViewStates Visibility
        {
            get => visibilidade;
            set
            {
                Tocar();
                visibilidade = value;
            }
        }

        public event EventHandler Click;

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public View FindViewById(int id) => Procurar(id);

        public void SetBackgroundColor(Color color) { }

        public void SetBackgroundResource(int resid) { }

        internal virtual View Procurar(int id) => Id == id ? this : null;

        internal virtual void Clicar() => Click?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// As on Android, a view on screen may only be changed on the main thread.
        /// </summary>
        internal void Tocar()
        {
            if (Principal.NaThread)
                return;
            var raiz = this;
            while (raiz.pai != null)
                raiz = raiz.pai;
            if (raiz.janela)
                throw new Java.Lang.RuntimeException("Only the original thread that created a view hierarchy can touch its views.");
        }
    }

    public abstract class ViewGroup : View
    {
        internal readonly List<View> filhos = new List<View>();

        protected ViewGroup(Context context) : base(context) { }

        internal void Adicionar(View view)
        {
            Tocar();
            view.pai?.Remover(view);
            filhos.Add(view);
            view.pai = this;
        }

        internal void Remover(View view)
        {
            Tocar();
            filhos.Remove(view);
            view.pai = null;
        }

        internal override View Procurar(int id) => base.Procurar(id) ?? filhos.Select(f => f.Procurar(id)).FirstOrDefault(v => v != null);

        public class LayoutParams : Java.Lang.Object
        {
            public LayoutParams(int width, int height) { }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public void SetMargins(int left, int top, int right, int bottom) { }
        }
    }

    /// <summary>
    /// No layout passes happen here, so global-layout listeners are never called.
    /// </summary>
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        public interface IOnGlobalLayoutListener
        {
            void OnGlobalLayout();
        }

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) { }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static Dictionary<string, Type> registrados;
        readonly Context contexto;
        readonly FragmentManager fragmentos;

        internal LayoutInflater(Context contexto, FragmentManager fragmentos)
        {
            this.contexto = contexto;
            this.fragmentos = fragmentos;
        }

        public static LayoutInflater From(Context context) => new LayoutInflater(context, (context as Activity)?.FragmentManager);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Criar(Recursos.Layout(resource));
            // When root is given but attachToRoot is false, Android uses root for the layout
            // parameters; this stub ignores root then.
            if (!attachToRoot || root == null)
                return view;
            root.Adicionar(view);
            return root;
        }

        View Criar(XElement e)
        {
            string nome = e.Name.LocalName;
            string id = (string)e.Attribute(android + "id");
            int valorId = id == null ? 0 : Recursos.Valor("id", id.Substring(id.IndexOf('/') + 1));
            View view;
            if (nome == "fragment")
            {
                var fragmento = (Fragment)Activator.CreateInstance(Tipo((string)e.Attribute(android + "name")));
                view = fragmentos.Anexar(fragmento, valorId, (string)e.Attribute(android + "tag"), true);
            }
            else
            {
                var tipo = Tipo(nome);
                // An element with no registered class becomes a FrameLayout if it has children,
                // else a plain View, where Android's inflater throws instead.
                view = tipo != null ? (View)Activator.CreateInstance(tipo, contexto) : e.HasElements ? new Android.Widget.FrameLayout(contexto) : new View(contexto);
                foreach (var filho in e.Elements())
                    ((ViewGroup)view).Adicionar(Criar(filho));
            }
            view.Elemento = nome.Substring(nome.LastIndexOf('.') + 1);
            view.Id = valorId;
            if (Enum.TryParse((string)e.Attribute(android + "visibility"), true, out ViewStates estado))
                view.Visibility = estado;
            if (view is Android.Widget.TextView texto)
            {
                texto.Text = Recursos.Resolver((string)e.Attribute(android + "text"));
                texto.dica = Recursos.Resolver((string)e.Attribute(android + "hint"));
            }
            if (view is Android.Widget.CompoundButton botao)
                botao.Checked = (string)e.Attribute(android + "checked") == "true";
            return view;
        }

        /// <summary>
        /// The class a layout element names: framework widgets by simple name, others by Java name.
        /// </summary>
        static Type Tipo(string nome)
        {
            if (registrados == null)
                registrados = typeof(View).Assembly.GetTypes()
                    .Select(t => new { t, r = (RegisterAttribute)Attribute.GetCustomAttribute(t, typeof(RegisterAttribute), false) })
                    .Where(x => x.r != null)
                    .ToDictionary(x => x.r.Name.Replace('/', '.'), x => x.t);
            foreach (var completo in nome.Contains('.') ? new[] { nome } : new[] { "android.widget." + nome, "android.view." + nome })
                if (registrados.TryGetValue(completo, out Type tipo))
                    return tipo;
            return null;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0
    }

    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// Always false in this stub; Android returns true when the keyboard was hidden.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}

namespace Android.Widget
{
    using Android.Views;

    [Register("android/widget/TextView")]
    public class TextView : View
    {
        string texto = "";
        internal string dica;

        public TextView(Context context) : base(context) { }

        public string Text
        {
            get => texto;
            set
            {
                Tocar();
                texto = value ?? "";
            }
        }

        public void SetTextColor(Color color) { }

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
    }

    [Register("android/widget/Button")]
    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    [Register("android/widget/EditText")]
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public abstract class CompoundButton : Button
    {
        bool marcado;

        protected CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get => marcado;
            set
            {
                Tocar();
                marcado = value;
            }
        }

        internal override void Clicar()
        {
            Checked = !Checked;
            base.Clicar();
        }
    }

    [Register("android/widget/CheckBox")]
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    [Register("android/widget/ProgressBar")]
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
    }

    [Register("android/widget/LinearLayout")]
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    [Register("android/widget/FrameLayout")]
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    [Register("android/widget/RelativeLayout")]
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        public View View { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            var layout = new LinearLayout(context);
            layout.Adicionar(new TextView(context) { Id = Android.Resource.Id.Message, Text = text });
            return new Toast { View = layout };
        }

        public void Show()
        {
            if (!Principal.NaThread)
                throw new Java.Lang.RuntimeException("Can't toast on a thread that has not called Looper.prepare()");
            // The text is recorded in the host's toast list instead of being shown, and the
            // duration is ignored.
            lock (Aparelho.Trava)
                Aparelho.Toasts.Add((View.FindViewById(Android.Resource.Id.Message) as TextView)?.Text);
        }
    }
}
