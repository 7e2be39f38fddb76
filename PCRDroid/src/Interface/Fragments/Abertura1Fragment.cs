/*
 * Shows the first introduction page and, when its button is pressed, stacks the second
 * introduction page into the main content container. Each time the view is created it also calls
 * StubGPS.Carrega with the hosting activity and three null arguments, before the button is wired.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using PCRCore.Views;
using PCRDroid.Implementacoes.GPS;
using PCRDroid.Util;
using static Android.App.Fragment;

namespace PCRDroid.Interface.Fragments
{
    public class Abertura1Fragment : global::Android.App.Fragment
    {
        public const string TAG = "Abertura1Fragment";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_abertura01, container, false);
            return view;

        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Runs on every view creation, not once per fragment instance, so it repeats whenever
            // this page's view is rebuilt.
            StubGPS.Carrega(Activity, null, null, null);

            var btnRegistrar = view.FindViewById<Button>(Resource.Id.btnRegistrar);
            btnRegistrar.Click += BtnRegistrar_Click;
        }

        private void BtnRegistrar_Click(object sender, EventArgs e)
        {
            // A fresh Abertura2Fragment is built on each press and pushed with its title resource
            // and TAG.
            Util.Fragments.EmpilharFragment(Activity, Resource.Id.conteudoPrincipal, new Abertura2Fragment(), Resource.String.Abertura2Fragment, Abertura2Fragment.TAG);
        }
    }
}
