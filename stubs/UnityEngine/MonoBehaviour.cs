// Stand-in for Unity's MonoBehaviour and the script lifecycle (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy), called by name as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool onEnableCalled;

        /// <summary>Runs the routine at once up to its first yield; refused (null, error logged) on an inactive GameObject.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }

            return Scheduler.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine) => Scheduler.Stop(routine);

        public void StopAllCoroutines() => Scheduler.StopAll(this);

        /// <summary>Calls the named method time seconds (game time) from now, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Scheduler.Invoke(this, methodName, time, repeatRate);

    }

    /// <summary>Calls the lifecycle messages of behaviours as their object's state changes.</summary>
    internal static class Lifecycle
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        internal static void Register(MonoBehaviour mb)
        {
            Track(mb);
            Refresh(mb);
        }

        internal static void Track(MonoBehaviour mb) => behaviours.Add(mb);

        internal static void Clear() => behaviours.Clear();

        /// <summary>Brings one behaviour in line with its object: Awake once active, OnEnable/OnDisable as it turns on or off.</summary>
        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb.destroyed)
            {
                return;
            }

            bool active = mb.gameObject.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Messages.Send(mb, "Awake");
            }

            if (mb.destroyed)
            {
                return;
            }

            bool on = active && mb.enabled && mb.awoken;
            if (on && !mb.onEnableCalled)
            {
                mb.onEnableCalled = true;
                Messages.Send(mb, "OnEnable");
            }
            else if (!on)
            {
                Disable(mb);
            }

            if (!active)
            {
                Scheduler.StopAll(mb);
            }
        }

        internal static void RefreshHierarchy(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                Refresh(mb);
            }

            foreach (Transform child in go.transform.children.ToList())
            {
                RefreshHierarchy(child.gameObject);
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (mb.onEnableCalled)
            {
                mb.onEnableCalled = false;
                Messages.Send(mb, "OnDisable");
            }
        }

        /// <summary>OnDestroy (for a behaviour that woke), then it stops running for good.</summary>
        internal static void Destroyed(MonoBehaviour mb)
        {
            if (mb.destroyed)
            {
                return;
            }

            if (mb.awoken)
            {
                Messages.Send(mb, "OnDestroy");
            }

            Scheduler.StopAll(mb);
            Scheduler.CancelInvoke(mb);
            mb.destroyed = true;
            behaviours.Remove(mb);
        }

        /// <summary>Start, once, before the first Update of each enabled behaviour; a Start returning IEnumerator runs as a coroutine.</summary>
        internal static void RunStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (!mb.destroyed && mb.onEnableCalled && !mb.started)
                {
                    mb.started = true;
                    if (Messages.Send(mb, "Start") is IEnumerator routine)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }
        }

        /// <summary>Sends a message to every enabled behaviour on an active object whose Start has run.</summary>
        internal static void SendToRunning(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (!mb.destroyed && mb.onEnableCalled && mb.started)
                {
                    Messages.Send(mb, message, args);
                }
            }
        }
    }

    /// <summary>Finds and calls methods by name (any access, declared anywhere up the class chain); exceptions are logged, as Unity does.</summary>
    internal static class Messages
    {
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int parameterCount)
        {
            var key = new KeyValuePair<Type, string>(type, name + "/" + parameterCount);
            if (!cache.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount);
                }

                cache[key] = method;
            }

            return method;
        }

        internal static object Send(object target, string name, params object[] args)
        {
            MethodInfo method = Find(target.GetType(), name, args.Length);
            if (method == null)
            {
                return null;
            }

            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
