// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable)
// and the Android mail plugin that ManagerMessagePanel.Mail calls through it. There is no Android
// device here: the bridge gives a current activity, runs what is handed to runOnUiThread at once,
// and callMailer prints the mail that would open, its texts percent-decoded.
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread")
            {
                ((AndroidJavaRunnable)args[0])();
            }
        }

        public T GetStatic<T>(string fieldName)
        {
            return fieldName == "currentActivity" ? (T)(object)new AndroidJavaObject() : default(T);
        }

        /// <summary>callMailer(context, to, subject, body, attachment) prints the mail.</summary>
        public void CallStatic(string methodName, params object[] args)
        {
            if (methodName == "callMailer")
            {
                Console.WriteLine("[mail] to: " + args[1] + "\nsubject: " + Uri.UnescapeDataString((string)args[2])
                    + "\nbody:\n" + Uri.UnescapeDataString((string)args[3]) + "\nattachment: " + Uri.UnescapeDataString((string)args[4]));
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
