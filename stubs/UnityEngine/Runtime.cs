// Stand-in for Unity's runtime statics (Time, Input, Application, Screen, SystemInfo, Debug, GUILayout, Physics), yield instructions and attributes.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
        // Scene loads outside a frame see the current time, as a level load inside Unity's frame does.
        internal static void Refresh() => time = realtimeSinceStartup;
        internal static void BeginFrame()
        {
            float now = realtimeSinceStartup;
            deltaTime = frameCount == 0 ? 0.02f : Math.Min(now - time, 0.3333333f);
            time = now;
            frameCount++;
        }
    }

    public enum KeyCode
    {
        None = 0, Escape = 27,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), current = new HashSet<KeyCode>();
        internal static void BeginFrame() { current.Clear(); current.UnionWith(pressed); pressed.Clear(); }
        internal static void EndFrame() => current.Clear();

        // The Player's touch (the left button): it stays where it went down; its going down or up is seen from then
        // until the end of the next frame.
        internal static Vector3 touchPoint;
        internal static bool touchHeld;
        internal static int touchDownUntil = -1, touchUpUntil = -1;
        internal static void Touch(bool down)
        {
            touchHeld = down;
            if (down) touchDownUntil = Time.frameCount + 1; else touchUpUntil = Time.frameCount + 1;
        }

        // A key the Player typed goes down and up within one frame.
        public static bool GetKeyDown(KeyCode key) => current.Contains(key);
        public static bool GetKeyUp(KeyCode key) => current.Contains(key);
        public static bool GetKey(KeyCode key) => current.Contains(key);
        public static bool GetMouseButtonDown(int button) => current.Contains(KeyCode.Mouse0 + button) || button == 0 && Time.frameCount <= touchDownUntil;
        public static bool GetMouseButtonUp(int button) => current.Contains(KeyCode.Mouse0 + button) || button == 0 && Time.frameCount <= touchUpUntil;
        public static bool GetMouseButton(int button) => current.Contains(KeyCode.Mouse0 + button) || button == 0 && touchHeld;
        public static Vector3 mousePosition => touchPoint;
    }

    public static class Application
    {
        public static bool isPlaying => true;
        public static bool runInBackground { get; set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static string persistentDataPath => EngineHost.PersistentDataPath;

        // The level is built from the Player's scene table at the end of the frame.
        public static void LoadLevel(string name) { Engine.pendingScene = name; Engine.pendingOperation = null; }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation();
            Engine.pendingScene = name;
            Engine.pendingOperation = op;
            return op;
        }
        public static void OpenURL(string url) => EngineHost.OpenedUrls.Add(url);
        public static void Quit() => EngineHost.QuitCalls++;
    }

    public static class Screen
    {
        public static int width => 640;
        public static int height => 960;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
    }

    public static class SystemInfo
    {
        public static string deviceModel => "Player stand-in";
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.Log.WriteLine(message);
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => EngineHost.Log.WriteLine("Warning: " + message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => EngineHost.Log.WriteLine("Error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception exception) => EngineHost.Log.WriteLine(exception);
        public static void LogException(Exception exception, Object context) => LogException(exception);
    }

    // Nothing is drawn: immediate-mode GUI shows nothing and no button is pressed.
    public static class GUILayout
    {
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static bool Button(string text) => false;
        public static void Label(string text) { }
    }

    // There is no physics scene: what lies under the Player's touch point is the list of colliders the Player gives
    // with the touch, front first. A ray through that point hits the first of them that is enabled and active;
    // any other ray hits nothing.
    public static class Physics
    {
        internal static readonly List<Collider> underTouch = new List<Collider>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            if (ray.origin.x != Input.touchPoint.x || ray.origin.y != Input.touchPoint.y) return false;
            foreach (var c in underTouch)
                if (c != null && c.enabled && c.gameObject.activeInHierarchy)
                {
                    hitInfo = new RaycastHit { collider = c, point = c.transform.position, distance = c.transform.position.z - ray.origin.z };
                    return true;
                }
            return false;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) => Raycast(ray, out hitInfo, distance);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal string methodName;
        internal object wait;
        internal int waitFrame;
        internal bool waitInEndOfFrame, done;
        internal float waitUntil;
        internal Coroutine() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
        public AddComponentMenu(string menuName, int order) { }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type[] types;
        public RequireComponent(Type requiredComponent) { types = new[] { requiredComponent }; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { types = new[] { requiredComponent, requiredComponent2 }; }
    }
}
