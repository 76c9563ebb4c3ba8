// Stand-in for the Unity engine's Android side (AndroidJavaClass/Object/Runnable) and the device it talks to:
// runOnUiThread runs the runnable; getUID answers by SendMessage; billing answers unpaid (nothing comes back)
// unless a test's own call set billingPays, then OnBillingPublic(index) goes to the object that asked for the uid;
// exit quits; other calls are logged.

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        /// <summary>Billing pays only when a test's own call sets this.</summary>
        public static bool billingPays;
        static string uidAsker;
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string method, params object[] args)
        {
            switch (method)
            {
                case "runOnUiThread":
                    ((AndroidJavaRunnable)args[0])();
                    return;
                case "getUID":
                    uidAsker = (string)args[0];
                    GameObject asker = GameObject.Find(uidAsker);
                    asker?.SendMessage((string)args[1], SystemInfo.deviceUniqueIdentifier + "~1.0~10000~15~cm");
                    return;
                case "exit":
                    Application.Quit();
                    return;
            }
            if (method.StartsWith("doBilling"))
            {
                Debug.Log("[android] " + method + "(" + string.Join(", ", args) + "): " + (billingPays ? "paid" : "not paid"));
                if (billingPays && uidAsker != null) GameObject.Find(uidAsker)?.SendMessage((string)args[1], args[0].ToString());
                return;
            }
            Debug.Log("[android] " + className + "." + method + "(" + string.Join(", ", args) + ")");
        }
        public T GetStatic<T>(string field) => (T)(object)new AndroidJavaObject(field);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
