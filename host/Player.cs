// The start's driver: loads a scene, sends the remote's keys to OnGUI, runs frames, and reads off
// what a player would see: the scene's name, every active Text, the selected button of each
// button row, the frame of each list, and the timing bar.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

internal sealed class Player
{
    /// <summary>Time that passes after a key, and after a scene opens (its opening clips).</summary>
    internal const float Settle = 1f, Opening = 2.5f;
    readonly Action<string> print;
    readonly Dictionary<object, string> shown = new Dictionary<object, string>();
    readonly Dictionary<object, string> last = new Dictionary<object, string>();
    string scene = "";
    int errors;

    internal Player(Action<string> print = null)
    {
        Engine.Reset();
        Umeng.GA.calls.Clear();
        Scenes.Register();
        Prefabs.Register();
        this.print = print ?? (s => { });
    }

    internal void Load(string name)
    {
        Engine.LoadScene(name);
        Run(null, Opening);
        Show(true);
    }

    internal void Press(string key)
    {
        Run(Key(key), Settle);
        Show(true);
    }

    internal void Wait(float seconds = 0.1f)
    {
        Run(null, seconds);
        Show(true);
    }

    /// <summary>Leaving the host: the open scene unloads, as Unity's does when the application quits.</summary>
    internal void Quit()
    {
        Engine.quit = true;
        Engine.Unload();
    }

    /// <summary>One frame with the key, then frames for the given time; a new scene gets its opening.</summary>
    internal void Run(KeyCode? key, float seconds)
    {
        float end = Engine.time + seconds;
        do
        {
            string before = Engine.sceneName;
            Engine.Frame(key);
            key = null;
            if (Engine.sceneName != before) end = Math.Max(end, Engine.time + Opening);
            Show(false);
        } while (Engine.time < end - 1e-4f && !Engine.quit);
    }

    internal static KeyCode Key(string name)
    {
        switch (name)
        {
            case "up": return KeyCode.UpArrow;
            case "down": return KeyCode.DownArrow;
            case "left": return KeyCode.LeftArrow;
            case "right": return KeyCode.RightArrow;
            case "enter": return KeyCode.Return;
            case "esc": return KeyCode.Escape;
            case "menu": return KeyCode.Menu;
        }
        throw new ArgumentException("keys: up down left right enter esc menu wait");
    }

    /// <summary>
    /// Prints what changed on screen since the last look. Between keys a line prints once it has
    /// held for two frames, so what flashes for one frame before its script's Start is left out;
    /// at the end of a step everything prints, the timing bar too.
    /// </summary>
    internal void Show(bool end)
    {
        if (Engine.sceneName != scene)
        {
            scene = Engine.sceneName;
            shown.Clear();
            print("== " + scene);
        }
        var now = Screen(end);
        var kept = new Dictionary<object, string>();
        foreach (KeyValuePair<object, string> line in now)
        {
            string before;
            if (!end && (!last.TryGetValue(line.Key, out before) || before != line.Value))
            {
                if (shown.TryGetValue(line.Key, out before)) kept[line.Key] = before;
                continue;
            }
            if (!shown.TryGetValue(line.Key, out before) || before != line.Value) print("  " + line.Value);
            kept[line.Key] = line.Value;
        }
        if (!end) foreach (KeyValuePair<object, string> line in shown) if (line.Key is AttackController) kept[line.Key] = line.Value;
        shown.Clear();
        foreach (KeyValuePair<object, string> line in kept) shown[line.Key] = line.Value;
        last.Clear();
        foreach (KeyValuePair<object, string> line in now) last[line.Key] = line.Value;
        for (; errors < Engine.errors.Count; errors++) Console.Error.WriteLine("!! " + Engine.errors[errors].Split('\n')[0]);
    }

    /// <summary>The texts a player reads, without rich-text tags.</summary>
    internal List<string> Texts()
    {
        var texts = new List<string>();
        foreach (KeyValuePair<object, string> line in Screen(false)) texts.Add(line.Value);
        return texts;
    }

    List<KeyValuePair<object, string>> Screen(bool withBar)
    {
        var lines = new List<KeyValuePair<object, string>>();
        string map = Map();
        if (map != null) lines.Add(new KeyValuePair<object, string>("map", map));
        foreach (GameObject go in Engine.SceneObjects())
        {
            if (!go.activeInHierarchy) continue;
            Text text = go.GetComponent<Text>();
            if (text != null && text.text != "")
                lines.Add(new KeyValuePair<object, string>(text, (go.name == "label" ? "" : go.name + ": ") + Plain(text.text)));
            BtnChangeTool tool = go.GetComponent<BtnChangeTool>();
            if (tool != null && tool.currentNum < tool.btns.Length && tool.kuang.activeSelf)
                lines.Add(new KeyValuePair<object, string>(tool, "▶ " + tool.btns[tool.currentNum].name));
            string frame = Frame(go);
            if (frame != null) lines.Add(new KeyValuePair<object, string>(go, "▶ " + frame));
            AttackController bar = go.GetComponent<AttackController>();
            if (withBar && bar != null && bar.isBegin && bar.red.Count == 2) lines.Add(new KeyValuePair<object, string>(bar, Bar(bar)));
        }
        return lines;
    }

