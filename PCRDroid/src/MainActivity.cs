/*
 * Hosts the app's main screen. It builds the main presenter, registers a local broadcast receiver,
 * starts the foreground PCRService and picks the first fragment from the walkthrough flag, the
 * notification flags and the stored device state. GPS warnings arrive through the
 * GPSServico.SituacaoGPS event, which is subscribed in OnCreate and OnResume and removed in
 * OnPause and OnDestroy, and through the permission check in OnResume. SnackBarException is the
 * common path for warnings: it pins a bar to the bottom of the fragment frame and shows or hides
 * its GPS, internet or server row. The presenter calls back through the IView methods.
 */
namespace PCRDroid
{
    using System;
    using System.Threading.Tasks;
    using Android;
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Support.V4.Content;
    using Android.Support.V7.App;
    using Android.Util;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using PCRCore;
    using PCRCore.Interfaces;
    using PCRCore.Presenters;
    using PCRCore.Util;
    using PCRDroid.Util;
    using Firebase.Iid;
    using Firebase.Messaging;
    using PCRDroid.Implementacoes.GPS;
    using PCRDroid.Implementacoes.MediaPlayers;
    using PCRDroid.Interface.Fragments;
    using PCRDroid.Stubs;
    using PCRDroid.Implementacoes.Task;
    using PCRDroid.Implementacoes.Storage;
    using PCRDroid.Services;
    using static PCRDroid.Services.GPSServico;
    using PCRDroid.Enumeradores;
    using Xamarin.Essentials;

