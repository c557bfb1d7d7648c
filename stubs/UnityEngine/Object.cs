// Stand-in for Unity's engine: UnityEngine.Object, with Unity's null rules for destroyed objects.
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Mimics Unity's null rules: a destroyed object equals null and converts to false, though its
    /// C# reference stays non-null.
    /// </summary>
    public class Object
    {
        private string m_Name;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private static bool IsNullOrDestroyed(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNullOrDestroyed(a), bNull = IsNullOrDestroyed(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNullOrDestroyed(o);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNullOrDestroyed(this);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>Destroys the object at the end of the frame (or after t seconds).</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            PlayerLoop.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
                go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go)
                return go.Clone() as T;
            if (original is Component c)
            {
                GameObject clone = c.gameObject.Clone();
                int index = c.gameObject.m_Components.IndexOf(c);
                return clone.m_Components[index] as T;
            }
            // A plain Object is copied field by field and keeps the original's name, whereas
            // Unity's Instantiate appends "(Clone)" to it.
            return (T)original.MemberwiseClone();
        }

        internal object MemberwiseCloneInternal()
        {
            return MemberwiseClone();
        }
    }
}
