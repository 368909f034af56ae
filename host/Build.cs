// The start's builder: makes objects, components and animation clips as Unity's scene and prefab
// files would, for the scenes and prefabs in Scenes.cs and Prefabs.cs.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
    /// <summary>While set, new objects are prefab assets, outside the scene until instantiated.</summary>
    internal static bool asset;

    // Fields that the scripts fill at run time or that must stay empty, and fields that hold a
    // prefab, which the builders set themselves: none of them is made here.
    static readonly HashSet<string> leftOut = new HashSet<string> { "ksBuy", "target", "debugText",
        "hero", "HeroView", "ItemPrefab", "itemPrefab", "heroTou", "TJZB", "piaoZi", "FloatingTextPrefab" };

    internal static GameObject Obj(string name, Component parent = null, bool active = true)
    {
        var go = new GameObject(name, asset);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    internal static GameObject Obj(string name, GameObject parent, bool active = true) { return Obj(name, parent.transform, active); }

    internal static T Add<T>(GameObject go) where T : Component
    {
        return (T)Engine.AddComponent(go, typeof(T));
    }

    /// <summary>An object holding T, with T's empty fields filled.</summary>
    internal static T Make<T>(string name, Component parent = null, bool active = true) where T : Component
    {
        T c = Add<T>(Obj(name, parent, active));
        Fill(c);
        return c;
    }

    internal static Text Label(string text, GameObject parent) { return Label(text, parent.transform); }

    internal static Text Label(string text, Component parent)
    {
        Text t = Add<Text>(Obj("label", parent));
        t.text = text;
        return t;
    }

    /// <summary>
    /// Gives each empty public field of a script a child object of the field's name holding what
    /// the field's type names (filled in turn). A field whose type is a script being filled above
    /// points at that script, as a page's back reference does. Arrays are left to the caller.
    /// </summary>
    internal static void Fill(Component c) { Fill(c, new List<Component>()); }

    static void Fill(Component c, List<Component> above)
    {
        above.Add(c);
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type t = f.FieldType;
            if (f.GetValue(c) != null || leftOut.Contains(f.Name) || f.DeclaringType.Assembly == typeof(GameObject).Assembly) continue;
            if (t == typeof(GameObject)) f.SetValue(c, Obj(f.Name, c));
            else if (t == typeof(Transform)) f.SetValue(c, Obj(f.Name, c).transform);
            else if (typeof(Component).IsAssignableFrom(t) && t != typeof(HeroAttackInfo))
            {
                Component up = above.Find(a => t.IsAssignableFrom(a.GetType()));
                if (up != null) { f.SetValue(c, up); continue; }
                if (typeof(Windows).IsAssignableFrom(t)) continue;
                Component made = Engine.AddComponent(Obj(f.Name, c), t);
                f.SetValue(c, made);
                Fill(made, above);
            }
        }
        above.Remove(c);
    }

    internal static T[] Many<T>(string name, Component parent, int count) where T : Component
    {
        var list = new T[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = Make<T>(name + i, parent);
            list[i].transform.localPosition = new Vector3(i * 100, 0, 0);
        }
        return list;
    }

    internal static GameObject[] Objs(Component parent, params string[] names)
    {
        var list = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            list[i] = Obj(names[i], parent);
            list[i].transform.localPosition = new Vector3(i * 100, 0, 0);
        }
        return list;
    }

    /// <summary>Buttons named after their labels, side by side; the tool's frame starts on the first.</summary>
    internal static BtnChangeTool Buttons(BtnChangeTool tool, params string[] names)
    {
        tool.btns = Objs(tool, names);
        foreach (GameObject b in tool.btns) Add<Button>(b);
        if (tool.kuang == null) tool.kuang = Obj("kuang", tool);
        return tool;
    }

    internal static BtnChangeTool Buttons(GameObject go, params string[] names)
    {
        BtnChangeTool tool = go.GetComponent<BtnChangeTool>() ?? Add<BtnChangeTool>(go);
        return Buttons(tool, names);
    }

    /// <summary>An animation clip: at each time, the method is sent to the object. "" plays on enable.</summary>
    internal static void Clip(GameObject go, string trigger, params object[] timesAndMethods)
    {
        Animator a = go.GetComponent<Animator>() ?? Add<Animator>(go);
        var events = new List<KeyValuePair<float, string>>();
        for (int i = 0; i < timesAndMethods.Length; i += 2)
            events.Add(new KeyValuePair<float, string>(Convert.ToSingle(timesAndMethods[i]), (string)timesAndMethods[i + 1]));
        a.clips[trigger] = events;
    }

    /// <summary>Registers a prefab: built once, as an asset, when the code first loads it.</summary>
    internal static void Prefab(string path, Func<GameObject> make)
    {
        Engine.prefabs[path] = () => Prefabs.Page(make);
    }
}
