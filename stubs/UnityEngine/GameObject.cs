// Stand-in for Unity's GameObject: name, tag, activity, components, Find by name or path, SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal bool kept;
        bool active = true;
        string goName;

        // A RectTransform listed in components replaces the Transform (UI objects).
        public GameObject(string name, params Type[] components)
        {
            var rect = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t));
            Init(name, rect ?? typeof(Transform), true);
            foreach (var t in components)
            {
                if (t != rect)
                {
                    AddComponent(t);
                }
            }
        }

        internal GameObject(string name, Type transformType, bool activeSelf)
        {
            Init(name, transformType, activeSelf);
        }

        void Init(string name, Type transformType, bool activeSelf)
        {
            goName = name;
            active = activeSelf;
            Engine.Register(this);
            var t = (Transform)Activator.CreateInstance(transformType, true);
            transform = t;
            Engine.Attach(this, t, false);
        }

        public override string name
        {
            get { return goName; }
            set { goName = value; }
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            // Only Awake reaches newly active components here; Unity also sends OnEnable, and
            // OnDisable on deactivation.
            if (value)
            {
                if (activeInHierarchy)
                {
                    Engine.AwakeTree(this);
                }
            }
            else
            {
                // Unity stops the coroutines of behaviours whose object goes inactive.
                Engine.StopCoroutines(c => !c.owner.gameObject.activeInHierarchy);
            }
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Engine.Attach(this, c, true);
            return c;
        }

        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            // A method that no component has is skipped silently, whereas Unity's default
            // RequireReceiver option logs an error.
            foreach (var c in components.ToList())
            {
                if (!c.destroyed)
                {
                    Engine.Call(c, methodName, value);
                }
            }
        }

        // A plain name matches any active object; "A/B/C" matches an active object C whose parents are B then A ("/A/..." : A a root).
        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            bool rooted = name.StartsWith("/");
            if (rooted)
            {
                parts = parts.Skip(1).ToArray();
            }
            foreach (var go in Engine.objects)
            {
                if (go.activeInHierarchy && Matches(go, parts, rooted))
                {
                    return go;
                }
            }
            return null;
        }

        static bool Matches(GameObject go, string[] parts, bool rooted)
        {
            Transform t = go.transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != parts[i])
                {
                    return false;
                }
                t = t.parent;
            }
            return !rooted || t == null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
        }
    }
}
