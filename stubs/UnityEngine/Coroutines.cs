// Stand-in for Unity's coroutines, yield instructions, AsyncOperation and Invoke timers, run by the engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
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

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>Keeps a coroutine waiting, checked once a frame after Update, while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public void Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting => !predicate();
    }

    /// <summary>An operation finished over frames by the engine (scene loads, asset loads).</summary>
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>Called once a frame until it returns true; the operation is then done.</summary>
        internal Func<bool> step;

        public bool isDone { get; internal set; }

        /// <summary>
        /// This stub's progress stays 0 until the operation is done and then jumps to 1; Unity's
        /// AsyncOperation reports progress as the load goes on. This stub also has no completed
        /// event and no allowSceneActivation, both of which Unity's AsyncOperation has.
        /// </summary>
        public float progress { get; internal set; }

        internal void Advance()
        {
            if (!isDone && step())
            {
                isDone = true;
                progress = 1f;
            }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitFor;
        internal int yieldFrame;
        internal Engine.Phase yieldPhase;
        internal float resumeTime;
        internal bool done;
    }

    /// <summary>Runs coroutines and InvokeRepeating timers at their points in the frame.</summary>
    internal static class Scheduler
    {
        sealed class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float time;
            internal float repeatRate;
        }

        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();

        internal static void Clear()
        {
            coroutines.Clear();
            timers.Clear();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }

            if (!more || co.done)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }

            object current = co.routine.Current;
            co.yieldFrame = Time.frameCount;
            co.yieldPhase = Engine.phase;
            co.waitFor = current;
            if (current is WaitForSeconds wait)
            {
                co.resumeTime = Time.time + wait.seconds;
            }
            else if (current is IEnumerator nested && !(current is CustomYieldInstruction))
            {
                co.waitFor = Start(co.owner, nested);
            }
        }

        static bool Ready(Coroutine co, Engine.Phase phase)
        {
            bool laterFrame = Time.frameCount > co.yieldFrame;
            switch (co.waitFor)
            {
                case WaitForEndOfFrame _:
                    return phase == Engine.Phase.EndOfFrame && (laterFrame || co.yieldPhase < Engine.Phase.EndOfFrame);
                case WaitForFixedUpdate _:
                    return phase == Engine.Phase.Fixed && (laterFrame || co.yieldPhase < Engine.Phase.Fixed);
            }

            if (phase != Engine.Phase.Update || !laterFrame)
            {
                return false;
            }

            switch (co.waitFor)
            {
                case WaitForSeconds _:
                    return Time.time >= co.resumeTime;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                case Coroutine other:
                    return other.done;
                case AsyncOperation operation:
                    return operation.isDone;
                default:
                    return true;
            }
        }

        /// <summary>Resumes the coroutines due in this phase; Update also fires due InvokeRepeating timers.</summary>
        internal static void Run(Engine.Phase phase)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!co.done && Ready(co, phase))
                {
                    Step(co);
                }
            }

            if (phase != Engine.Phase.Update)
            {
                return;
            }

            foreach (Timer timer in timers.Where(t => t.time <= Time.time).ToList())
            {
                timer.time += timer.repeatRate;

                Messages.Send(timer.owner, timer.method);
            }
        }

        internal static void Stop(Coroutine co)
        {
            if (co != null)
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        internal static void StopAll(MonoBehaviour owner) => coroutines.Where(c => ReferenceEquals(c.owner, owner)).ToList().ForEach(Stop);

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeatRate)
        {
            timers.Add(new Timer { owner = owner, method = method, time = Time.time + time, repeatRate = repeatRate });
        }

        internal static void CancelInvoke(MonoBehaviour owner) => timers.RemoveAll(t => ReferenceEquals(t.owner, owner));
    }
}
