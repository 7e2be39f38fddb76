/*
 * Stand-in for the Java bridge and runtime pieces of Mono.Android: Java.Lang (Object, Class, the
 * exceptions the app catches), Android.Runtime attributes, Android.Util.Log (written to standard
 * error, as logcat would show it), and the framework's Android.Resource and Android.Manifest names.
 */
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Object() { }

        public void Dispose() { }
    }

    public sealed class Class : Object
    {
        internal Type Tipo;

        public static Class FromType(Type type) => new Class { Tipo = type };
    }

    public class Exception : System.Exception
    {
        public Exception(string message = null) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message = null) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message = null) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message = null) : base(message) { }
    }

    public class SecurityException : RuntimeException
    {
        public SecurityException(string message = null) : base(message) { }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
        TransferGlobalRef
    }

    /// <summary>
    /// Binds a managed type to its Java name; the inflater finds a layout's element by it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    /// <summary>
    /// The app's Resource class calls it; the ids here are already the app's own, so nothing changes.
    /// </summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static int Debug(string tag, string msg) => Escrever("D", tag, msg);
        public static int Info(string tag, string msg) => Escrever("I", tag, msg);
        public static int Warn(string tag, string msg) => Escrever("W", tag, msg);
        public static int Error(string tag, string format, params object[] args) => Escrever("E", tag, string.Format(format, args));

        static int Escrever(string nivel, string tag, string msg)
        {
            Console.Error.WriteLine(nivel + "/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 16908290;
            public const int Message = 16908299;
        }
    }

    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string CallPhone = "android.permission.CALL_PHONE";
        }
    }
}