    [Activity(Theme = "@style/AppTheme",
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : AppCompatActivity, PCRCore.Views.IContractMain.IView
    {
        public static bool IsActive = true;
        private static readonly string TAG = typeof(MainActivity).FullName;

        private Intent startServiceIntent;
        private Intent stopServiceIntent;
        private MainActivityReceiver receiver;
        private Bundle saveBundle;
        /// <summary>
        /// Records whether the foreground service was requested. It is restored from the saved
        /// bundle or from the launching intent's SERVICE_STARTED_KEY extra and written back in
        /// OnSaveInstanceState.
        /// </summary>
        private bool isStarted;
        /// <summary>
        /// Set by a back press on the attendance screen and cleared 2000 ms later by a posted
        /// handler, so only a second press inside that window closes the app.
        /// </summary>
        private bool segundoClickVoltar;
        private PCRCore.Views.IContractMain.IUserActionsListener presenterMain;
        #region BROADCAST RECEIVER

        /// <summary>
        /// Registered in InicializaReceiver for the Ferramentas.Atualizacao action only. It
        /// dispatches on the integer "tipo" extra; an intent without that extra maps to Indefinido,
        /// which matches no case and is ignored.
        /// </summary>
        private class MainActivityReceiver : BroadcastReceiver
        {
            private MainActivity mainActivity;

            /// <summary>
            /// The context is cast, so this receiver must be built with a MainActivity; any other
            /// Activity throws InvalidCastException here.
            /// </summary>
            public MainActivityReceiver(Activity context)
            {
                mainActivity = (MainActivity)context;
            }

            /// <summary>
            /// Captura as mensagens enviadas pelos broadcasts
            /// </summary>
            /// <param name="context"></param>
            /// <param name="intent"></param>
            public override void OnReceive(Android.Content.Context context, Intent intent)
            {
                switch ((EnumBroadcasts)intent.GetIntExtra("tipo", (int)EnumBroadcasts.Indefinido))
                {
                    case EnumBroadcasts.ForegroundUp:
                        // Requests the service again, passing the bundle that OnCreate kept in
                        // saveBundle.
                        mainActivity.StartForeground(mainActivity.saveBundle);
                        break;

                    case EnumBroadcasts.ReiniciaFluxo:
                        if (mainActivity != null)
                        {
                            Util.Fragments.ResolveChamadaFragment(mainActivity, Resource.Id.fragmentPrincipal, new RegistrarFragment(), Resource.String.tagFragmentRegistrar, RegistrarFragment.TAG, "OnReceive");
                        }

                        break;

                    case EnumBroadcasts.PCRException:
                        // Navigates only when the app is not minimized. It uses EmpilharFragment
                        // with a PrincipalFragment built with true, unlike the
                        // ResolveChamadaFragment calls elsewhere.
                        if (!Ferramentas.AppIsMinimized(context))
                        {
                            Log.Info(PCRDroid.Util.Application.PCR, "Broadcast MainActivity após finalizar PCR");
                            Util.Fragments.EmpilharFragment(mainActivity, Resource.Id.fragmentPrincipal, new PrincipalFragment(true), Resource.String.tagFragmentPrincipal, PrincipalFragment.TAG, null);
                        }

                        break;
                }
            }
        }

        #endregion

        #region LIFECYCLE

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MainActivity);

            // Recorded before any early return below, so it is set on every path through OnCreate.
            Util.Navegacao.InstanciaAtualActivity = this;
            // True when the activity was started with the notification's ACTION_SIM_TIMER extra.
            // It is read here but only acted on after the walkthrough check.
            bool aceitouPelaNotificacao = Intent.GetBooleanExtra(ConstantsAndroid.ACTION_SIM_TIMER, false);
            // Kept so the receiver's ForegroundUp case can call StartForeground with the same
            // bundle.
            saveBundle = savedInstanceState;

            StubUtilidades.SetCultureInfo();

            MediaPlayers.DesligaAlarmeAtendePCR();

            Util.Fragments.EsvaziaPilhaDeFragments(this);

            IRunUiThread runUi = new UiThread(this);
            presenterMain = new PCRCore.Presenters.PresenterMain(this, runUi, new Implementacoes.Storage.StorageProviderImpl(), new Implementacoes.Storage.EquipamentoIdImpl(), new NetworkConnectionImpl(), false);

            // Registered before the walkthrough return, so broadcasts are handled even while the
            // walkthrough is shown.
            InicializaReceiver();
            StubPushNotifications.ServicoDisponivel(this);

            StubUtilidades.SalvaInstanceID(FirebaseInstanceId.Instance.Id);
            PCRCore.Facades.FacadeStorageProvider.Carrega(new StorageProviderImpl());

            //Verifica se mostrou walkthrue e se mostrou, o segue
            if (!presenterMain.VerificarMostrouWalktrue())
            {

                // Walkthrough not yet seen: show its first screen and stop. GPS loading, the
                // SituacaoGPS subscription, the service start and CarregaLayoutExcecoes are all
                // skipped on this path.
                Util.Fragments.EmpilharFragment(this, Resource.Id.fragmentPrincipal, new Abertura1Fragment(), Resource.String.tagFragmentPrincipal, Abertura1Fragment.TAG, null);
                return;
            }

            StubGPS.Carrega(this);
            GPSServico.SituacaoGPS += GPSServico_SituacaoGPS;

            if (aceitouPelaNotificacao)
            {
                StubPushNotifications.origemActionSimAceitaPCR = false;
                // Clears the accept-action origin flag and lets the presenter resolve the call.
                // Execution then continues to the check below, which runs only while
                // estouEmPCRNotificacao is false.
                presenterMain.VerificaPCRVindoNotificacao();
            }
            else
            {
                if (StubPushNotifications.estouEmPCRNotificacao)
                {
                    // A call was already flagged by the push handler: show the main fragment and
                    // clear the flag before the async check. The return skips the service start
                    // and the exception layout.
                    Util.Fragments.ResolveChamadaFragment(this, Resource.Id.fragmentPrincipal, new PrincipalFragment(), Resource.String.tagFragmentPrincipal, PrincipalFragment.TAG, "OnCreate");
                    StubPushNotifications.estouEmPCRNotificacao = false;
                    presenterMain.VerificaPCRVindoNotificaoAsync();

                    return;
                }
            }

            // Coming from the else branch this is always false, because a true flag returned
            // there. After the accept path it depends on the flag's current value.
            if (!StubPushNotifications.estouEmPCRNotificacao)
            {

                // If the device has stored registration, start the service, check the servers and
                // open either the attendance screen or the main one. Otherwise open registration.
                if (presenterMain.ConsultaStatusStorageDispositivo())
                {
                    StartForeground(savedInstanceState);

                    // Runs on a thread-pool thread, so the web-service status query does not hold
                    // up the rest of OnCreate.
                    Task.Factory.StartNew(() => ExecuteConferenciaServidores());
                    StubStorageProvider.Carrega();
                    StubPushNotifications.ServicoDisponivel(this);

                    if (presenterMain.ExistePCREmAtendimento())
                    {
                        NavegarParaTelaAtendimento();
                    }
                    else
                    {
                        Util.Fragments.ResolveChamadaFragment(this, Resource.Id.fragmentPrincipal, new PrincipalFragment(), Resource.String.tagFragmentPrincipal, PrincipalFragment.TAG, "OnCreate");
                    }
                }
                else
                {
                    Util.Fragments.ResolveChamadaFragment(this, Resource.Id.fragmentPrincipal, new RegistrarFragment(), Resource.String.tagFragmentRegistrar, RegistrarFragment.TAG, "OnCreate");
                }
                // The layout is loaded only after the fragment is chosen. The listener below then
                // calls SnackBarGlobal on every global layout pass of the frame, which re-pins the
                // bar to the frame's current size.
                CarregaLayoutExcecoes();
                frame.ViewTreeObserver.AddOnGlobalLayoutListener(new GlobalLayoutFrame(() => SnackBarGlobal()));

            }
        }



        /// <summary>
        /// Default matches no case in SnackBarException. This call therefore only recomputes the
        /// bar's size and position, and hides the bar when no row is visible.
        /// </summary>
        private void SnackBarGlobal()
        {
            RunOnUiThread(() => SnackBarException(EnumSnackBar.Default, false, string.Empty));
        }

        /// <summary>
        /// Looks up the warning bar's views and starts with every row and the bar hidden.
        /// SnackBarException also calls this lazily while relException is still null, as on the
        /// OnCreate paths that returned early.
        /// </summary>
        private void CarregaLayoutExcecoes()
        {

            frame = FindViewById<FrameLayout>(Resource.Id.fragmentPrincipal);
            relException = FindViewById<RelativeLayout>(Resource.Id.rlExceptions);

            btnOk_Servidor = FindViewById<Button>(Resource.Id.btnOk_Servidor);
            txtServidor = FindViewById<TextView>(Resource.Id.txtServidor);
            llServidor = FindViewById<LinearLayout>(Resource.Id.llServidor);

            btnOk_GPS = FindViewById<Button>(Resource.Id.btnOk_GPS);
            txtGPS = FindViewById<TextView>(Resource.Id.txtGPS);
            llGPS = FindViewById<LinearLayout>(Resource.Id.llGPS);

            btnOk_Internet = FindViewById<Button>(Resource.Id.btnOk_Internet);
            txtInternet = FindViewById<TextView>(Resource.Id.txtInternet);
            llInternet = FindViewById<LinearLayout>(Resource.Id.llInternet);

            //Oculta layouts de aviso
            relException.Visibility = Android.Views.ViewStates.Invisible;
            llServidor.Visibility = Android.Views.ViewStates.Invisible;
            llGPS.Visibility = Android.Views.ViewStates.Invisible;
            llInternet.Visibility = Android.Views.ViewStates.Invisible;

            //Click nos botões de ok para ocultar linearLayout
            btnOk_Servidor.Click += (s, e) =>
            {
                llServidor.Visibility = Android.Views.ViewStates.Invisible;
            };


            btnOk_GPS.Click += delegate
            {
                llGPS.Visibility = Android.Views.ViewStates.Invisible;
            };

            btnOk_Internet.Click += delegate
            {
                llInternet.Visibility = Android.Views.ViewStates.Invisible;
            };
        }

        public void NavegarParaTelaAtendimento()
        {
            // Clearing the flag keeps OnResume from asking the presenter about a notified call
            // again.
            StubPushNotifications.estouEmPCRNotificacao = false;
            Util.Fragments.ResolveChamadaFragment(this, Resource.Id.fragmentPrincipal, new DadosAtendimentoFragment(), Resource.String.tagFragmentAtendimento, DadosAtendimentoFragment.TAG, "NavegarParaTelaAtendimento");
        }

        // Add receiver to receive the message from service
        private void InicializaReceiver()
        {
            // The null check means repeated calls register only one receiver.
            // LocalBroadcastManager delivers only broadcasts sent inside this process.
            if (receiver == null)
            {
                receiver = new MainActivityReceiver(this);
                IntentFilter filter = new IntentFilter();
                filter.AddAction(Ferramentas.Atualizacao);
                filter.Priority = (int)IntentFilterPriority.HighPriority;
                LocalBroadcastManager.GetInstance(this).RegisterReceiver(receiver, filter);
            }
        }

        private void EncerraReceiver()
        {
            if (receiver != null)
            {
                // Unregistered before Dispose and then set to null, so a later InicializaReceiver
                // registers a fresh receiver.
                LocalBroadcastManager.GetInstance(this).UnregisterReceiver(receiver);
                receiver.Dispose();
                receiver = null;
            }
        }

        protected override void OnDestroy()
        {
            Log.Info(PCRDroid.Util.Application.PCR, "OnDestroy");
            // Unsubscribed before the GPS is unloaded, so the static event no longer holds this
            // activity.
            GPSServico.SituacaoGPS -= GPSServico_SituacaoGPS;
            StubGPS.Descarrega();
            EncerraReceiver();
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            var tagFragmentTopo = Util.Fragments.FragmentTopoTag(this);
            Log.Info(PCRDroid.Util.Application.PCR, "Fragmento do topo = " + tagFragmentTopo);
            // On the main fragment, back closes the activity. On the attendance screen it takes
            // two presses. With one or no fragment left it closes, and otherwise the base handler
            // pops the stack.
            if (tagFragmentTopo == PrincipalFragment.TAG)
            {
                Finish();
            }
            else
            {
                if (tagFragmentTopo == DadosAtendimentoFragment.TAG)
                {
                    Log.Info(PCRDroid.Util.Application.PCR, "Fragmento do topo = " + tagFragmentTopo);
                    if (segundoClickVoltar)
                        this.Finish();
                    else
                        Toast.MakeText(this, "Aperta em voltar novamente para fechar o aplicativo.", ToastLength.Short).Show();

                    // Set after the check, so the first press only shows the toast. Presses at 0 s
                    // and 1.5 s close the app; presses at 0 s and 2.5 s show the toast twice.
                    segundoClickVoltar = true;
                    new Handler().PostDelayed(() => { segundoClickVoltar = false; }, 2000);
                }
                else if (Util.Fragments.TamanhoPilhaFragment(this) <= 1)
                {
                    Finish();
                }
                else
                {
                    Log.Info(PCRDroid.Util.Application.PCR, "Fragmento do topo = " + tagFragmentTopo);
                    base.OnBackPressed();
                }
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            if (intent == null) return;
            var extras = intent.Extras;
            // Only the presence of the key is checked, not its value; an extra holding false still
            // marks the service as started.
            if (extras != null && extras.ContainsKey(ConstantsAndroid.SERVICE_STARTED_KEY))
            {
                isStarted = true;
            }
        }

        public async Task<bool> DesejaAtenderPCRDialogo(int tempoExpiraDialogo)
        {
            // Awaits the yes/no dialog, which expires after tempoExpiraDialogo, then silences the
            // alarm whatever the answer was.
            bool retorno = await global::PCRDroid.Util.Dialogs.AlertaSimNaoComTempoExpiracao(this, "Alerta Vida", GetString(Resource.String.dialog_deseja_atender_chamada), "Sim", "Não", tempoExpiraDialogo, "DesejaAtenderPCRDialogo");

            MediaPlayers.DesligaAlarmeAtendePCR();

            return retorno;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Persisted so that StartForeground can restore the flag from the bundle after the
            // activity is recreated.
            outState.PutBoolean(ConstantsAndroid.SERVICE_STARTED_KEY, isStarted);
            base.OnSaveInstanceState(outState);
        }

        public void StartForeground(Bundle savedInstanceState)
        {
            // The launching intent is checked first, then the saved bundle overrides it. The true
            // assigned after the start request overwrites both.
            OnNewIntent(Intent);

            if (savedInstanceState != null)
            {
                isStarted = savedInstanceState.GetBoolean(ConstantsAndroid.SERVICE_STARTED_KEY, false);
            }

            startServiceIntent = new Intent(this, typeof(PCRService));
            startServiceIntent.SetAction(ConstantsAndroid.ACTION_START_SERVICE);

            // start your service
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                StartForegroundService(startServiceIntent);
            }
            else
            {
                StartService(startServiceIntent);
            }

            isStarted = true;
        }

        /// <summary>
        /// Sends the same start request as StartForeground but leaves isStarted alone, then calls
        /// VerificarGPSEDispararEvento.
        /// </summary>
        public void RestartForeground()
        {
            startServiceIntent = new Intent(this, typeof(PCRService));
            startServiceIntent.SetAction(ConstantsAndroid.ACTION_START_SERVICE);

            // start your service
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                StartForegroundService(startServiceIntent);
            }
            else
            {
                StartService(startServiceIntent);
            }
            VerificarGPSEDispararEvento();
        }

