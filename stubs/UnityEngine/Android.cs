// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable)
// and the activity behind it. Each call on the activity prints one line with its method and the
// statics set just before it; runOnUiThread runs its runnable; a toast's show prints its text. It
// answers nothing by itself: the host sends the activity's answers (UnitySendMessage).
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject("currentActivity");
        static readonly List<string> statics = new List<string>();
        readonly object[] args;

        public AndroidJavaObject(string className, params object[] args) { this.args = args; }

        public T GetStatic<T>(string fieldName) { return fieldName == "currentActivity" ? (T)(object)activity : default(T); }

        public void SetStatic<T>(string fieldName, T val) { statics.Add(fieldName + "=" + val); }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread") ((AndroidJavaRunnable)args[0])();
            else if (methodName == "show") Debug.Log("(toast) " + this.args[1]);
            else
            {
                Debug.Log("(activity) " + methodName + (statics.Count > 0 ? " " + string.Join(" ", statics) : ""));
                statics.Clear();
            }
        }

        // getApplicationContext, and the Toast that makeText makes of its arguments.
        public T Call<T>(string methodName, params object[] args) { return (T)(object)new AndroidJavaObject(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)(object)new AndroidJavaObject(methodName, args); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
