// The host's part of the engine stand-in (not Unity API): what the Player (stubs/Player) sets up and drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Scene table: the builder of a scene (it creates the scene's root objects), or null when the name is not in the table.</summary>
        public static Func<string, Action> FindScene;
        /// <summary>Prefab table: the component type a Resources path's prefab carries, or null when the path is no prefab.</summary>
        public static Func<string, Type> FindPrefab;
        /// <summary>Sets what a component's scene object or prefab holds beyond blank children (arrays, components on
        /// its children, row templates); called when the component is added, before Awake.</summary>
        public static Action<Component> Setup;
        /// <summary>Resources folders (prefix, e.g. "Effects/") whose untyped loads are art: a blank GameObject named after the asset.</summary>
        public static readonly List<string> ArtFolders = new List<string>();
        /// <summary>Art assets by path (e.g. "Effects/BattleCommon/fx_00_00002_0") that a LoadAll of their folder answers.</summary>
        public static readonly HashSet<string> ArtAssets = new HashSet<string>();
        /// <summary>Folder of the shipped text assets (src/Resources, copied next to the program).</summary>
        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>What Application.persistentDataPath answers.</summary>
        public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "player-data");
        /// <summary>Where Debug output and logged exceptions go.</summary>
        public static TextWriter Log = Console.Error;
        /// <summary>Exceptions thrown by game methods the engine called (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Application.OpenURL calls.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>Application.Quit calls.</summary>
        public static int QuitCalls;

        /// <summary>Runs one frame: Start, Update, coroutines, Invoke timers, LateUpdate, end-of-frame coroutines, destroys, level load.</summary>
        public static void Frame() => Engine.Frame();

        /// <summary>Loads a scene now, as Application.LoadLevel does at the end of a frame.</summary>
        public static void LoadScene(string name) { Time.Refresh(); Engine.pendingScene = name; Engine.LoadScene(); }

        /// <summary>The key is down, held and released during the next frame.</summary>
        public static void PressKey(KeyCode key) => Input.pressed.Add(key);

        /// <summary>The touch (left button) goes down on a screen point above these colliders (front first): what
        /// Input.mousePosition and Physics.Raycast answer until the next touch.</summary>
        public static void TouchDown(Vector3 point, IEnumerable<Collider> under)
        {
            Input.touchPoint = point;
            Physics.underTouch.Clear();
            Physics.underTouch.AddRange(under);
            Input.Touch(true);
        }

        /// <summary>The touch comes up where it went down.</summary>
        public static void TouchUp() => Input.Touch(false);

        /// <summary>Where the calls the game makes to the phone (the Android activity, the SDK stand-ins) are told, one line each.</summary>
        public static Action<string> PhoneCall;

        /// <summary>Records a call the game made to the phone in that SDK's list and tells it as "who: call".</summary>
        public static void RecordPhoneCall(List<string> calls, string who, string call)
        {
            calls.Add(call);
            PhoneCall?.Invoke(who + ": " + call);
        }

        /// <summary>The scene's root objects (active or not), in creation order.</summary>
        public static List<GameObject> Roots => Engine.objects.Where(g => !g.destroyed && g.transform.parentT == null).ToList();

        /// <summary>Sends OnApplicationQuit to every behaviour, as Unity does when the player quits.</summary>
        public static void ApplicationQuit()
        {
            foreach (var b in Engine.behaviours.ToList()) if (!b.destroyed) Engine.Call(b, "OnApplicationQuit");
        }

        /// <summary>Destroys every object (also DontDestroyOnLoad ones) and clears timers, coroutines, input and records.</summary>
        public static void Reset()
        {
            foreach (var go in Roots) Engine.DestroyNow(go);
            Engine.objects.Clear(); Engine.behaviours.Clear(); Engine.pendingStart.Clear(); Engine.pendingAwake.Clear();
            Engine.coroutines.Clear(); Engine.invokes.Clear(); Engine.destroyQueue.Clear();
            Engine.pendingScene = null; Engine.pendingOperation = null; Engine.batch = 0;
            Input.pressed.Clear(); Input.current.Clear(); Physics.underTouch.Clear(); Input.touchHeld = false;
            Errors.Clear(); OpenedUrls.Clear(); QuitCalls = 0; AndroidJavaObject.Calls.Clear();
            Application.loadedLevelName = "";
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Log.WriteLine(e);
        }
    }
}
