// Stand-in for Unity's Time, Application, Screen, Input, Debug, SystemInfo and Camera. Time is the frame
// loop's clock (advanced by Engine.RunFrame); Screen defaults to 1080x1920;
// Input's mouse state is fed by SetMouseButton/mousePosition and turned into Down/Up edges each frame;
// Debug writes to standard output; Camera does orthographic screen/viewport/world conversions (camera
// rotation ignored), and Camera.main makes a "Main Camera" (orthographic size 5 at z = -10) when the
// scene has none, standing in for the camera every Unity scene has.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            unscaledTime += dt;
            Input.BeginFrame();
        }
        internal static void ResetClock()
        {
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
            frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f;
        }
    }


    public static class Application
    {
        static string _dataPath, _persistentDataPath;
        public static int targetFrameRate { get; set; } = -1;
        // Unity's Assets folder stand-in; every Resources folder beneath it is searched by Resources.Load.
        public static string dataPath
        {
            get { return _dataPath ?? (_dataPath = Path.Combine(AppContext.BaseDirectory, "Assets")); }
            set { _dataPath = value; }
        }
        public static string persistentDataPath
        {
            get { return Dir(_persistentDataPath ?? (_persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData"))); }
            set { _persistentDataPath = value; }
        }
        public static string version { get; set; } = "1.0";
        static string Dir(string p) { Directory.CreateDirectory(p); return p; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3], pending = new bool[3], down = new bool[3], up = new bool[3];
        // The pointer position in screen pixels (origin bottom-left); set by the host that feeds input.
        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool GetMouseButton(int button) { return held[button]; }
        // Host side: the button state from the next frame on (Down/Up are true for the frame the state changes in).
        public static void SetMouseButton(int button, bool pressed) { pending[button] = pressed; }
        public static void SetMouse(Vector2 screenPosition, bool pressed) { mousePosition = screenPosition; SetMouseButton(0, pressed); }
        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++) { down[i] = pending[i] && !held[i]; up[i] = !pending[i] && held[i]; held[i] = pending[i]; }
        }
        internal static void ResetState()
        {
            for (int i = 0; i < 3; i++) held[i] = pending[i] = down[i] = up[i] = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        static readonly object gate = new object();
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args)); }
        static void Write(string prefix, object message)
        {
            lock (gate) Console.Out.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }
    }

    public static class SystemInfo
    {
        // A stable generated id, kept in a file under Application.persistentDataPath (survives PlayerPrefs.DeleteAll).
        public static string deviceUniqueIdentifier
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "device_id");
                string id = File.Exists(file) ? File.ReadAllText(file).Trim() : "";
                if (id.Length == 0) { id = Guid.NewGuid().ToString("N"); File.WriteAllText(file, id); }
                return id;
            }
        }
    }


    public sealed class Camera : Behaviour
    {
        float? _aspect;
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get { return _aspect ?? (float)Screen.width / Screen.height; } set { _aspect = value; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject g in GameObject.All())
                {
                    if (!g.activeInHierarchy) continue;
                    var c = (Camera)g.GetComponentRaw(typeof(Camera));
                    if (c == null || !c.enabled) continue;
                    if (g.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                if (first != null) return first;
                var go = new GameObject("Main Camera") { tag = "MainCamera" };
                go.transform.position = new Vector3(0f, 0f, -10f);
                return go.AddComponent<Camera>();
            }
        }

        Vector3 Center { get { return transform.position; } }
        float HalfW { get { return orthographicSize * aspect; } }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = Center;
            return new Vector3((p.x - c.x) / (2f * HalfW) + 0.5f, (p.y - c.y) / (2f * orthographicSize) + 0.5f, p.z - c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = Center;
            return new Vector3(c.x + (v.x - 0.5f) * 2f * HalfW, c.y + (v.y - 0.5f) * 2f * orthographicSize, c.z + v.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z); }
        public Vector3 ViewportToScreenPoint(Vector3 v) { return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
    }
}
