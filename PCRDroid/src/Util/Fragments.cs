/*
 * Manages the activity's fragment back stack; each entry is named with the same tag its fragment
 * is added under, and FragmentTopo relies on that to find the top fragment. ResolveChamadaFragment
 * trims the stack to one entry through NormalizaPilhaDeFragments and RetirarFragment. It then
 * pushes with EmpilharFragment or replaces with SubstituirFragment. Most operations return early
 * while the app is in the background. All commits use CommitAllowingStateLoss, so they don't throw
 * after the activity's state is saved.
 */
using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.OS;
using Android.Util;
using PCRCore.Util;
using PCRDroid.Interface.Fragments;

namespace PCRDroid.Util
{
    static class Fragments
    {
        static FragmentTransaction GeraTransaction(Activity activity)
        {
            return activity.FragmentManager.BeginTransaction();
        }

        /// <summary>
        /// Adds the fragment on top of what is already in the container instead of replacing it,
        /// and records a back stack entry named by tag; bundle becomes its arguments, replacing any
        /// set before.
        /// </summary>
        internal static void EmpilharFragment(Activity activity, int resourceId, Fragment fragment, int resourceIdForTitle, string tag, Bundle bundle = null)
        {
            try
            {
                if (Ferramentas.AppIsMinimized(activity) == true)
                {
                    return;
                }

                fragment.Arguments = bundle;
                FragmentTransaction fragmentTransaction = activity.FragmentManager.BeginTransaction();
                fragmentTransaction.Add(resourceId, fragment, tag);
                fragmentTransaction.AddToBackStack(tag);
                fragmentTransaction.CommitAllowingStateLoss();
                activity.ActionBar?.SetTitle(resourceIdForTitle);
            }
            catch (Java.Lang.IllegalStateException ex)
            {
                Log.Info(PCRDroid.Util.Application.PCR, "EmpilharFragment: " + ex.Message);
                BaseAppCenter.AppCrash(ex, "Fragments", "");
            }
        }

        internal static void SubstituirFragment(Activity activity, int resourceId, Fragment fragment, int resourceIdForTitle, string tag, Bundle bundle = null)
        {
            try
            {
                if (activity != null)
                {
                    // A call whose tag is already on top is ignored, so the visible fragment isn't
                    // rebuilt.
                    if (FragmentTopoTag(activity) == tag)
                    {
                        return;
                    }

                    fragment.Arguments = bundle;
                    FragmentTransaction transaction = activity.FragmentManager.BeginTransaction();
                    transaction.Replace(resourceId, fragment, tag);
                    // The current top entry is popped before the new transaction commits, so the
                    // depth stays the same: a stack of one entry ends as one entry holding the new
                    // fragment.
                    activity.FragmentManager.PopBackStackImmediate();
                    transaction.AddToBackStack(tag);
                    transaction.CommitAllowingStateLoss();
                    activity.ActionBar?.SetTitle(resourceIdForTitle);
                }
            }
            catch (Java.Lang.IllegalStateException ex)
            {
                Log.Info(PCRDroid.Util.Application.PCR, "SubstituirFragment:" + ex.Message);
                BaseAppCenter.AppCrash(ex, "Fragments", "");
            }
        }

        internal static void RetirarFragment(Activity activity, int? resourceIdForNewTitle = null)
        {
            try
            {
                if (Ferramentas.AppIsMinimized(activity) == true)
                {
                    return;
                }
                FragmentTransaction fragmentTransaction = activity.FragmentManager.BeginTransaction();
                // Removes the top fragment and pops its entry; a title is set only when
                // resourceIdForNewTitle is given.
                fragmentTransaction.Remove(FragmentTopo(activity));
                activity.FragmentManager.PopBackStackImmediate();
                fragmentTransaction.CommitAllowingStateLoss();

                if (resourceIdForNewTitle != null)
                {
                    activity.SetTitle(resourceIdForNewTitle.Value);
                }
            }
            catch (Java.Lang.IllegalStateException ex)
            {
                BaseAppCenter.AppCrash(ex, "Fragments", "");
                // Rethrown after reporting; NormalizaPilhaDeFragments catches it, which also ends
                // its trimming loop.
                throw;
            }
        }

        internal static void ResolveChamadaFragment(Activity activity, int resourceId, Fragment fragment, int resourceIdForTitle, string tag, [CallerMemberName]string chamante = null)
        {
            if (activity != null)
            {
                if (Ferramentas.AppIsMinimized(activity) == true)
                {
                    return;
                }

                // Example: with three entries, RetirarFragment runs twice to leave one, which
                // SubstituirFragment then replaces; with no entries, the new fragment is pushed
                // instead.
                NormalizaPilhaDeFragments(activity, 1);

                if (PilhaFragmentVazia(activity))
                {
                    EmpilharFragment(activity, resourceId, fragment, resourceIdForTitle, tag);
                }
                else
                {
                    SubstituirFragment(activity, resourceId, fragment, resourceIdForTitle, tag);
                }
            }


        }

        internal static void NormalizaPilhaDeFragments(Activity activity, int nivel = 1)
        {
            try
            {
                if (Ferramentas.AppIsMinimized(activity) == true)
                {
                    return;
                }

                // Removes entries from the top until at most nivel remain, so nivel 0 empties the
                // stack; any exception ends the loop and is swallowed.
                while (activity.FragmentManager.BackStackEntryCount > nivel)
                {
                    RetirarFragment(activity);
                }
            }
            catch
            {

            }


        }

        internal static void EsvaziaPilhaDeFragments(Activity activity)
        {
            NormalizaPilhaDeFragments(activity, 0);
        }

        internal static bool FragmentEstaNoTopo(Activity activity, string tag)
        {
            return FragmentTopoTag(activity) == tag;
        }

        internal static string FragmentTopoTag(Activity activity)
        {

            if (activity.FragmentManager.BackStackEntryCount > 0)
            {
                FragmentManager.IBackStackEntry backEntry = activity.FragmentManager.GetBackStackEntryAt(activity.FragmentManager.BackStackEntryCount - 1);
                if (backEntry != null)
                {
                    return backEntry.Name;
                }
            }
            // Empty string when the stack has no entries.
            return "";
        }

        internal static Fragment FragmentTopo(Activity activity)
        {

            if (activity.FragmentManager.BackStackEntryCount > 0)
            {
                FragmentManager.IBackStackEntry backEntry = activity.FragmentManager.GetBackStackEntryAt(activity.FragmentManager.BackStackEntryCount - 1);
                if (backEntry != null)
                {
                    // Looks the fragment up by the entry name, which matches its tag only because
                    // the push and replace methods use tag for both.
                    Fragment fragment = activity.FragmentManager.FindFragmentByTag(backEntry.Name);
                    return fragment;
                }
            }
            return null;

        }

        internal static bool PilhaFragmentVazia(Activity activity) => activity.FragmentManager.BackStackEntryCount <= 0;

        internal static int TamanhoPilhaFragment(Activity activity) => activity.FragmentManager.BackStackEntryCount;
    }
}
