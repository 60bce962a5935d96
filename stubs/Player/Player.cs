// Stand-in for the Unity player: loads a scene from the table, runs frames and carries out typed commands.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static partial class Player
{
    /// <summary>The scene loaded when none is named: the patch scene.</summary>
    public const string FirstScene = "Patch";
    public const int FrameMilliseconds = 16;
    public static string DataDir { get; private set; }
    static bool quitCommand;
    // The frames a drag's finger takes to move, and the touch still held (tap NAME SECONDS): its coming up, and when.
    const int DragFrames = 15;
    static Action lift;
    static DateTime liftAt;
    /// <summary>True after the quit command or Application.Quit.</summary>
    public static bool Quitting => quitCommand || EngineHost.QuitCalls > 0;

    /// <summary>Clears the engine and builds the named scene; dataDir is Application.persistentDataPath.</summary>
    public static void Load(string scene, string dataDir = null)
    {
        EngineHost.Reset();
        quitCommand = false;
        lift = null;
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

    /// <summary>Runs one frame; a held touch comes up after the frame its time is over.</summary>
    public static void Frame()
    {
        EngineHost.Frame();
        if (lift != null && DateTime.Now >= liftAt) { var up = lift; lift = null; up(); }
    }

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
                case "tap": return parts.Length > 1 ? Tap(parts[1], parts.Length > 2 ? double.Parse(parts[2], CultureInfo.InvariantCulture) : 0) : "usage: tap NAME [SECONDS]\n";
                case "drag":
                    var d = parts.Length > 2 ? parts[2].Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];
                    return d.Length == 2 ? Tap(parts[1], 0, new Vector2(float.Parse(d[0], CultureInfo.InvariantCulture), float.Parse(d[1], CultureInfo.InvariantCulture))) : "usage: drag NAME DX DY\n";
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

    // The active objects in the order show prints them.
    static IEnumerable<GameObject> Shown(GameObject go)
    {
        if (!go.activeSelf) yield break;
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++)
            foreach (var g in Shown(go.transform.GetChild(i).gameObject)) yield return g;
    }

    /// <summary>NAME#N: the n-th active object of that name (from 1, in the order show prints them); else the first active
    /// object of that name that a touch can reach (one under a zero scale, a queued popup, is not seen), or a path.</summary>
    static GameObject Named(string name, bool touch)
    {
        int hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int n))
            return EngineHost.Roots.SelectMany(Shown).Where(g => g.name == name.Substring(0, hash)).ElementAtOrDefault(n - 1);
        if (name.Contains("/") || !touch) return GameObject.Find(name);
        return EngineHost.Roots.SelectMany(Shown).FirstOrDefault(g => g.name == name && g.transform.lossyScale.x != 0 && g.transform.lossyScale.y != 0);
    }

    /// <summary>A touch on the object as the phone gives it, held that long: down (NGUI's camera sends OnPress) on one
    /// frame, up (OnPress, OnClick) after the frame its time is over, at the object's point. The commands that follow run
    /// while it is held; a next touch waits for it to come up (one finger). What lies under that point are the colliders
    /// of the object and of its parents, a parent's in front (it spans its children, as a box bundle's does): the touch
    /// goes to the front one that is on, and a ray from the point (Physics.Raycast) finds them as well. Without colliders
    /// there (the stand-in's parts have few), the nearest of them that takes a touch takes it, as its collider would.
    /// A drag (move) moves the finger that far over DragFrames frames: the touched object gets OnDrag, and the draggable
    /// panel it is in Press and Drag, as its contents hand them on in NGUI (UIDragPanelContents); the finger comes up
    /// with no click.</summary>
    static string Tap(string name, double hold, Vector2 move = default)
    {
        while (lift != null) Wait(0);
        var go = Named(name, true);
        if (go == null || go.transform.lossyScale.x == 0 || go.transform.lossyScale.y == 0) return "no active object " + name + "\n";
        var under = new List<Collider>();
        for (var t = go.transform; t != null; t = t.parent)
            if (t.GetComponent<Collider>() is Collider c) under.Insert(0, c);
        var target = under.Count == 0 ? TakesTouch(go.transform)?.gameObject ?? go : under.FirstOrDefault(c => c.enabled)?.gameObject;
        // A disabled button's collider is off (or, without one, the button itself is off), so the touch misses it.
        if (target == null || target.GetComponent<UIImageButton>() is UIImageButton b && !b.isEnabled) return "disabled " + name + "\n";
        var panel = NGUITools.FindInParents<UIDraggablePanel>(go);
        if (move != Vector2.zero && panel == null) return "no draggable panel over " + name + "\n";
        var p = go.transform.position;
        EngineHost.TouchDown(new Vector3(p.x, p.y, 0f), under);
        target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (move != Vector2.zero)
        {
            var step = new Vector2(move.x / DragFrames, move.y / DragFrames);
            panel.Press(true);
            for (int i = 0; i < DragFrames; i++)
            {
                Wait(0);
                target.SendMessage("OnDrag", step, SendMessageOptions.DontRequireReceiver);
                panel.Drag(step);
            }
        }
        lift = () =>
        {
            EngineHost.TouchUp();
            target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            if (move != Vector2.zero) panel.Press(false);
            else target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        };
        liftAt = DateTime.Now.AddSeconds(hold);
        Frame();
        return "";
    }

    // The nearest of the object and its parents with a behaviour that takes OnClick or OnPress (a UIEventListener, a row's own OnClick).
    static Transform TakesTouch(Transform t) => t == null || t.GetComponents<MonoBehaviour>().Any(b =>
        b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(m => m.Name == "OnClick" || m.Name == "OnPress")) ? t : TakesTouch(t.parent);

    /// <summary>Typing as the phone's keyboard does: the field (a UIInput) is emptied and the text arrives as typed
    /// input (OnInput), which the input and the game's own listeners on the field take.</summary>
    static string TypeText(string name, string text)
    {
        var go = Named(name, false);
        if (go == null) return "no active object " + name + "\n";
        var input = go.GetComponent<UIInput>();
        if (input == null) return "no input on " + name + "\n";
        if (go.GetComponent<Collider>() is Collider c && !c.enabled) return "disabled " + name + "\n";
        input.text = "";
        go.SendMessage("OnInput", text, SendMessageOptions.DontRequireReceiver);
        return "";
    }

    /// <summary>The scene's name and its active objects (under the named one, if given) as an indented tree.</summary>
    public static string Show(string name = null)
    {
        var sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
        if (name != null)
        {
            var go = Named(name, false);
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
        var sprite = go.GetComponent<UISprite>();
        if (sprite != null && sprite.enabled && sprite.spriteName != "") sb.Append(" sprite=" + sprite.spriteName);
        var texture = go.GetComponent<UITexture>();
        if (texture != null && texture.enabled && texture.mainTexture != null && !string.IsNullOrEmpty(texture.mainTexture.name)) sb.Append(" texture=" + texture.mainTexture.name);
        sb.Append('\n');
        for (int i = 0; i < go.transform.childCount; i++) ShowTree(go.transform.GetChild(i).gameObject, depth + 1, sb);
    }
}
