// Stand-in for Unity's engine: the frame loop (messages, coroutines, destruction) that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs a frame in this order: Start for new behaviours, Update, coroutines, LateUpdate, then
    /// due destruction. All objects, coroutines and queued destruction sit in static lists that
    /// last until Reset. The frame sends no FixedUpdate, which Unity's loop calls.
    /// </summary>
    internal static class PlayerLoop
    {
        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> s_Messages = new Dictionary<string, MethodInfo>();

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        internal static GameObject[] Objects()
        {
            return s_Objects.ToArray();
        }

        /// <summary>
        /// Finds a Unity message by name on the type or its bases, public or not. argCount -1
        /// takes the method with or without one parameter.
        /// </summary>
        internal static MethodInfo FindMessage(Type type, string name, int argCount = 0)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + argCount;
            if (s_Messages.TryGetValue(key, out MethodInfo found))
                return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    int count = m.GetParameters().Length;
                    if (m.Name == name && (count == argCount || (argCount < 0 && count <= 1) || (argCount == 1 && count == 0)))
                    {
                        found = m;
                        break;
                    }
                }
            }
            s_Messages[key] = found;
            return found;
        }

        /// <summary>Invokes a message; an exception is logged and the frame goes on, as in Unity.</summary>
        internal static void Invoke(object target, MethodInfo method, object[] args = null)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        internal static void SendMessage(Component c, string name, object[] args = null)
        {
            MethodInfo method = FindMessage(c.GetType(), name, args == null ? 0 : args.Length);
            if (method != null)
                Invoke(c, method, method.GetParameters().Length == 0 ? null : args);
        }

        internal static void AwakeComponent(Component c)
        {
            if (c.m_Awoken || c.m_Destroyed)
                return;
            c.m_Awoken = true;
            if (c is MonoBehaviour)
                SendMessage(c, "Awake");
        }

        private static IEnumerable<MonoBehaviour> Behaviours(bool started)
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.enabled && mb.m_Awoken && !mb.m_Destroyed && mb.m_Started == started)
                        yield return mb;
                }
            }
        }

        /// <summary>
        /// One frame: time advances, Start for new components, Update, coroutines, LateUpdate,
        /// then the destruction of what was destroyed.
        /// </summary>
        internal static void Frame()
        {
            Time.Advance();
            Networking.UnityWebRequest.Pump();
            foreach (MonoBehaviour mb in Behaviours(false))
            {
                mb.m_Started = true;
                SendMessage(mb, "Start");
            }
            foreach (MonoBehaviour mb in Behaviours(true))
                SendMessage(mb, "Update");
            // Coroutines started during this frame's Start or Update are stepped here too. One
            // that yields null resumes in the same frame, whereas Unity waits for the next frame.
            foreach (Coroutine c in s_Coroutines.ToArray())
                Step(c);
            s_Coroutines.RemoveAll(c => c.m_Done);
            foreach (MonoBehaviour mb in Behaviours(true))
                SendMessage(mb, "LateUpdate");
            ProcessDestroyQueue();
            Input.EndFrame();
        }

        internal static void SendToAll(string message, object[] args)
        {
            foreach (MonoBehaviour mb in Behaviours(true))
                SendMessage(mb, message, args);
        }

        #region coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                if (c.m_Owner == owner)
                    c.m_Stopped = true;
            }
        }

        private static void Step(Coroutine c)
        {
            if (c.m_Done)
                return;
            if (c.m_Stopped || c.m_Owner == null || !c.m_Owner.gameObject.activeInHierarchy)
            {
                c.m_Done = true;
                return;
            }
            if (IsReady(c.m_Current))
                Advance(c);
        }

        private static bool IsReady(object current)
        {
            switch (current)
            {
                case WaitForSeconds w:
                    return Time.time >= w.m_ResumeAt;
                case Coroutine nested:
                    return nested.m_Done;
                case AsyncOperation op:
                    return op.isDone;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                default:
                    return true;
            }
        }

        private static void Advance(Coroutine c)
        {
            try
            {
                if (!c.m_Routine.MoveNext())
                {
                    c.m_Done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                c.m_Done = true;
                return;
            }
            c.m_Current = c.m_Routine.Current;
            if (c.m_Current is IEnumerator nested)
                c.m_Current = StartCoroutine(c.m_Owner, nested);
            else if (c.m_Current is WaitForSeconds w)
                w.m_ResumeAt = Time.time + w.m_Seconds;
        }
        #endregion

        #region destruction
        internal static void QueueDestroy(Object obj, float delay)
        {
            if (!ReferenceEquals(obj, null))
                s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void ProcessDestroyQueue()
        {
            foreach (KeyValuePair<Object, float> entry in s_DestroyQueue.ToArray())
            {
                if (entry.Value > Time.time)
                    continue;
                s_DestroyQueue.Remove(entry);
                DestroyNow(entry.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.m_Children.ToArray())
                    DestroyNow(child.gameObject);
                foreach (Component c in go.m_Components.ToArray())
                    DestroyComponent(c);
                go.transform.SetParent(null, false);
                s_Objects.Remove(go);
                go.m_Destroyed = true;
            }
            else if (obj is Component c)
            {
                // Destroying a Transform takes its whole GameObject here, whereas Unity refuses to
                // destroy a Transform and logs an error.
                if (c is Transform)
                    DestroyNow(c.gameObject);
                else
                {
                    DestroyComponent(c);
                    c.gameObject.m_Components.Remove(c);
                }
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                // Only OnDestroy is sent, whereas Unity sends OnDisable first to an enabled
                // behaviour on an active object.
                if (mb.m_Awoken)
                    SendMessage(mb, "OnDestroy");
            }
            c.m_Destroyed = true;
        }
        #endregion

        /// <summary>Destroys every object, drops coroutines and queued destruction.</summary>
        internal static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.transform.parent == null)
                    DestroyNow(go);
            }
            s_Objects.Clear();
            s_Coroutines.Clear();
            s_DestroyQueue.Clear();
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal object m_Current;
        internal bool m_Done;
        internal bool m_Stopped;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        internal float m_ResumeAt;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }

        public virtual float progress
        {
            get { return isDone ? 1f : 0f; }
        }
    }
}
