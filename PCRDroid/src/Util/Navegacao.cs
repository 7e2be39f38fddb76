/*
 * Chooses the start screen: the main screen when a registration exists, otherwise the registration
 * screen, each shown after the fragment stack is emptied. Both paths act on the static
 * InstanciaAtualActivity, which must be assigned before these calls.
 */
using Android.App;
using Android.OS;
using System;
using PCRCore.Util;
using PCRDroid.Interface.Fragments;
using PCRDroid.Services;

namespace PCRDroid.Util
{
    public static class Navegacao
    {


        public static Activity InstanciaAtualActivity;

        public static void VoltarParaTelaPrincipal(Activity activity)
        {
            var principalFragment = new PrincipalFragment();
            // Emptying first leaves the new fragment as the only entry on the stack.
            Fragments.EsvaziaPilhaDeFragments(InstanciaAtualActivity);
            Fragments.EmpilharFragment(InstanciaAtualActivity, Resource.Id.content_frame, principalFragment, Resource.String.pcr_tela_inicial, PrincipalFragment.TAG);
        }

        public static void VoltarParaTelaRegistrar(Activity activity)
        {
            var registrarFragment = new RegistrarFragment();
            Fragments.EsvaziaPilhaDeFragments(InstanciaAtualActivity);
            Fragments.EmpilharFragment(InstanciaAtualActivity, Resource.Id.content_frame, registrarFragment, Resource.String.pcr_titulo_cadastro, RegistrarFragment.TAG);
        }

        public static void ResolverTelaInicio(Activity activity, bool existeCadastro)
        {
            if (existeCadastro)
            {                
                VoltarParaTelaPrincipal(activity);
            }
            else
            {
                VoltarParaTelaRegistrar(activity);
            }
        }
    }
}
