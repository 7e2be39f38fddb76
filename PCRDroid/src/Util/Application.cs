using System;
using Android.App;
using Android.Runtime;

namespace PCRDroid.Util
{
    /// <summary>
    /// A aplicação, criada pelo Android antes de qualquer tela ou serviço; guarda a tag do log.
    /// </summary>
    [Application]
    public class Application : Android.App.Application
    {
        public const string PCR = "PCR";

        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