        public void OnCredencialException(string msg)
        {
            Util.Dialogs.AlertaSimples(this, GetString(Resource.String.dialogValidacao), msg, GetString(Resource.String.Ok), null, "OnCredencialException");
            // After the message, the start screen depends on whether the device still has stored
            // registration.
            bool temStorageUsuario = presenterMain.ConsultaStatusStorageDispositivo();
            Util.Navegacao.ResolverTelaInicio(this, temStorageUsuario);
        }

        public void OnPermissaoException(string msg)
        {

        }

        public void OnValidationException(string msg)
        {

        }

        public void OnError(string msg)
        {
            // msg is discarded; OnServidorException picks its own text from the network state.
            OnServidorException("");
        }

        public void OnCancel()
        {

        }

        public void PosExecuteConferenciaServidores()
        {
            // Reloads volunteer data through PrincipalFragment's static userActions, but only when
            // the attendance screen is not on top.
            if (!Util.Fragments.FragmentEstaNoTopo(this, DadosAtendimentoFragment.TAG))
            {
                PrincipalFragment.userActions.CarregarDadosVoluntario();
            }
        }

        public void ExecuteConferenciaServidores()
        {
            presenterMain.ConsultaStatusWebServiceDispositivo();
        }

        public void OnPCRException(string msg)
        {
            try
            {
                // Shows fixed texts instead of msg, then returns to the main screen.
                Util.Dialogs.AlertaSimples(this, "PCR Encerrada", "Obrigado pela sua colaboração", GetString(Resource.String.Ok), null, "OnPCRException");
                Util.Navegacao.VoltarParaTelaPrincipal(this);
            }
            catch (Exception)
            {

            }
        }


