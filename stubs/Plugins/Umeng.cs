// Stand-in of the Umeng analytics SDK (not its code): it records each call and sends nothing.
using System.Collections.Generic;

namespace Umeng
{
    public class GA
    {
        internal static readonly List<string> calls = new List<string>();

        public static void SetUserLevel(int level) { calls.Add("GA.SetUserLevel(" + level + ")"); }
        public static void Pay(double cash, int source, string item, int amount, double price) { calls.Add("GA.Pay(" + cash + ", " + source + ", " + item + ", " + amount + ", " + price + ")"); }
        public static void ProfileSignIn(string userId) { calls.Add("GA.ProfileSignIn(" + userId + ")"); }
        public static void Use(string item, int amount, int price) { calls.Add("GA.Use(" + item + ", " + amount + ", " + price + ")"); }
    }

    public class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { GA.calls.Add("Analytics.StartWithAppKeyAndChannelId(" + appKey + ", " + channelId + ")"); }
        public static void SetLogEnabled(bool value) { GA.calls.Add("Analytics.SetLogEnabled(" + value + ")"); }
    }
}
