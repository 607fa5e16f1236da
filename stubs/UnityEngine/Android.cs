// Stand-in for the engine's Android Java bridge (AndroidJavaObject, AndroidJavaClass): records the calls; not the engine's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    // Host side: one recorded Java call; kind is "new", "class", "Call", "CallStatic" or "GetStatic".
    internal class JavaCall
    {
        public string className, kind, method, text;
        public object[] args;
    }

    public class AndroidJavaObject
    {
        // Host side: every Java call since Host.Reset in order, and the same as readable lines
        // ("android.content.ClipData.CallStatic newPlainText(deltaBit, hello)").
        internal static readonly List<JavaCall> calls = new List<JavaCall>();
        internal static List<string> log { get { return calls.ConvertAll(c => c.text); } }

        // A handle answered by a call is named after that call ("com.unity3d.player.UnityPlayer.currentActivity").
        internal readonly string className;

        static AndroidJavaObject()
        {
            Host.Resetting += () => calls.Clear();
        }

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Record("new", null, args);
        }

        // A handle answered by a call, or a class: the caller records what made it.
        private protected AndroidJavaObject(string className, JavaCall origin)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Record("Call", methodName, args);
            if (methodName == "runOnUiThread" && args.Length > 0 && args[0] is AndroidJavaRunnable run) run();
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Answer<T>(Record("Call", methodName, args));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record("CallStatic", methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Answer<T>(Record("CallStatic", methodName, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Answer<T>(Record("GetStatic", fieldName, null));
        }

        private protected JavaCall Record(string kind, string method, object[] args)
        {
            args = args ?? new object[0];
            string text = className + "." + kind + (method == null ? "" : " " + method);
            if (kind != "GetStatic" && kind != "class") text += "(" + string.Join(", ", System.Array.ConvertAll(args, Show)) + ")";
            JavaCall call = new JavaCall { className = className, kind = kind, method = method, args = args, text = text };
            calls.Add(call);
            return call;
        }

        private static string Show(object arg)
        {
            if (arg is AndroidJavaObject o) return o.className;
            return arg is AndroidJavaRunnable ? "runnable" : arg == null ? "null" : arg.ToString();
        }

        // A call for a Java object answers a new recording handle; any other call the type's default.
        private static T Answer<T>(JavaCall call)
        {
            if (!typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return default(T);
            string name = call.className + "." + call.method;
            return (T)(typeof(T) == typeof(AndroidJavaClass) ? new AndroidJavaClass(name, call) : (object)new AndroidJavaObject(name, call));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, (JavaCall)null)
        {
            Record("class", null, null);
        }

        internal AndroidJavaClass(string className, JavaCall origin) : base(className, origin) { }
    }
}
