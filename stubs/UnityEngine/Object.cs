// Stand-in for Unity's UnityEngine.Object, Component, Behaviour, MonoBehaviour and coroutines: object identity, destroy, find, instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal long seq;
        [NonSerialized] string objectName = "";

        public Object()
        {
            Engine.Track(this);
        }

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            // Equals compares references only, so a destroyed object does not equal null here,
            // whereas Unity's Equals treats a destroyed object as null the same way == does.
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>
        /// Destroy takes effect at once, as DestroyImmediate would, whereas Unity's Destroy waits
        /// until the current frame's update loop has finished, so the object stays usable until
        /// then.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.Detach();
                DestroyTree(go);
                Engine.StopCoroutines(c => c.owner.destroyed);
            }
            else if (obj is Transform)
            {
                Engine.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                Engine.components.Remove(c);
                c.destroyed = true;
                Engine.StopCoroutines(r => r.owner == (object)c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        public static void Destroy(Object obj, float t)
        {
            if (t <= 0f)
            {
                Destroy(obj);
                return;
            }
            if (!(obj is null))
            {
                Engine.delayedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        static void DestroyTree(GameObject go)
        {
            go.destroyed = true;
            Engine.objects.Remove(go);
            foreach (var c in go.components)
            {
                c.destroyed = true;
                Engine.components.Remove(c);
            }
            foreach (var child in go.transform.children)
            {
                DestroyTree(child.gameObject);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                // Marks the root of the tree even when given a child, whereas Unity accepts only
                // root GameObjects and components on them and warns otherwise.
                go.transform.root.gameObject.kept = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            // Searches components only, so asking for GameObject or another non-component type
            // gives null, whereas Unity also finds GameObjects and other loaded objects.
            return Engine.components.FirstOrDefault(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.components.Where(c => c is T && c.gameObject.activeInHierarchy).Cast<T>().ToArray();
        }

        public static Object Instantiate(Object original)
        {
            return Cloner.Instantiate(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Instantiate(original, position, rotation);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: setting it calls no OnEnable or OnDisable, unlike Unity's
        /// enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Engine.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Advance();
            return c;
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(c => c.owner == this);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // A running coroutine: resumed by Engine.Step (yield null: next frame; WaitForSeconds: scaled time; a nested routine: when it ends).
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        int yieldFrame;
        float until = -1f;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready()
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                done = true;
                return false;
            }
            if (waitFor != null)
            {
                return waitFor.done;
            }
            if (Engine.frame <= yieldFrame)
            {
                return false;
            }
            return until < 0f || Time.time + 1e-4f >= until;
        }

        internal void Advance()
        {
            waitFor = null;
            until = -1f;
            yieldFrame = Engine.frame;
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                done = true;
                Engine.ReportException(e, owner.GetType().Name + " coroutine");
                return;
            }
            if (!more)
            {
                done = true;
                return;
            }
            switch (routine.Current)
            {
                case WaitForSeconds wait:
                    until = Time.time + wait.seconds;
                    break;
                case Coroutine other:
                    waitFor = other;
                    break;
                case IEnumerator nested:
                    waitFor = owner.StartCoroutine(nested);
                    break;
            }
        }
    }

    // Instantiate: clones a GameObject tree like Unity's serializer, remapping references inside the tree.
    static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static readonly Assembly engine = typeof(Object).Assembly;

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is null || original.destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var root = CreateTree(source, map);
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            root.name = source.name + "(Clone)";
            root.transform.localPosition = position ?? source.transform.position;
            root.transform.rotation = rotation ?? source.transform.rotation;
            Engine.AwakeTree(root);
            return map[original];
        }

        static GameObject CreateTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform.GetType(), source.activeSelf);
            go.tag = source.tag;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                Engine.Attach(go, clone, false);
                map[c] = clone;
            }
            foreach (var child in source.transform.children)
            {
                var childClone = CreateTree(child.gameObject, map);
                childClone.transform.Attach(go.transform);
            }
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var f in Fields(from.GetType()))
            {
                f.SetValue(to, Copy(f.GetValue(from), map));
            }
        }

        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var fields))
            {
                return fields;
            }
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
                    {
                        continue;
                    }
                    // Engine types keep all their state; a script keeps what Unity serializes.
                    bool ours = t.Assembly == engine;
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (ours || (serialized && Serializable(f.FieldType)))
                    {
                        list.Add(f);
                    }
                }
            }
            fields = list.ToArray();
            fieldCache[type] = fields;
            return fields;
        }

        static bool Serializable(Type t)
        {
            // Any struct counts as serializable here, whereas Unity serializes only its own
            // built-in value types and structs marked Serializable.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                return Serializable(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serializable(t.GetGenericArguments()[0]);
            }
            return Copyable(t);
        }

        static bool Copyable(Type t)
        {
            return t.IsClass && !typeof(Delegate).IsAssignableFrom(t)
                && (t.Assembly == engine || (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly));
        }

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                    return value;
                case Array array:
                    var newArray = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++)
                    {
                        newArray.SetValue(Copy(array.GetValue(i), map), i);
                    }
                    return newArray;
            }
            var type = value.GetType();
            if (type.IsValueType)
            {
                return value;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value)
                {
                    list.Add(Copy(item, map));
                }
                return list;
            }
            if (Copyable(type))
            {
                var copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
