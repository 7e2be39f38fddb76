/*
 * Intro screen for registration. Its single button opens RegistrarAcessoFragment, the access-key
 * screen, in the main frame.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using PCRDroid.Util;
using System;
using Fragment = Android.App.Fragment;

namespace PCRDroid.Interface.Fragments
{
    public class RegistrarFragment : Fragment
    {

        public const string TAG = "RegistrarFragment";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            // Use this to return your custom view for this Fragment
            View view = inflater.Inflate(Resource.Layout.RegistrarProprio, container, false);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            Button botao = view.FindViewById<Button>(Resource.Id.btnDefinirComoProprio);
            // The handler is attached once per view creation, because OnViewCreated runs again
            // each time the view is rebuilt.
            botao.Click += BotaoRegistrar_Click;
        }

        void BotaoRegistrar_Click(object sender, EventArgs e)
        {
            // Opens the access-key screen in frame_layout_principal under
            // RegistrarAcessoFragment.TAG, with the registrar title string.
            Util.Fragments.EmpilharFragment(Activity, Resource.Id.frame_layout_principal, new RegistrarAcessoFragment(), Resource.String.botao_registrar, RegistrarAcessoFragment.TAG, null);
        }
    }

}
