/*
 * Screen where the user types an access key to register the device. It builds a PresenterRegistrar
 * with a device-id provider and a UI-thread runner, and forwards the key when the button is
 * clicked. It also implements the view contract the presenter calls back. Disable and enable
 * switch a loader over the register button, success shows a message and swaps in
 * PrincipalFragment, and errors show alerts.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using PCRCore.Interfaces;
using PCRCore.Views;
using PCRCore.Presenters;
using PCRDroid.Enumeradores;
using PCRDroid.Implementacoes.Storage;
using PCRDroid.Implementacoes.Task;
using PCRDroid.Util;
using System;
using Fragment = Android.App.Fragment;
using Xamarin.Essentials;

namespace PCRDroid.Interface.Fragments
{
    public class RegistrarAcessoFragment : Fragment, IContractRegistrarView.IView
    {

        public const string TAG = "RegistrarAcessoFragment";
        EditText etChave;
        Button btnRegistrar;
        Button btnRegistrarLoader;
        ProgressBar pbLoader;
        PresenterRegistrar presenterRegistrar;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Use this to return your custom view for this Fragment
            View view = inflater.Inflate(Resource.Layout.RegistrarAcesso, container, false);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            IEquipamentoId equipamentoId = new EquipamentoIdImpl();
            IRunUiThread uiThread = new UiThread(Activity);
            // The presenter gets this fragment as its view, so its callbacks land in the methods
            // below.
            presenterRegistrar = new PresenterRegistrar(this,
                                                   equipamentoId,
                                                   uiThread);
            etChave = view.FindViewById<EditText>(Resource.Id.etChave);
            btnRegistrar = view.FindViewById<Button>(Resource.Id.btnRegistrar);
            btnRegistrarLoader = view.FindViewById<Button>(Resource.Id.btnRegistrarLoader);
            btnRegistrarLoader.Visibility = ViewStates.Gone;
            pbLoader = view.FindViewById<ProgressBar>(Resource.Id.pbLoader);
            pbLoader.Visibility = ViewStates.Gone;
            btnRegistrar.Click += BtnRegistrar_Click;


        }


        public void HabilitaRegistra()
        {
            pbLoader.Visibility = ViewStates.Gone;
            btnRegistrarLoader.Visibility = ViewStates.Gone;
            // Re-adds the handler that DesabilitaRegistra removed, so these two must alternate;
            // each extra call adds another subscription and one tap then registers more than once.
            btnRegistrar.Click += BtnRegistrar_Click;
            btnRegistrar.Text = GetString(Resource.String.registrar);
        }

        public void DesabilitaRegistra()
        {
            pbLoader.Visibility = ViewStates.Visible;
            btnRegistrarLoader.Visibility = ViewStates.Visible;
            // Removing the handler keeps further taps from starting another registration while one
            // is in progress.
            btnRegistrar.Click -= BtnRegistrar_Click;
            btnRegistrar.Text = string.Empty;
        }

        void BtnRegistrar_Click(object sender, EventArgs e)
        {

            presenterRegistrar.RegistrarDispositivo(etChave.Text);

        }

        public void NavegarParaTelaPrincipal()
        {
            Teclado.EsconderTeclado(Activity);
            Dialogs.AlertaSimples(Activity, "Registro efetuado com sucesso!", nameof(NavegarParaTelaPrincipal));
            // The main frame is replaced with PrincipalFragment under its tag, and the
            // ForegroundUp broadcast is sent after that.
            Util.Fragments.ResolveChamadaFragment(Activity, Resource.Id.frame_layout_principal, new PrincipalFragment(), Resource.String.botao_principal, PrincipalFragment.TAG, nameof(NavegarParaTelaPrincipal));
            PCRDroid.Util.Ferramentas.EnviaBroadcast((int)EnumBroadcasts.ForegroundUp);
        }

        public void MostrarErroCadastro(string mensagem)
        {
            // A null or blank message falls back to a generic invalid-code text.
            if (string.IsNullOrWhiteSpace(mensagem))
            {
                mensagem = "Código inválido.";
            }
            Dialogs.AlertaSimples(Activity, mensagem, "MostrarErroCadastro");
        }

        public void OnCredencialException(string msg)
        {
        }

        public void OnValidationException(string msg)
        {
            Dialogs.AlertaSimples(Activity, msg, nameof(OnValidationException));
        }

        public void OnPCRException(string msg)
        {
        }

        public void OnServidorException(string msg)
        {
            // Without internet access the error is passed to the hosting activity, which must
            // implement IContractMain.IView. With access, the message is shown as a registration
            // error.
            NetworkAccess accessType = Connectivity.NetworkAccess;

            if (accessType != NetworkAccess.Internet)
            {
                (Activity as IContractMain.IView).OnServidorException(string.Empty);
            }
            else
            {
                MostrarErroCadastro(msg);
            }

        }

        public void OnError(string msg)
        {
            // Goes through the server-error path with an empty message, so when online it ends in
            // MostrarErroCadastro showing the default invalid-code text.
            OnServidorException(String.Empty);
        }


        public void OnCancel()
        {
            Mensagem.Aviso("Operação cancelada!");
        }
    }
}
