// Each test starts from fresh statics (the game keeps its state in them), its own PlayerPrefs file
// and a new host; tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    static readonly List<KeyValuePair<FieldInfo, object>> initial = Snapshot();
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
    internal readonly Player player;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable(PlayerPrefs.Setting, prefs);
        player = Restart();
    }

    /// <summary>A new host on the same save file, with fresh statics: the game started again.</summary>
    internal static Player Restart()
    {
        foreach (KeyValuePair<FieldInfo, object> field in initial) field.Key.SetValue(null, Fresh(field.Value));
        return new Player();
    }

    internal void Keys(params string[] keys) { foreach (string k in keys) player.Press(k); }

    internal static UserGameInfo User { get { return GameInfo.userGameInfo; } }

    public void Dispose()
    {
        Assert.Empty(Engine.errors);
        File.Delete(prefs);
    }

    static List<KeyValuePair<FieldInfo, object>> Snapshot()
    {
        var fields = new List<KeyValuePair<FieldInfo, object>>();
        foreach (Type t in typeof(GameInfo).Assembly.GetTypes())
        {
            if (t.Name.Contains("<") || t.IsGenericTypeDefinition) continue;
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly) fields.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
        }
        return fields;
    }

    static object Fresh(object value)
    {
        if (value == null || value is string || value.GetType().IsValueType) return value;
        if (value is Array) return ((Array)value).Clone();
        return Activator.CreateInstance(value.GetType(), true);
    }

    /// <summary>A first start: HomeScene on an empty save, the notice closed.</summary>
    internal void NewGame()
    {
        player.Load("HomeScene");
        player.Press("esc");
    }

    /// <summary>Saved data as the game wrote it, read back from the file.</summary>
    internal static string Saved(string key)
    {
        PlayerPrefs.Forget();
        return PlayerPrefs.GetString(key);
    }
}
