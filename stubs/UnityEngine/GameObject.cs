// Stand-in for Unity's engine: GameObject (components, activation, Find, SendMessage, cloning).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_DontDestroyOnLoad;
        private bool m_ActiveSelf = true;
        private Transform m_Transform;

        public int layer;
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
        /// the tag manager.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true, components)
        {
        }

        /// <summary>An asset (a prefab in a bundle) is not in the scene.</summary>
        internal GameObject(string name, bool inScene, params Type[] components)
        {
            this.name = name;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            m_Transform = rect ? new RectTransform() : new Transform();
            Attach(m_Transform);
            if (inScene)
                PlayerLoop.Register(this);
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform) && type != typeof(Transform))
                    AddComponent(type);
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.m_ActiveSelf)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Deactivating calls no OnDisable here, and activating only awakens components that have
        /// not awoken yet, unlike Unity, which sends OnDisable and OnEnable on each change.
        /// </summary>
        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
                return;
            m_ActiveSelf = value;
            if (value && activeInHierarchy)
                AwakeTree();
        }

        private void AwakeTree()
        {
            foreach (Component c in m_Components.ToArray())
                PlayerLoop.AwakeComponent(c);
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf)
                    child.gameObject.AwakeTree();
            }
        }

        private void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform))
            {
                RectTransform rt = new RectTransform();
                rt.CopyFrom(m_Transform);
                rt.m_GameObject = this;
                rt.SetParent(m_Transform.parent, false);
                m_Transform.SetParent(null, false);
                foreach (Transform child in m_Transform.m_Children.ToArray())
                    child.SetParent(rt, false);
                m_Components[m_Components.IndexOf(m_Transform)] = rt;
                m_Transform.m_Destroyed = true;
                m_Transform = rt;
                return rt;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (activeInHierarchy)
                PlayerLoop.AwakeComponent(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T t && !c.m_Destroyed)
                    return t;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                    return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null)
                return found;
            foreach (Transform child in m_Transform.m_Children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        /// <summary>
        /// Finds an active object by name, or by a path ("/root" names a root object, "a/b" a
        /// child b of an object a).
        /// </summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in PlayerLoop.Objects())
            {
                if (go.name != parts[0] || !go.activeInHierarchy || (rooted && go.transform.parent != null))
                    continue;
                Transform found = go.transform;
                for (int i = 1; i < parts.Length && found != null; i++)
                    found = found.Find(parts[i]);
                if (found != null && found.gameObject.activeInHierarchy)
                    return found.gameObject;
            }
            return null;
        }

        /// <summary>
        /// Calls the named method on every component that has it; logs an error when none has.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                if (!(c is MonoBehaviour))
                    continue;
                MethodInfo method = PlayerLoop.FindMessage(c.GetType(), methodName, value != null ? 1 : -1);
                if (method == null)
                    continue;
                received = true;
                object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
                PlayerLoop.Invoke(c, method, args);
            }
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject Clone(bool root = true)
        {
            GameObject clone = new GameObject(root ? name + "(Clone)" : name);
            clone.m_ActiveSelf = m_ActiveSelf;
            clone.layer = layer;
            clone.tag = tag;
            if (m_Transform is RectTransform)
                clone.AddComponent(typeof(RectTransform));
            clone.m_Transform.CopyFrom(m_Transform);
            clone.m_Transform.SetParent(m_Transform.parent, false);
            foreach (Component c in m_Components)
            {
                if (c is Transform)
                    continue;
                // This is a shallow copy: reference fields such as lists stay shared with the
                // source, and references to objects inside the copied hierarchy still point at the
                // originals, unlike Unity's Instantiate, which copies serialized fields and remaps
                // those references to the clones.
                Component copy = (Component)c.MemberwiseCloneInternal();
                copy.m_Awoken = false;
                copy.m_Started = false;
                clone.Attach(copy);
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
                child.gameObject.Clone(false).transform.SetParent(clone.m_Transform, false);
            if (clone.activeInHierarchy)
                clone.AwakeTree();
            return clone;
        }
    }
}
