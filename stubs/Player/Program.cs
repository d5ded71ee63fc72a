// Stand-in for the Unity player (not a Unity type): the start program. `Player SCENE` creates the start object of
// the scene from its placeholder Resources/Scenes/SCENE.prefab (Main: Main; Editor: Game.Editor, in the scene
// "BotEditor"), runs one
// frame on the UnityEngine stand-in's frame loop, then reads typed commands from standard input, one a line:
//   down X Y | move X Y | up X Y   press, move, release the finger at world point (X, Y) (the mouse, via Camera.main)
//   click NAME                     invoke the Button of the active object NAME (or path A/B)
//   drag NAME X Y                  drag the list item NAME out of its scroll list and let go at world point (X, Y)
//   call NAME METHOD [ARGS]        call a public method of a component of the active object NAME
//   call TYPE.METHOD [ARGS]        call a public method of the first active component of type TYPE
//   frames N                       run N frames, paced at the target frame rate (so the server can answer)
//   pause | resume                 OnApplicationPause(true / false)
//   tree                           the active objects with their components
//   entities CONTEXT [COMPONENT]   the entities of a context (Game, Player, Ui, ...) with their components, or
//                                  those that have COMPONENT with its values
//   quit                           end (so does the end of the input)
// Each command other than frames, tree and entities is followed by one frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Entitas;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace StartProgram
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = args.Length > 0 ? args[0] : "";
            Engine.EnsureContext();
            if (scene != "Main" && scene != "Editor")
            {
                Console.Error.WriteLine("usage: Player Main|Editor");
                return 2;
            }
            SceneManager.activeSceneName = scene == "Editor" ? "BotEditor" : "Main";
            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scenes/" + scene)).name = scene;
            Engine.RunFrame();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                if (words[0] == "quit") break;
                try
                {
                    if (Run(words)) Engine.RunFrame();
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message);
                }
            }
            return 0;
        }

        // Runs one command; true when a frame should follow.
        static bool Run(string[] w)
        {
            switch (w[0])
            {
                case "down":
                case "move":
                case "up":
                    Vector3 world = new Vector3(Number(w[1]), Number(w[2]), 0f);
                    Input.SetMouse(Camera.main.WorldToScreenPoint(world), w[0] != "up");
                    return true;
                case "click":
                    Click(w[1]);
                    return true;
                case "drag":
                    Drag(w[1], new Vector3(Number(w[2]), Number(w[3]), 0f));
                    return true;
                case "call":
                    Call(w);
                    return true;
                case "pause":
                case "resume":
                    Engine.Pause(w[0] == "pause");
                    return true;
                case "frames":
                    Frames(int.Parse(w[1], CultureInfo.InvariantCulture));
                    return false;
                case "tree":
                    foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
                        if (go.transform.parent == null) Print(go.transform, 0);
                    return false;
                case "entities":
                    Entities(w[1], w.Length > 2 ? w[2] : null);
                    return false;
                default:
                    Console.WriteLine("unknown command: " + w[0]);
                    return false;
            }
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static void Frames(int n)
        {
            float step = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Stopwatch clock = Stopwatch.StartNew();
            for (int i = 1; i <= n; i++)
            {
                Engine.RunFrame();
                int wait = (int)(i * step * 1000f - clock.ElapsedMilliseconds);
                if (wait > 0) Thread.Sleep(wait);
            }
        }

        static GameObject Find(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null) throw new ArgumentException("no active object " + name);
            return go;
        }

        // The event system's part for a list item: the object is pressed, dragged sideways out of the scroll list of its menu and
        // let go over the world point (the mouse follows, so the game sees the finger there).
        static void Drag(string name, Vector3 world)
        {
            GameObject item = Find(name);
            ScrollRect list = null;
            for (Transform t = item.transform; t != null && list == null; t = t.parent)
                foreach (ScrollRect r in t.GetComponentsInChildren<ScrollRect>()) { list = r; break; }
            if (list == null) throw new ArgumentException(name + " is not in a scroll list");
            Vector2 to = Camera.main.WorldToScreenPoint(world);
            var drag = new UnityEngine.EventSystems.PointerEventData(null) { selectedObject = item, position = to - new Vector2(50, 0) };
            list.OnBeginDrag(drag);
            drag.position = to;
            list.OnDrag(drag);
            Input.SetMouse(to, true);
            Engine.RunFrames(2);
            Input.SetMouse(to, false);
            list.OnEndDrag(drag);
        }

        // Of several active buttons of that name (buildings repeat theirs), the first one that can be pressed.
        static void Click(string name)
        {
            var buttons = new List<Button>(Find(name).GetComponents<Button>());
            if (!name.Contains("/"))
                foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>())
                    if (b.gameObject.name == name && b.gameObject.activeInHierarchy && !buttons.Contains(b)) buttons.Add(b);
            if (buttons.Count == 0) throw new ArgumentException("no Button on " + name);
            Button button = buttons.Find(b => b.interactable);
            if (button == null) Console.WriteLine(name + " is not interactable");
            else button.onClick.Invoke();
        }

        static void Call(string[] w)
        {
            var targets = new List<Component>();
            string method;
            int first;
            int dot = w[1].LastIndexOf('.');
            if (dot > 0)
            {
                string type = w[1].Substring(0, dot);
                method = w[1].Substring(dot + 1);
                first = 2;
                foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
                    if (c.GetType().Name == type || c.GetType().FullName == type) targets.Add(c);
            }
            else
            {
                method = w[2];
                first = 3;
                targets.AddRange(Find(w[1]).GetComponents<Component>());
            }
            var args = new List<string>();
            for (int i = first; i < w.Length; i++) args.Add(w[i]);

            foreach (Component target in targets)
                foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    List<string> a = args;
                    // Extra words go to a last string parameter: `call nameField set_text Sir Aldric`.
                    if (ps.Length > 0 && ps.Length < args.Count && ps[ps.Length - 1].ParameterType == typeof(string))
                    {
                        a = args.GetRange(0, ps.Length - 1);
                        a.Add(string.Join(" ", args.GetRange(ps.Length - 1, args.Count - ps.Length + 1)));
                    }
                    if (m.Name != method || m.ContainsGenericParameters || ps.Length != a.Count) continue;
                    var values = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++)
                        values[i] = ps[i].ParameterType.IsEnum ? Enum.Parse(ps[i].ParameterType, a[i], true)
                            : Convert.ChangeType(a[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
                    object result = m.Invoke(target, values);
                    if (result != null && !(result is Task)) Console.WriteLine(result);
                    return;
                }
            throw new ArgumentException("no active component with a public method " + method + " taking " + args.Count + " argument(s)");
        }

        static void Print(Transform t, int depth)
        {
            var names = new List<string>();
            foreach (Component c in t.GetComponents<Component>())
                if (!(c is Transform)) names.Add(c.GetType().Name);
            Console.WriteLine(new string(' ', depth * 2) + t.name + (names.Count > 0 ? " [" + string.Join(", ", names) + "]" : ""));
            foreach (Transform child in t)
                if (child.gameObject.activeSelf) Print(child, depth + 1);
        }

        // Every entity of the context with its component names; with a component name, the entities that have it
        // with that component's values.
        static void Entities(string context, string component)
        {
            foreach (IContext c in Contexts.sharedInstance.allContexts)
            {
                if (!string.Equals(c.contextInfo.name, context, StringComparison.OrdinalIgnoreCase)) continue;
                var entities = new List<IEntity>();
                foreach (object e in (Array)c.GetType().GetMethod("GetEntities", Type.EmptyTypes).Invoke(c, null)) entities.Add((IEntity)e);
                entities.Sort((a, b) => a.creationIndex.CompareTo(b.creationIndex));
                int index = component == null ? -1 : Array.IndexOf(c.contextInfo.componentNames, component);
                foreach (IEntity e in entities)
                {
                    if (index < 0) { Console.WriteLine(e); continue; }
                    if (!e.HasComponent(index)) continue;
                    IComponent value = e.GetComponent(index);
                    var fields = new List<string>();
                    foreach (FieldInfo f in value.GetType().GetFields()) fields.Add(f.Name + "=" + Show(f.GetValue(value)));
                    Console.WriteLine(e.ToString().Split('(')[0] + " " + component + " " + string.Join(" ", fields));
                }
                return;
            }
            Console.WriteLine("unknown context: " + context);
        }

        static string Show(object v)
        {
            if (v is System.Collections.IDictionary d)
            {
                var parts = new List<string>();
                foreach (System.Collections.DictionaryEntry p in d) parts.Add(p.Key + ":" + p.Value);
                return "{" + string.Join(", ", parts) + "}";
            }
            return v == null ? "null" : v.ToString();
        }
    }
}
