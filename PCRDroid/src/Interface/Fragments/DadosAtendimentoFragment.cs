/*
 * Displays an accepted emergency call: the patient's details, a map marker at the address, and
 * buttons to call the dispatch centre, report on the way or on scene, or withdraw. Button presses
 * go to PresenterAtendimento, which is created in OnStart and answers through this class's view
 * methods. The map arrives asynchronously in OnMapReady, which raises OnLoadMapEvent so listeners
 * know when PosicionarMapa can use it. StartForeground turns the call's situation into an intent
 * action for PCRService.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using PCRCore.Enumeradores;
using PCRCore.Interfaces;
using PCRCore.Presenters;
using PCRCore.Views;
using PCRDroid.Enumeradores;
using PCRDroid.Implementacoes.Storage;
using PCRDroid.Implementacoes.Task;
using PCRDroid.Util;
using static PCRCore.Enumeradores.EnumSituacaoPCR;
using Application = Android.App.Application;

namespace PCRDroid.Interface.Fragments
{
    public class DadosAtendimentoFragment : Android.App.Fragment,
        IContractAtendimentoView.IAtendimentoView,
        IOnMapReadyCallback
    {
        public const string TAG = "DadosAtendimentoFragment";
        Button btnLigarCentral;
        Button btnNoLocalACaminho;
        Button btnDesistir;
        /// <summary>
        /// Raised once the map is configured. PosicionarMapa should only be called after it,
        /// because mapa stays null until OnMapReady assigns it.
        /// </summary>
        public event EventHandler OnLoadMapEvent;
        TextView tvHoraInicio;
        TextView tvNomePaciente;
        TextView tvInformacoesPaciente;
        TextView tvSolicitante;
        TextView tvEndereco;
        GoogleMap mapa;
        /// <summary>
        /// Request code for the call-phone permission, matched in OnRequestPermissionsResult;
        /// answers with any other code go to the base class.
        /// </summary>
        const int codigoAutorizacaoLigacao = 8000;
        IContractAtendimentoView.IAtendimentoActionListener presenterAtendimento;
        public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Use this to return your custom view for this Fragment
            var view = inflater.Inflate(Resource.Layout.fragment_pcr_dados_paciente, container, false);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // INICIALIZAÇÃO DOS BOTÕES
            btnLigarCentral = view.FindViewById<Button>(Resource.Id.btnLigarCentral);
            btnNoLocalACaminho = view.FindViewById<Button>(Resource.Id.btnNoLocalACaminho);
            btnDesistir = view.FindViewById<Button>(Resource.Id.btnDesistir);

            btnNoLocalACaminho.Click += BtnNoLocalACaminho_Click;
            btnDesistir.Click += BtnDesistir_Click;
            btnLigarCentral.Click += BtnLigarCentral_Click;

            // INICIALIZAÇÃO DAS TEXT VIEW
            tvHoraInicio = view.FindViewById<TextView>(Resource.Id.tvHoraInicio);
            tvNomePaciente = view.FindViewById<TextView>(Resource.Id.tvNomePaciente);
            tvInformacoesPaciente = view.FindViewById<TextView>(Resource.Id.tvInformacoesPaciente);
            tvSolicitante = view.FindViewById<TextView>(Resource.Id.tvSolicitante);
            tvEndereco = view.FindViewById<TextView>(Resource.Id.tvEndereco);

            // INICIALIZAÇÃO DO MAPA
            var mapFragment = ChildFragmentManager.FindFragmentById(Resource.Id.map) as MapFragment;
            // GetMapAsync returns at once and delivers the map later through OnMapReady.
            mapFragment.GetMapAsync(this);

            if (Dialogs.dialogSimNao != null)
            {
                Dialogs.dialogSimNao.Dismiss();
            }
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            IEquipamentoId equipamentoId = new EquipamentoIdImpl();
            StorageProviderImpl storeProvider = new StorageProviderImpl();
            IRunUiThread uiThread = new UiThread(Activity);
            // Rebuilt on every OnStart, for example when returning from the dialler. Each time a
            // new PresenterAtendimento is created with a UiThread bound to the current Activity.
            presenterAtendimento = new PresenterAtendimento(this, uiThread, equipamentoId, storeProvider);
        }

        public void StartForeground(EnumSituacaoPCR situacaoPCR)
        {
            Intent startIntent = new Intent(Application.Context, typeof(PCRService));

            // SIM, A_CAMINHO, NO_LOCAL and FINALIZADO each get their own action, and every other
            // value falls back to the start-service action, so the service always receives one of
            // five known actions.
            switch (situacaoPCR)
            {
                case EmAtendimento:
                    startIntent.SetAction(ConstantsAndroid.ACTION_SIM_TIMER);
                    break;
                case ACaminho:
                    startIntent.SetAction(ConstantsAndroid.ACTION_A_CAMINHO);
                    break;
                case EstouNoLocal:
                    startIntent.SetAction(ConstantsAndroid.ACTION_ESTOU_NO_LOCAL);
                    break;
                case Encerrado:
                    startIntent.SetAction(ConstantsAndroid.ACTION_FINALIZADO);
                    break;
                default:
                    startIntent.SetAction(ConstantsAndroid.ACTION_START_SERVICE);
                    break;
            }

            // From API 26 a service started this way must go through StartForegroundService, which
            // obliges the service to enter the foreground soon after. Older versions use plain
            // StartService.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                Application.Context.StartForegroundService(startIntent);
            else
                Application.Context.StartService(startIntent);
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Hands back the Sim/Não answer from Dialogs.AlertaSimNao, so the presenter that supplied
        /// the question can decide whether to withdraw.
        /// </summary>
        public async Task<bool> DesistirAtendimento(string pergunta)
        {
            bool result = await Dialogs.AlertaSimNao(Activity, "Atenção", pergunta, "Sim", "Não", nameof(DesistirAtendimento));
            return result;
        }

        /// <summary>
        /// With the credential flag false, this always ends on the main screen after the thank-you
        /// alert, provided the Activity is alive.
        /// </summary>
        public void IrParaTelaFinalAtendimentoPCR() => NavegarParaTelaInicial(Activity, "Obrigado por sua colaboração", false);

        public void MostrarDadosPCR(DateTime dataHoraInicio, string nomePaciente, string idade, string sexo, string solicitante,
            string endereco, string telefoneCentral)
        {
            // HH gives a 24-hour time: a start at 14:05 shows "Início: 14:05". Age and sex are
            // joined, so "34 anos" and "Feminino" become "34 anos, Feminino".
            tvHoraInicio.Text = "Início: " + dataHoraInicio.ToString("HH:mm");
            tvNomePaciente.Text = nomePaciente;
            tvInformacoesPaciente.Text = idade + ", " + sexo;
            tvSolicitante.Text = "Solicitado por " + solicitante;
            tvEndereco.Text = endereco;
        }

        private void EfetuarLigacao()
        {
            // ActionCall dials immediately without user confirmation, which is why the CallPhone
            // permission is checked before this runs. The number comes from the presenter.
            var callIntent = new Intent(Intent.ActionCall);
            var telefoneCentral = presenterAtendimento.ObterNumeroCentral();
            callIntent.SetData(Android.Net.Uri.Parse("tel:" + telefoneCentral));
            Activity.StartActivity(callIntent);
        }

        private void BtnLigarCentral_Click(object sender, EventArgs e)
        {
            // Runtime permissions exist only from Android 6.0 (M). Earlier versions grant the
            // permission at install, so the call goes straight ahead.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                string permissaoLiga = Android.Manifest.Permission.CallPhone;

                if (ContextCompat.CheckSelfPermission(Activity, permissaoLiga) == Permission.Granted)
                {
                    EfetuarLigacao();
                }
                else
                {
                    RequestPermissions(new string[] { permissaoLiga }, codigoAutorizacaoLigacao);
                }
            }
            else
            {
                EfetuarLigacao();
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // The call is placed only when the first result is Granted. A denied or cancelled
            // request, which can leave grantResults empty, reaches the base class and nothing is
            // dialled.
            if (requestCode == codigoAutorizacaoLigacao && grantResults.Length > 0 && grantResults[0] == Permission.Granted)
            {
                EfetuarLigacao();
            }
            else
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        private void BtnNoLocalACaminho_Click(object sender, EventArgs e)
        {
            // One button serves both steps: MostrarTelaDeslocamento relabels it "Estou no local"
            // after the first step, and MostrarTelaEstouNoLocal hides it after the second.
            presenterAtendimento.InformarSitucaoACaminhoNoLocal();
        }

        private void BtnDesistir_Click(object sender, EventArgs e)
        {
            presenterAtendimento.DesistirPCR();
        }

        public void MostrarTelaDeslocamento()
        {
            btnLigarCentral.Visibility = ViewStates.Visible;
            btnNoLocalACaminho.Text = "Estou no local";
            btnNoLocalACaminho.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.estouNoLocal, 0, 0, 0);
            btnNoLocalACaminho.SetBackgroundResource(Resource.Color.colorPrimary);
        }

        /// <summary>
        /// In this final state only the call button remains, so status changes and withdrawal are
        /// no longer offered from this screen.
        /// </summary>
        public void MostrarTelaEstouNoLocal()
        {
            btnLigarCentral.Visibility = ViewStates.Visible;
            btnNoLocalACaminho.Visibility = ViewStates.Gone;
            btnDesistir.Visibility = ViewStates.Gone;
        }

        public void OnCancel()
        {
        }

        public void OnCredencialException(string msg)
        {
            // Passing true lets NavegarParaTelaInicial send the volunteer back to registration
            // instead of the main screen.
            NavegarParaTelaInicial(Activity, msg, true);
        }

        public void OnError(string msg)
        {
            OnServidorException("");
        }

        public void OnPermissaoException(string msg)
        {
            NavegarParaTelaInicial(Activity, msg);
        }

        public void OnValidationException(string msg)
        {
            NavegarParaTelaInicial(Activity, msg);
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            mapa = googleMap;
            mapa.UiSettings.ZoomControlsEnabled = true;
            mapa.UiSettings.TiltGesturesEnabled = true;
            mapa.UiSettings.MapToolbarEnabled = false;
            mapa.MapType = GoogleMap.MapTypeNormal;

            if (OnLoadMapEvent != null)
                OnLoadMapEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Moves the camera without animation to street-level zoom 18 and adds a marker. Each call
        /// adds a marker and leaves earlier ones in place.
        /// </summary>
        public void PosicionarMapa(double latitude, double longitude)
        {
            LatLng latLngPosicao = new LatLng(latitude, longitude);
            CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngZoom(latLngPosicao, 18);
            mapa.MoveCamera(cameraUpdate);
            MarkerOptions opt = new MarkerOptions();
            opt.SetPosition(latLngPosicao);
            mapa.AddMarker(opt);
        }

        public void OnPCRException(string msg)
        {
            // Does not depend on the Activity: when it is null or destroyed, an extra log line is
            // written, and the broadcast is sent in every case.
            if (Activity == null || Activity.IsDestroyed)
            {
                Log.Info(PCRDroid.Util.Application.PCR, "Entrou em PCR Exception e Activity estava destruida ou nula");
            }
            Log.Info(PCRDroid.Util.Application.PCR, "Entrou em PCR Exception ");
            Ferramentas.EnviaBroadcast((int)EnumBroadcasts.PCRException);
        }

        public void OnServidorException(string msg)
        {
            // Forwards the error only when the hosting activity implements IContractMain.IView.
            // Otherwise, for example once the fragment is detached, nothing happens.
            var mainActivity = Activity as IContractMain.IView;
            if (mainActivity != null)
            {
                mainActivity.OnServidorException("");
            }
        }

        /// <summary>
        /// Does nothing when the Activity is null or destroyed. Otherwise the navigation call
        /// follows right after the alert is requested. A credential error leads back to
        /// registration unless the presenter reports the volunteer registered in another domain;
        /// every other case goes to the main screen.
        /// </summary>
        private void NavegarParaTelaInicial(Activity activity, string mensagem, bool ocorreuUmaCredencialException = false)
        {
            if (Activity != null && !Activity.IsDestroyed)
            {
                Dialogs.AlertaSimples(activity, "Atenção", mensagem, GetString(Resource.String.ok),
                    null, nameof(NavegarParaTelaInicial));

                if (ocorreuUmaCredencialException && !presenterAtendimento.VoluntarioCadastradoEmOutroDominio())
                {
                    Navegacao.VoltarParaTelaRegistrar(Activity);
                }
                else
                {
                    Navegacao.VoltarParaTelaPrincipal(Activity);
                }
            }
        }
    }
}
