// Stand-in for the Unity engine: objects, components and transforms, with the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Gone => false;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destroying a component casts it to GameObject and throws here, unlike Unity, which
        /// removes only that component.
        /// </summary>
        public static void Destroy(Object obj) => Player.destroying.Add((GameObject)obj);
        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Player.Active().SelectMany(go => go.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool gone, kept, awoken;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal override bool Gone => gone;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Player.roots.Add(transform);
        }

        public static GameObject Find(string name) => Player.Active().FirstOrDefault(go => go.name == name);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// No Awake or OnEnable runs here when a component is added, whereas Unity calls them at
        /// once on an active object.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            var was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && !Player.building)
            {
                Player.Toggle(this, value);
            }
        }

        public void SendMessage(string method, object value)
        {
            foreach (var component in components.ToArray())
            {
                Player.Call(component, method, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Gone => gameObject.gone;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs to the first yield at once; the rest runs in the frames' coroutine step.
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Player.Routine { owner = this, steps = routine };
            Player.routines.Add(running);
            Player.Step(running);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;
        public int childCount => children.Count;
        List<Transform> Siblings => parent == null ? Player.roots : parent.children;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Local position, scale and rotation stay as they were, unlike Unity's SetParent, which by
        /// default keeps the world position.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Siblings.Remove(this);
            parent = newParent;
            Siblings.Add(this);
        }

        public int GetSiblingIndex() => Siblings.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            Siblings.Remove(this);
            Siblings.Insert(index, this);
        }
    }
}
