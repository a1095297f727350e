// Stand-in for Unity's GameObject: components, active state, tag and layer, lookups by name and
// tag, SendMessage. Missing engine, UI and TextMeshPro components come back as blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Models a game object as a list of components headed by its own RectTransform. Lookups,
    /// activeInHierarchy and SendMessageUpwards walk the parent chain, while the public
    /// constructors, AddComponent and SetActive report to Engine.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;
        /// <summary>A prefab: never in a scene, never sent messages; Instantiate makes live copies.</summary>
        internal bool isAsset;
        string tagValue = "Untagged";

        public Transform transform { get; }
        public int layer { get; set; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true)
        {
            Engine.Introduce(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
                AddComponent(t);
        }

        /// <summary>An object not yet known to the engine (Instantiate's copies, prefabs).</summary>
        internal GameObject(string name, bool quiet)
        {
            this.name = name;
            transform = new RectTransform();
            transform.Attach(this);
            components.Add(transform);
        }

        public string tag
        {
            get => tagValue;
            // Any string is accepted here, unlike Unity, which throws for a tag not defined in the
            // project.
            set => tagValue = value;
        }

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfValue)
                        return false;
                return !destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue)
                return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy)
                Engine.ActiveChanged(this, !was);
        }

        public bool CompareTag(string tag) => tagValue == tag;

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            // A missing concrete component type from the engine's own assembly is added and
            // returned here, unlike Unity, which returns null.
            return Placeholder(type);
        }

        /// <summary>Scene content the scene does not hold: a blank engine or UI component stands in.</summary>
        internal Component Placeholder(Type type)
        {
            if (type.Assembly != typeof(Object).Assembly || type.IsAbstract || !typeof(Component).IsAssignableFrom(type) || destroyed)
                return null;
            return AddComponent(type);
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (Transform t in transform.Hierarchy())
                if (includeInactive || t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components)
                        if (c is T found)
                            return found;
            // With no match, a placeholder stands in as it does in GetComponent, where Unity
            // returns null.
            return (T)(object)Placeholder(typeof(T));
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            transform.Hierarchy().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components)
                    if (c is T found)
                        return found;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = AddComponentQuiet(type);
            Engine.Introduce(c);
            return c;
        }

        internal Component AddComponentQuiet(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform))
                return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                received |= Engine.Send(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {methodName} has no receiver on {name}");
        }

        /// <summary>SendMessage to this object and each of its parents in turn.</summary>
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    received |= Engine.Send(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessageUpwards {methodName} has no receiver on {name}");
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.Matches(name));

        /// <summary>
        /// An undefined tag simply finds nothing here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.tag == tag);

        /// <summary>A name, or a path such as "Canvas/Panel/Play" matched from the end.</summary>
        internal bool Matches(string nameOrPath)
        {
            if (!nameOrPath.Contains('/'))
                return name == nameOrPath;
            string path = transform.Path();
            return path == nameOrPath.TrimStart('/') || path.EndsWith("/" + nameOrPath);
        }
    }
}
