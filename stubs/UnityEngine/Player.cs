// Stand-in for the Unity engine: the player loop that a host drives - scenes, frames, coroutines, clicks, drags
// and the screen printed as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int wakeFrame;
            public double wakeTime;
        }

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static bool building;
        internal static string sceneToLoad;
        internal static int frame;
        static double time;
        public static bool Quitted;

        public static void Register(string scene, Action build) => builders[scene] = build;

        // Destroys every object and forgets the saved values, for a fresh start.
        public static void Reset()
        {
            foreach (var root in roots.ToArray())
            {
                Kill(root.gameObject);
            }
            destroying.Clear();
            routines.Clear();
            sceneToLoad = null;
            Quitted = false;
            PlayerPrefs.DeleteAll();
        }

        public static void Frame()
        {
            frame++;
            // Time moves by exactly Time.deltaTime each frame, so one second is always 50 frames;
            // Unity measures the real frame time.
            time = frame * (double)Time.deltaTime;
            var scripts = Active().SelectMany(go => go.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.Where(s => !s.Gone && s.gameObject.activeInHierarchy))
            {
                Call(script, "Update");
            }
            foreach (var routine in routines.ToArray())
            {
                if (routines.Contains(routine) && frame >= routine.wakeFrame && time >= routine.wakeTime - 1e-6)
                {
                    Step(routine);
                }
            }
            FlushDestroyed();
            if (sceneToLoad != null)
            {
                Load();
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Quitted; i++)
            {
                Frame();
            }
        }

        public static string Click(string name)
        {
            var button = Active().Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null && b.gameObject.name == name);
            if (button == null)
            {
                return "no button " + name;
            }
            if (!button.interactable)
            {
                return name + " is locked";
            }
            button.onClick.Invoke();
            return null;
        }

        public static string Drag(string name, float x, float y)
        {
            var target = Active().FirstOrDefault(go => go.name == name && go.GetComponent<BoxCollider2D>() is BoxCollider2D c && c.enabled);
            if (target == null)
            {
                return name + " cannot be dragged";
            }
            Input.mousePosition = new Vector3(x, y, 0);
            // Unity sends these on separate frames as the mouse is pressed, held and released over
            // a collider; here all three go in one call to the object found by name, with a single
            // OnMouseDrag.
            foreach (var message in new[] { "OnMouseDown", "OnMouseDrag", "OnMouseUp" })
            {
                target.SendMessage(message, null);
            }
            return null;
        }

        // Each active object on a line, indented two spaces a level, with what it shows.
        public static string Show()
        {
            var screen = new StringBuilder();
            foreach (var root in roots)
            {
                Print(screen, root.gameObject, 0);
            }
            return screen.ToString().TrimEnd();
        }

        static void Print(StringBuilder screen, GameObject go, int depth)
        {
            if (!go.activeSelf)
            {
                return;
            }
            screen.Append(new string(' ', 2 * depth)).Append(go.name);
            if (go.GetComponent<Text>() is Text text)
            {
                screen.Append(" \"").Append(text.text).Append('"');
            }
            var sprite = go.GetComponent<SpriteRenderer>()?.sprite ?? go.GetComponent<Image>()?.sprite;
            if (sprite != null)
            {
                screen.Append(" sprite=").Append(sprite.name);
            }
            if (go.GetComponent<Button>() is Button button && !button.interactable)
            {
                screen.Append(" locked");
            }
            if (go.transform.localEulerAngles.z != 0)
            {
                screen.Append(" tilt=").Append(go.transform.localEulerAngles.z.ToString(CultureInfo.InvariantCulture));
            }
            if (go.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying)
            {
                screen.Append(" playing");
            }
            screen.AppendLine();
            foreach (var child in go.transform.children)
            {
                Print(screen, child.gameObject, depth + 1);
            }
        }

        internal static IEnumerable<GameObject> Active()
        {
            var stack = new Stack<Transform>(Enumerable.Reverse(roots));
            while (stack.Count > 0)
            {
                var go = stack.Pop().gameObject;
                if (go.activeSelf)
                {
                    yield return go;
                    foreach (var child in Enumerable.Reverse(go.transform.children))
                    {
                        stack.Push(child);
                    }
                }
            }
        }

        // Calls a script's message by reflection, public or private; an exception is logged and the frame goes on.
        internal static void Call(object target, string method, params object[] args)
        {
            var found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                found?.Invoke(target, found.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        internal static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.steps.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.wakeFrame = frame + 1;
            routine.wakeTime = routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        // OnEnable or OnDisable down the objects whose state in the hierarchy changed; Awake on the first activation.
        internal static void Toggle(GameObject go, bool on, bool top = true)
        {
            if (!top && !go.activeSelf)
            {
                return;
            }
            if (on || go.awoken)
            {
                var first = on && !go.awoken;
                go.awoken = true;
                foreach (var component in go.components.ToArray())
                {
                    if (first)
                    {
                        Call(component, "Awake");
                    }
                    Call(component, on ? "OnEnable" : "OnDisable");
                    if (!on)
                    {
                        routines.RemoveAll(r => r.owner == component);
                    }
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                Toggle(child.gameObject, on, false);
            }
        }

        // After a scene's builder has set every field: Awake and OnEnable for its active objects.
        static void Awaken(GameObject go)
        {
            if (!go.activeSelf)
            {
                return;
            }
            if (!go.awoken)
            {
                go.awoken = true;
                foreach (var component in go.components.ToArray())
                {
                    Call(component, "Awake");
                    Call(component, "OnEnable");
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        static void FlushDestroyed()
        {
            foreach (var go in destroying.ToArray().Where(go => !go.gone))
            {
                if (go.activeInHierarchy)
                {
                    Toggle(go, false);
                }
                Kill(go);
            }
            destroying.Clear();
        }

        /// <summary>
        /// No OnDestroy is sent to the scripts of a killed object, unlike Unity.
        /// </summary>
        static void Kill(GameObject go)
        {
            go.gone = true;
            (go.transform.parent?.children ?? roots).Remove(go.transform);
            routines.RemoveAll(r => r.owner.gameObject == go);
            foreach (var child in go.transform.children.ToArray())
            {
                Kill(child.gameObject);
            }
        }

        static void Load()
        {
            var build = builders[sceneToLoad];
            sceneToLoad = null;
            destroying.AddRange(roots.Select(root => root.gameObject).Where(go => !go.kept));
            FlushDestroyed();
            var kept = roots.ToList();
            building = true;
            build();
            building = false;
            foreach (var root in roots.Except(kept).ToList())
            {
                Awaken(root.gameObject);
            }
            FlushDestroyed();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Player.sceneToLoad = sceneName;
    }
}