    static string Plain(string text) { return Regex.Replace(text, "<[^>]+>", "").Replace("\n", " "); }

    // A list's frame sits on the entry it selects: named for that entry's text or name.
    static string Frame(GameObject go)
    {
        Transform parent = go.transform.parent;
        if (go.name.IndexOf("kuang", StringComparison.OrdinalIgnoreCase) < 0 || go.components.Count > 1 || parent == null
            || go.transform.children.Count > 0 || parent.GetComponent<BtnChangeTool>() != null) return null;
        foreach (Transform sibling in parent.children)
        {
            if (sibling == go.transform || !sibling.gameObject.activeInHierarchy || sibling.localPosition != go.transform.localPosition) continue;
            Text text = sibling.GetComponent<Text>();
            if (text != null && text.text != "") return Plain(text.text);
            if (sibling.GetComponent<Button>() != null) return sibling.name;
        }
        return null;
    }

    /// <summary>
    /// The map as the art would show it, cropped to the cells out of the fog: @ the player, E an
    /// enemy, C a chest, S the start portal, N the end portal, X an obstacle, # fog, . open ground.
    /// </summary>
    static string Map()
    {
        MapScene map = null;
        var cells = new Dictionary<KeyValuePair<int, int>, char>();
        foreach (GameObject go in Engine.SceneObjects())
        {
            if (!go.activeInHierarchy) continue;
            if (go.GetComponent<MapScene>() != null) map = go.GetComponent<MapScene>();
            else if (go.name == "miwu(Clone)") Mark(cells, go, 0, 0, '#');
            else if (go.name == "attack0(Clone)") Mark(cells, go, 0, 0.7f, 'E');
            else if (go.GetComponent<BaoXiangInfo>() != null) Mark(cells, go, -0.18f, -0.54f, 'C');
            else if (go.name == "chuansong0100(Clone)") Mark(cells, go, 0, 0.45f, 'S');
            else if (go.name == "chuansong0101(Clone)") Mark(cells, go, 0, 0.45f, 'N');
        }
        if (map == null) return null;
        Mark(cells, map.player.activeSelf ? map.player : map.playerBei, 0, 0, '@');
        foreach (string[] cell in (List<string[]>)typeof(MapScene).GetField("zhangAi", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(map))
            cells[new KeyValuePair<int, int>(int.Parse(cell[0]), int.Parse(cell[1]))] = 'X';
        int width = 0, height = 0;
        foreach (KeyValuePair<KeyValuePair<int, int>, char> cell in cells)
            if (cell.Value != '#') { width = Math.Max(width, cell.Key.Key + 2); height = Math.Max(height, cell.Key.Value + 2); }
        var rows = new List<string>();
        for (int y = 0; y < Math.Min(height, 14); y++)
        {
            var row = new char[Math.Min(width, 14)];
            for (int x = 0; x < row.Length; x++)
            {
                char c;
                row[x] = cells.TryGetValue(new KeyValuePair<int, int>(x, y), out c) ? c : '.';
            }
            rows.Add(new string(row));
        }
        return "地图 (→x ↓y)\n    " + string.Join("\n    ", rows);
    }

    // The inverse of MapScene's posFormula: x = -2cx + 2cy, y = -6.7 - 1.24(cx + cy).
    static void Mark(Dictionary<KeyValuePair<int, int>, char> cells, GameObject go, float dx, float dy, char c)
    {
        Vector3 p = go.transform.position;
        float sum = (-6.7f - (p.y - dy)) / 1.24f, diff = (p.x - dx) / 2;
        var cell = new KeyValuePair<int, int>((int)Math.Round((sum - diff) / 2), (int)Math.Round((sum + diff) / 2));
        char old;
        if (!cells.TryGetValue(cell, out old) || old == '#' || c == '@') cells[cell] = c;
    }

    /// <summary>The timing bar, -400 to 400: R red zone, Y yellow zone, | the pointer.</summary>
    static string Bar(AttackController bar)
    {
        var cells = new char[41];
        for (int i = 0; i < cells.Length; i++)
        {
            int x = -400 + i * 20;
            cells[i] = x > bar.red[0] && x < bar.red[1] ? 'R' : x > bar.yellow[0] && x < bar.yellow[1] ? 'Y' : '-';
        }
        int at = (int)Math.Round((bar.kong.transform.localPosition.x + 400) / 20);
        cells[Math.Max(0, Math.Min(40, at))] = '|';
        return "指针 [" + new string(cells) + "]" + (bar.isAttack ? " 已出手" : "");
    }
}
