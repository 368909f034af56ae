// Stand-ins of what the game reaches outside itself (not Unity's or any SDK's code): PlayerPrefs in
// a file; WWW as the stats server, which no network reaches; and AndroidJavaObject as the Android
// activity with its billing and ad SDK, which answers unpaid and without ads. Both log each call
// through Debug.Log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Saved data, in the JSON file that the setting PLAYER_PREFS_FILE names.</summary>
    public sealed class PlayerPrefs
    {
        internal const string Setting = "PLAYER_PREFS_FILE";
        static Dictionary<string, JsonElement> data;

        static string SaveFile { get { return Environment.GetEnvironmentVariable(Setting) ?? "playerprefs.json"; } }

        static Dictionary<string, JsonElement> Data
        {
            get
            {
                if (data == null)
                    data = File.Exists(SaveFile)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(SaveFile))
                        : new Dictionary<string, JsonElement>();
                return data;
            }
        }

        /// <summary>Drops what was read, so the next use reads the file again.</summary>
        internal static void Forget() { data = null; }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            JsonElement v;
            return Data.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            JsonElement v;
            return Data.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }
        public static void SetInt(string key, int value) { Data[key] = JsonSerializer.SerializeToElement(value); }
        public static void SetString(string key, string value) { Data[key] = JsonSerializer.SerializeToElement(value); }
        public static void Save()
        {
            File.WriteAllText(SaveFile, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    /// <summary>The stats server's stand-in: keeps the request, reaches no network, ends with an error.</summary>
    public sealed class WWW
    {
        internal static readonly List<WWW> sent = new List<WWW>();
        internal readonly string url;
        internal readonly WWWForm form;

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            this.form = form;
            sent.Add(this);
            var fields = new List<string>();
            foreach (KeyValuePair<string, string> f in form.fields) fields.Add(f.Key + "=" + f.Value);
            Debug.Log("WWW " + url + " " + string.Join("&", fields));
        }

        internal bool isDone { get { return true; } }
        public string error { get { return "stats server stand-in: no network"; } }
    }

    /// <summary>
    /// The Android activity and its billing and ad SDK. Every purchase answers PaySB (unpaid); the
    /// video ad answers ADClosed("faild") and the interstitial noInterstitial. Answers reach the
    /// object named receiver on the next frame, as UnitySendMessage does.
    /// </summary>
    public class AndroidJavaObject
    {
        internal static readonly List<string> calls = new List<string>();
        internal static string receiver = "IGamePay";

        internal AndroidJavaObject() { }

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            switch (methodName)
            {
                case "userBuy": Answer(call, "PaySB", "unpaid"); break;
                case "viewAdVideo": Answer(call, "ADClosed", "faild"); break;
                case "viewInterstitialView": Answer(call, "noInterstitial", ""); break;
                default: Debug.Log("Android " + call); break;
            }
        }

        static void Answer(string call, string method, string argument)
        {
            Debug.Log("Android " + call + " -> " + method + "(" + argument + ")");
            Engine.Answer(receiver, method, argument);
        }

        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