        public void OnServidorException(string msg)
        {

            // Any access level short of full Internet (none, local or constrained) shows the
            // connection row. With Internet access, the server-error row is shown instead.
            NetworkAccess acessoRede = Connectivity.NetworkAccess;
            if (acessoRede != NetworkAccess.Internet)
                SnackBarException(EnumSnackBar.Internet, true, "Sem Conexão!");
            else
                SnackBarException(EnumSnackBar.ServidorException, true, "Ocorreu um erro.Tente novamente");
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnPause()
        {
            // GPS events stop and the GPS is disposed while the activity is paused; OnResume
            // reloads both.
            GPSServico.SituacaoGPS -= GPSServico_SituacaoGPS;

            StubGPS.Dispose(this);

            base.OnPause();
            presenterMain.DesinscreverEventoNotificacao();
        }

        protected override void OnResume()
        {


            base.OnResume();
            presenterMain.InscreverEventoNotificacao();

            StubGPS.Carrega(this);

            // OnCreate and OnResume both add this handler. Removing it first leaves one
            // subscription, so a single status change does not raise two identical snackbar
            // updates.
            GPSServico.SituacaoGPS -= GPSServico_SituacaoGPS;
            GPSServico.SituacaoGPS += GPSServico_SituacaoGPS;

            VerificaGPS();

            // Cancels every notification this app has posted.
            RemoverContadorIcone();
            if (StubPushNotifications.estouEmPCRNotificacao)
            {
                presenterMain.VerificaPCRVindoNotificaoAsync();
            }
        }

        private void VerificaGPS()
        {
            bool permission = true;
            // Both coarse and fine location must be granted and GPSServico must report the GPS
            // active. If any of the three fails the GPS row is shown; otherwise it is hidden.
            String[] Permissions = { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation };
            foreach (var item in Permissions)
            {
                // &= keeps false once any permission is denied, e.g. coarse granted and fine
                // denied gives false.
                permission &= (CheckSelfPermission(item) == Android.Content.PM.Permission.Granted);
            }
            if (!permission || !GPSServico.GPSEstaAtivo())
            {
                SnackBarException(EnumSnackBar.GPS, true, "Ative a permissão de uso GPS.");
            }
            else
            {
                SnackBarException(EnumSnackBar.GPS, false, "Ative a permissão de uso GPS.");
            }
        }

        private void RemoverContadorIcone()
        {
            var nm = (NotificationManager)GetSystemService(Context.NotificationService);
            nm.CancelAll();
        }

        public void PCRNegadaPeloUsuario(string msg)
        {
            if (!Util.Fragments.FragmentEstaNoTopo(this, DadosAtendimentoFragment.TAG))
            {
                Util.Dialogs.AlertaSimples(this, msg, "PCRNegadaPeloUsuario");
            }
        }

        private void GPSServico_SituacaoGPS(object sender, SituacaoGPSEventArgs e)
        {
            // Only Desligado shows the row; every other status hides it.
            if (e.StatusGPS == StatusGPS.Desligado)
            {
                SnackBarException(EnumSnackBar.GPS, true, "Ative o GPS.");
            }
            else
            {
                SnackBarException(EnumSnackBar.GPS, false, "Ative o GPS.");
            }
        }

        public void SnackBarException(EnumSnackBar tipoSnackBar, bool status, string texto)
        {
            // Posted to the UI thread, so callers such as the GPS event handler can call this from
            // any thread.
            RunOnUiThread(() =>
            {
                try
                {
                    // Loads the views lazily for OnCreate paths that returned before
                    // CarregaLayoutExcecoes.
                    if (relException == null)
                        CarregaLayoutExcecoes();

                    //Faz a alteração no layouparams para ficar exatamente na parte inferior do layout
                    RelativeLayout.LayoutParams param = new RelativeLayout.LayoutParams(frame.Width, 80);
                    // Layout params are in pixels: the bar is 80 high and its top margin is the
                    // frame height minus 80. For example, a 1920-pixel frame gives a margin of
                    // 1840, which places the bar at the bottom.
                    param.SetMargins(0, frame.Height - 80, 0, 0);
                    relException.LayoutParameters = param;

                    // The bar is shown first and hidden again below only when all three rows end
                    // up invisible.
                    relException.Visibility = Android.Views.ViewStates.Visible;

                    // status sets the matching row's visibility and the text is written in either
                    // case. Default and any other value leave every row as it was.
                    switch (tipoSnackBar)
                    {
                        case EnumSnackBar.GPS:
                            llGPS.Visibility = status ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
                            txtGPS.Text = texto;
                            break;

                        case EnumSnackBar.Internet:
                            llInternet.Visibility = status ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
                            txtInternet.Text = texto;
                            break;

                        case EnumSnackBar.ServidorException:
                            llServidor.Visibility = status ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
                            txtServidor.Text = texto;
                            break;
                    }

                    if (llServidor.Visibility == Android.Views.ViewStates.Invisible
                        && llGPS.Visibility == Android.Views.ViewStates.Invisible
                        && llInternet.Visibility == Android.Views.ViewStates.Invisible)
                    {
                        relException.Visibility = Android.Views.ViewStates.Invisible;
                    }
                }
                catch (Exception)
                {
                }
            });
        }
        #endregion

        #region LAYOUT EXCEPTIONS
        /// <summary>
        /// Filled by CarregaLayoutExcecoes; a null relException means these have not been looked up
        /// yet.
        /// </summary>
        private TextView txtServidor, txtGPS, txtInternet;
        private Button btnOk_Servidor, btnOk_Internet, btnOk_GPS;
        private RelativeLayout relException;
        private LinearLayout llServidor, llGPS, llInternet;
        private FrameLayout frame;

        #region GLOBAL LAYOUT
        /// <summary>
        /// The Java.Lang.Object base lets a C# class implement the Android listener interface. The
        /// listener is never removed, so the action runs on every global layout pass of the frame.
        /// </summary>
        public class GlobalLayoutFrame : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
        {
            private Action action;
            public GlobalLayoutFrame(Action action)
            {
                this.action = action;
            }

            //Quando houver alguma modifcicação no layout do  frame o action é executado
            public void OnGlobalLayout()
            {
                // A null action makes the callback a no-op rather than throwing.
                if (action != null)
                    action();

            }
        }
        #endregion
        #endregion
    }
}
