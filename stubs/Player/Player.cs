// Stand-in for the Unity player: loads a scene from the table, runs frames and carries out typed commands.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static partial class Player
{
    /// <summary>The scene loaded when none is named: the patch scene.</summary>
    public const string FirstScene = "Patch";
    public const int FrameMilliseconds = 16;
    public static string DataDir { get; private set; }
    static bool quitCommand;
    /// <summary>True after the quit command or Application.Quit.</summary>
    public static bool Quitting => quitCommand || EngineHost.QuitCalls > 0;

    /// <summary>Clears the engine and builds the named scene; dataDir is Application.persistentDataPath.</summary>
    public static void Load(string scene, string dataDir = null)
    {
        EngineHost.Reset();
        quitCommand = false;
        DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "player-data");
        Directory.CreateDirectory(DataDir);
        EngineHost.PersistentDataPath = DataDir;
        EngineHost.FindScene = name => Scenes.TryGetValue(name, out var build) ? build : null;
        EngineHost.FindPrefab = path => Prefabs.TryGetValue(path, out var type) ? type : null;
        EngineHost.Setup = c => { if (Setups.TryGetValue(c.GetType(), out var setup)) setup(c); };
        EngineHost.ArtFolders.Clear();
        EngineHost.ArtFolders.AddRange(ArtFolders);
        if (!Scenes.ContainsKey(scene)) throw new ArgumentException("No scene named " + scene);
        EngineHost.LoadScene(scene);
    }

    public static void Frame() => EngineHost.Frame();

    /// <summary>Runs frames (about 16 ms apart) for that long.</summary>
    public static void Wait(double seconds)
    {
        var clock = Stopwatch.StartNew();
        do
        {
            Frame();
            System.Threading.Thread.Sleep(FrameMilliseconds);
        } while (clock.Elapsed.TotalSeconds < seconds && !Quitting);
    }

    /// <summary>Carries out one typed command and answers what it printed.</summary>
    public static string Run(string command)
    {
        var parts = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        try
        {
            switch (parts[0])
            {
                case "tap": return parts.Length > 1 ? Tap(parts[1]) : "usage: tap NAME\n";
                case "type": return parts.Length > 1 ? TypeText(parts[1], parts.Length > 2 ? parts[2] : "") : "usage: type NAME TEXT\n";
                case "key":
                    if (parts.Length < 2 || !Enum.TryParse(parts[1], true, out KeyCode key)) return "unknown key\n";
                    EngineHost.PressKey(key);
                    return "";
                case "wait":
                    Wait(parts.Length > 1 ? double.Parse(parts[1], CultureInfo.InvariantCulture) : 1);
                    return "";
                case "show": return Show(parts.Length > 1 ? command.Trim().Substring(5).Trim() : null);
                case "quit":
                    EngineHost.ApplicationQuit();
                    quitCommand = true;
                    return "";
                default: return "unknown command: " + parts[0] + "\n";
            }
        }
        catch (Exception e) { return "error: " + e.Message + "\n"; }
    }

    /// <summary>The active object of that name that a touch can reach: one under a zero scale (a queued popup) is not seen.</summary>
    static GameObject Touchable(string name)
    {
        if (name.Contains("/")) return GameObject.Find(name);
        foreach (var root in EngineHost.Roots)
            foreach (var t in root.GetComponentsInChildren<Transform>())
                if (t.name == name && t.gameObject.activeInHierarchy && t.lossyScale.x != 0 && t.lossyScale.y != 0) return t.gameObject;
        return null;
    }

    static string Tap(string name)
    {
        var go = Touchable(name);
        if (go == null) return "no active object " + name + "\n";
        // A touch as NGUI's camera delivers it: press, release, click. NGUI's UIEventListener takes these
        // messages itself (onPress, onClick). A disabled button's collider is off, so the touch misses it.
        var col = go.GetComponent<Collider>();
        if (col != null && !col.enabled) return "disabled " + name + "\n";
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return "";
    }

    static string TypeText(string name, string text)
    {
        var go = GameObject.Find(name);
        if (go == null) return "no active object " + name + "\n";
        var input = go.GetComponent<UIInput>();
        if (input == null) return "no input on " + name + "\n";
        input.text = text;
        return "";
    }

    /// <summary>The scene's name and its active objects (under the named one, if given) as an indented tree.</summary>
    public static string Show(string name = null)
    {
        var sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
        if (name != null)
        {
            var go = GameObject.Find(name);
            if (go == null) return sb.Append("no active object " + name + "\n").ToString();
            ShowTree(go, 0, sb);
        }
        else foreach (var root in EngineHost.Roots) ShowTree(root, 0, sb);
        return sb.ToString();
    }

    static void ShowTree(GameObject go, int depth, StringBuilder sb)
    {
        if (!go.activeSelf) return;
        sb.Append(' ', depth * 2).Append(go.name);
        var label = go.GetComponent<UILabel>();
        if (label != null && label.enabled) sb.Append(" \"" + label.text + "\"");
        sb.Append('\n');
        for (int i = 0; i < go.transform.childCount; i++) ShowTree(go.transform.GetChild(i).gameObject, depth + 1, sb);
    }
}
