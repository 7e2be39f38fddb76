/*
 * Shows the second introduction page as the view side of a presenter contract. The button press is
 * forwarded to PresenterAbertura2, which is built with a StorageProviderImpl. The presenter is
 * given NavegarTelaRegistro and NavegarTelaPrincipal to call, and each one turns into navigation
 * on the hosting activity. The fragment itself holds no decision logic.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using PCRCore.Interfaces;
using PCRCore.Presenters;
using PCRCore.Views;
using PCRDroid.Implementacoes.Storage;
using PCRDroid.Util;
using static Android.App.Fragment;

namespace PCRDroid.Interface.Fragments
{
    public class Abertura2Fragment : Android.App.Fragment, IContractAbertura2
    {
        public const string TAG = "Abertura2Fragment";
        IContractAbertura2.IUserActionsListener presenterAbertura2;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Created in OnCreate, before the view exists, so the presenter is in place by the
            // time the button handler can fire.
            presenterAbertura2 = new PresenterAbertura2(this, new StorageProviderImpl());
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_abertura2, container, false);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var btnRegistrar = view.FindViewById<Button>(Resource.Id.btnRegistrar);
            btnRegistrar.Click += BtnRegistrar_Click;
        }

        void BtnRegistrar_Click(object sender, System.EventArgs e)
        {
            presenterAbertura2.ClickBotaoOk();
        }

        public void NavegarTelaRegistro()
        {
            Navegacao.VoltarParaTelaRegistrar(Activity);
        }

        public void NavegarTelaPrincipal()
        {
            Navegacao.VoltarParaTelaPrincipal(Activity);
        }
    }
}
