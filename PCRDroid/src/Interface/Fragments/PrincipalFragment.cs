/*
 * Shows the main screen for a registered volunteer: the registration data in a list, a
 * notification switch, and links to registration and the introduction pages. PresenterPrincipal is
 * created in OnViewCreated and kept in a static field that all instances share. The three-argument
 * constructor makes the screen ask, with a time limit, whether to answer an incoming call. Either
 * answer clears StubPushNotifications.estouEmPCRNotificacao and runs one of the two callbacks, and
 * only a yes asks the presenter to check the call.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using PCRCore.Presenters;
using PCRCore.Views;
using PCRDroid.Implementacoes.Storage;
using PCRDroid.Implementacoes.Task;
using PCRDroid.Interface.Fragments.Adapters;
using PCRDroid.Stubs;
using PCRDroid.Util;
using static Android.App.Fragment;

namespace PCRDroid.Interface.Fragments
{
    public class PrincipalFragment : Android.App.Fragment, IContractPrincipalView.IView
    {
        /// <summary>
        /// Set only by the one-argument constructor. When true, OnViewCreated shows the closing
        /// thank-you alert once and clears it.
        /// </summary>
        private bool pcrFoiEncerrada;
        public const string TAG = "PrincipalFragment";
        /// <summary>
        /// Static, so it holds the presenter of the most recently created view. A new fragment
        /// built with the parameterless constructor reloads data through it before its own view
        /// exists.
        /// </summary>
        public static IContractPrincipalView.IUserActionsListener userActions;
        Button btnRegistrar;
        RecyclerView rvInformacoesVoluntario;
        CheckBox chkAtivaNotificao;
        Button btnComoUsar;

        bool comDialogPrincipal; // PCR
        Action reescreveForegroundSim;
        Action reescreveForegroundNao;

        /*** PCR ***/
        public PrincipalFragment(bool pcrFoiEncerrada)
        {
            this.pcrFoiEncerrada = pcrFoiEncerrada;
            comDialogPrincipal = false;
        }
        /*** PCR ***/

        public PrincipalFragment()
        {
            comDialogPrincipal = false;
            // Skipped when no view has created a presenter yet.
            if (userActions != null)
                userActions.CarregarDadosVoluntario();
        }

        /*** PCR ***/
        public PrincipalFragment(bool comDialogPrincipal, Action reescreveForegroundSim, Action reescreveForegroundNao)
        {
            // Only this constructor can set the question flag, and only the one-argument
            // constructor sets pcrFoiEncerrada, so the question and the thank-you alert never
            // appear together. Either callback may be null; both are invoked with ?.
            this.comDialogPrincipal = comDialogPrincipal;
            this.reescreveForegroundSim = reescreveForegroundSim;
            this.reescreveForegroundNao = reescreveForegroundNao;
        }
        /*** PCR ***/
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_principal, container, false);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public void OnCredencialException(string msg)
        {
            Dialogs.AlertaSimples(Activity, msg, nameof(OnCredencialException));
        }

        public void OnCancel()
        {
        }

        public void OnError(string msg)
        {
            OnServidorException(string.Empty);
        }

        public void OnPermissaoException(string msg)
        {
        }

        public void OnValidationException(string msg)
        {
            Dialogs.AlertaSimples(Activity, msg, nameof(OnValidationException));
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            btnRegistrar = view.FindViewById<Button>(Resource.Id.btnRegistrar);
            btnRegistrar.Click += BtnRegistrar_Click;

            // RECYLCER VIEW
            rvInformacoesVoluntario = view.FindViewById<RecyclerView>(Resource.Id.rvInformacoesVoluntario);
            rvInformacoesVoluntario.SetLayoutManager(new LinearLayoutManager(Activity));

            // CHEKCBOX
            chkAtivaNotificao = view.FindViewById<CheckBox>(Resource.Id.chkAtivaNotificao);
            chkAtivaNotificao.Click += ChkAtivaNotificao_Click;

            //BOTÃO COMO USAR
            btnComoUsar = view.FindViewById<Button>(Resource.Id.btnComoUsar);
            btnComoUsar.Click += BtnComoUsar_Click;

            StorageProviderImpl storeProvider = new StorageProviderImpl();
            // Recreated on every view creation, replacing any presenter bound to an earlier
            // instance. The checkbox is then filled from it.
            userActions = new PresenterPrincipal(this, new EquipamentoIdImpl(), storeProvider, new UiThread(Activity));
            chkAtivaNotificao.Checked = userActions.GetAtivaDesativaNotificacao();

            if (comDialogPrincipal)
            {
                // Not awaited, so OnViewCreated continues while the dialog is open. Clearing the
                // flag stops a recreated view from asking again.
                PerguntaAtenderPCR();
                comDialogPrincipal = false;
            }

            // PCR
            if (pcrFoiEncerrada)
            {
                Log.Info(PCRDroid.Util.Application.PCR, "Chamaria a dialog de 'Obrigado por sua colaboração no PrincipalFragment'");
                Dialogs.AlertaSimples(Activity, "PCR Encerrada", "Obrigado pela sua colaboração", Activity.GetString(Resource.String.ok),
                    null, nameof(OnViewCreated));
                pcrFoiEncerrada = false;
            }

        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }

        void BtnComoUsar_Click(object sender, EventArgs e)
        {
            Util.Fragments.EmpilharFragment(Activity, Resource.Id.conteudoPrincipal, new Abertura1Fragment(), Resource.String.Abertura1Fragment, Abertura1Fragment.TAG);
        }

        // PCR
        public async Task PerguntaAtenderPCR()
        {
            bool sim;
            // The expiry time is read from the current notification data when the question opens.
            // The dialog's result alone chooses AbrirMapa or FecharMapa.
            bool result = await Dialogs.AlertaSimNaoComTempoExpiracao(Activity, "PCR", GetString(Resource.String.msg_notificacao_titulo),
                                        "Sim", "Não", StubPushNotifications.DadosNotificacao().TempoExpiraPCR, nameof(PerguntaAtenderPCR));
            sim = result;
            if (sim)
            {
                AbrirMapa();
            }
            else
            {
                FecharMapa();
            }
        }

        /// <summary>
        /// Fecha o mapa do atendimento
        /// </summary>
        private void FecharMapa()
        {
            StubPushNotifications.estouEmPCRNotificacao = false;

            reescreveForegroundNao?.Invoke();
        }

        /// <summary>
        /// Abre a tela de mapa do atendimento do PCR
        /// </summary>
        private void AbrirMapa()
        {
            StubPushNotifications.estouEmPCRNotificacao = false;
            // Asks the presenter to check the call that came from the notification before running
            // the Sim callback.
            userActions.VerficaPCRVindoNotificacao();
            reescreveForegroundSim?.Invoke();
        }

        public void NavegarParaTelaAtendimento()
        {
            // Unlike the other buttons, this goes through ResolveChamadaFragment and also passes
            // the caller's name.
            Util.Fragments.ResolveChamadaFragment(Activity, Resource.Id.conteudoPrincipal, new DadosAtendimentoFragment(),
                Resource.String.DadosAtendimentoFragment, DadosAtendimentoFragment.TAG, nameof(NavegarParaTelaAtendimento));
        }

        void ChkAtivaNotificao_Click(object sender, EventArgs e)
        {
            userActions.AtivaDesativaNotificacao();
        }

        public async Task<bool> PerguntarDesejaDesabilitarNotificacoes()
        {
            bool result = await Dialogs.AlertaSimNao(Activity, "Atenção", "Você não receberá mais avisos de PCRs. Deseja desativar as notificações mesmo assim?", "Sim", "Não", nameof(PerguntarDesejaDesabilitarNotificacoes));
            return result;
        }

        void BtnRegistrar_Click(object sender, EventArgs e)
        {
            Util.Fragments.EmpilharFragment(Activity, Resource.Id.conteudoPrincipal, new RegistrarAcessoFragment(), Resource.String.RegistrarAcessoFragment, RegistrarAcessoFragment.TAG);
        }

        public void OnPCRException(string msg)
        {
        }

        public void OnServidorException(string msg)
        {
            var mainActivity = Activity as IContractMain.IView;
            mainActivity.OnServidorException("");
        }

        public void SetInfomarcaoVoluntario(System.Collections.Generic.List<PCRCore.DTO.VoluntarioDTO> informacoesDispositivos)
        {
            AdapterPrincipal adapter = new AdapterPrincipal(informacoesDispositivos);
            rvInformacoesVoluntario.SetAdapter(adapter);
        }

        /// <summary>
        /// Setting Checked from code does not raise Click, so this syncs the box without notifying
        /// the presenter again.
        /// </summary>
        public void SetNotificacaoAtiva(bool status)
        {
            chkAtivaNotificao.Checked = status;
        }
    }
}
