// Stand-in of the Umeng analytics SDK (not its code): it records and logs each call and sends nothing.
using System.Collections.Generic;

namespace Umeng
{
    public class GA
    {
        internal static readonly List<string> calls = new List<string>();

        internal static void Record(string call)
        {
            calls.Add(call);
            UnityEngine.Debug.Log("Umeng " + call);
        }

        public static void SetUserLevel(int level) { Record("GA.SetUserLevel(" + level + ")"); }
        public static void Pay(double cash, int source, string item, int amount, double price) { Record("GA.Pay(" + cash + ", " + source + ", " + item + ", " + amount + ", " + price + ")"); }
        public static void ProfileSignIn(string userId) { Record("GA.ProfileSignIn(" + userId + ")"); }
        public static void Use(string item, int amount, int price) { Record("GA.Use(" + item + ", " + amount + ", " + price + ")"); }
    }

    public class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { GA.Record("Analytics.StartWithAppKeyAndChannelId(" + appKey + ", " + channelId + ")"); }
        /// <summary>
        /// The flag is only recorded. Record logs every call either way, whereas the SDK would
        /// switch its own logging.
        /// </summary>
        public static void SetLogEnabled(bool value) { GA.Record("Analytics.SetLogEnabled(" + value + ")"); }
    }
}
