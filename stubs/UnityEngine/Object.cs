// Stand-in for Unity's Object, ScriptableObject and the serialization attributes: names, cloning
// with Instantiate (a hierarchy with its components and serialized field values, references inside
// the clone pointing at the clone), Destroy at the end of the frame, DontDestroyOnLoad, the
// FindObjectOfType lookups, and Unity's null check that treats a destroyed object as null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] readonly int id = ++nextId;
        string objectName = string.Empty;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public int GetInstanceID() => id;

        public override string ToString() => name;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => id;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            (T)Clone(original, parent, false, null, null);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object =>
            (T)Clone(original, parent, worldPositionStays, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Clone(original, null, false, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Clone(original, parent, false, position, rotation);

        public static void Destroy(Object obj) => Destroy(obj, 0);

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
                Engine.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
                go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                if (go is T g)
                    found.Add(g);
                found.AddRange(go.components.OfType<T>());
            }
            return found.ToArray();
        }

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                Serializer.CopyFields(so, copy, new Dictionary<Object, Object>(), true);
                copy.name = so.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Serializer.CloneHierarchy(source, map);
            clone.name = source.name + "(Clone)";
            if (parent != null)
                clone.transform.SetParent(parent, worldStays);
            if (position.HasValue)
                clone.transform.position = position.Value;
            if (rotation.HasValue)
                clone.transform.rotation = rotation.Value;
            Engine.Introduce(clone);
            return map[original];
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// No Awake or OnEnable runs on the new instance here, unlike Unity, which calls them when
        /// CreateInstance makes a ScriptableObject.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute() { }
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>What Instantiate copies, as Unity's serializer would.</summary>
    static class Serializer
    {
        internal static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var pairs = new List<(GameObject from, GameObject to)>();
            GameObject root = CopyObjects(source, null, map, pairs);
            foreach (var (from, to) in pairs)
            {
                to.transform.CopyFrom(from.transform);
                for (int i = 1; i < from.components.Count; i++)
                    CopyFields(from.components[i], to.components[i], map, from.components[i].GetType().Assembly == typeof(Object).Assembly);
            }
            return root;
        }

        static GameObject CopyObjects(GameObject from, Transform parent, Dictionary<Object, Object> map, List<(GameObject, GameObject)> pairs)
        {
            var to = new GameObject(from.name, true);
            to.tag = from.tag;
            to.layer = from.layer;
            to.activeSelfValue = from.activeSelf;
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (Component c in from.components.Skip(1))
                map[c] = to.AddComponentQuiet(c.GetType());
            pairs.Add((from, to));
            if (parent != null)
                to.transform.AttachQuiet(parent);
            foreach (Transform child in from.transform.children.ToArray())
                CopyObjects(child.gameObject, to.transform, map, pairs);
            return to;
        }

        /// <summary>
        /// Copies the fields Unity serializes (all fields for the engine's own components), pointing
        /// references to objects inside the cloned hierarchy at their clones.
        /// </summary>
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map, bool allFields)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                                              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly && !allFields)
                        continue;
                    bool serialized = allFields || (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType);
                    if (serialized)
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsArray)
                return IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) ||
                   t.IsValueType && !t.IsGenericType || t.IsDefined(typeof(SerializableAttribute), false) ||
                   t.Assembly == typeof(Object).Assembly && !t.IsInterface;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                // A null field stays null in the clone, unlike Unity's serializer, which has no
                // null for a field holding a serializable class and gives the copy a fresh empty
                // instance instead.
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object c) ? c : o;
                case Events.UnityEventBase e:
                    return e.CloneFor(map);
                case Array a:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++)
                        arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case System.Collections.IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var list = (System.Collections.IList)Activator.CreateInstance(v.GetType());
                    foreach (object item in l)
                        list.Add(CopyValue(item, map));
                    return list;
            }
            Type t = v.GetType();
            // The game's own serializable classes are copied; the runtime's collections are shared.
            if (!t.IsValueType && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate))
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(v, copy, map, false);
                return copy;
            }
            return v;
        }
    }
}
