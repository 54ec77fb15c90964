// Stand-in for DigitalRuby.Tween: tweens of Vector2 and Color values on a GameObject, moved each frame by the engine's Time.deltaTime.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DigitalRuby.Tween
{
    public enum TweenStopBehavior
    {
        DoNotModify,
        Complete
    }

    /// <summary>Easing curves: progress 0..1 in, eased progress out.</summary>
    public static class TweenScaleFunctions
    {
        /// <summary>
        /// Only Linear and CubicEaseIn exist here; the library's TweenScaleFunctions offers many
        /// more curves, such as the quadratic and sine eases.
        /// </summary>
        public static readonly Func<float, float> Linear = t => t;

        public static readonly Func<float, float> CubicEaseIn = t => t * t * t;
    }

    /// <summary>
    /// Moves CurrentValue from start to end over duration seconds along the scale function,
    /// calling progress each frame and completion at the end. Starting a tween under a key that a
    /// running tween of the same object holds stops the running one where it is.
    /// </summary>
    public abstract class Tween<T>
    {
        readonly Func<float, float> scaleFunc;
        readonly Action<Tween<T>> progress;
        readonly Action<Tween<T>> completion;
        float elapsed;

        internal Tween(GameObject gameObject, object key, T start, T end, float duration, Func<float, float> scaleFunc, Action<Tween<T>> progress, Action<Tween<T>> completion)
        {
            GameObject = gameObject;
            Key = key;
            StartValue = start;
            EndValue = end;
            Duration = duration;
            this.scaleFunc = scaleFunc;
            this.progress = progress;
            this.completion = completion;
            CurrentValue = start;
        }

        public GameObject GameObject { get; }
        public object Key { get; }
        public T StartValue { get; }
        public T EndValue { get; }
        public float Duration { get; }
        public T CurrentValue { get; private set; }
        public float CurrentProgress { get; private set; }

        protected abstract T Lerp(T start, T end, float t);

        /// <summary>Advances by deltaTime; false once the tween has ended.</summary>
        internal bool Update(float deltaTime)
        {
            elapsed += deltaTime;
            CurrentProgress = Duration <= 0f ? 1f : Math.Min(1f, elapsed / Duration);
            CurrentValue = Lerp(StartValue, EndValue, scaleFunc(CurrentProgress));
            progress?.Invoke(this);
            if (CurrentProgress < 1f)
            {
                return true;
            }

            TweenRunner.Remove(this);
            completion?.Invoke(this);
            return false;
        }

        public void Stop(TweenStopBehavior stopBehavior)
        {
            if (!TweenRunner.Remove(this))
            {
                return;
            }

            if (stopBehavior == TweenStopBehavior.Complete)
            {
                CurrentProgress = 1f;
                CurrentValue = EndValue;
                progress?.Invoke(this);
                completion?.Invoke(this);
            }
        }

        internal void Run() => TweenRunner.Add(this, GameObject, Key, () => Update(Time.deltaTime), () => Stop(TweenStopBehavior.DoNotModify));
    }

    public class Vector2Tween : Tween<Vector2>
    {
        internal Vector2Tween(GameObject gameObject, object key, Vector2 start, Vector2 end, float duration, Func<float, float> scaleFunc, Action<Tween<Vector2>> progress, Action<Tween<Vector2>> completion)
            : base(gameObject, key, start, end, duration, scaleFunc, progress, completion)
        {
        }

        protected override Vector2 Lerp(Vector2 start, Vector2 end, float t) => start + (end - start) * t;
    }

    public class ColorTween : Tween<Color>
    {
        internal ColorTween(GameObject gameObject, object key, Color start, Color end, float duration, Func<float, float> scaleFunc, Action<Tween<Color>> progress, Action<Tween<Color>> completion)
            : base(gameObject, key, start, end, duration, scaleFunc, progress, completion)
        {
        }

        protected override Color Lerp(Color start, Color end, float t) =>
            new Color(start.r + (end.r - start.r) * t, start.g + (end.g - start.g) * t, start.b + (end.b - start.b) * t, start.a + (end.a - start.a) * t);
    }

    /// <summary>Runs the tweens from a hidden object that survives scene loads; a tween whose GameObject is destroyed is dropped.</summary>
    internal sealed class TweenRunner : MonoBehaviour
    {
        sealed class Entry
        {
            internal object tween;
            internal GameObject gameObject;
            internal object key;
            internal Func<bool> update;
            internal Action stop;
        }

        static readonly List<Entry> running = new List<Entry>();
        static TweenRunner instance;

        internal static void Add(object tween, GameObject gameObject, object key, Func<bool> update, Action stop)
        {
            if (instance == null)
            {
                var host = new GameObject("DigitalRuby.Tween");
                DontDestroyOnLoad(host);
                instance = host.AddComponent<TweenRunner>();
            }

            running.FirstOrDefault(e => ReferenceEquals(e.gameObject, gameObject) && Equals(e.key, key))?.stop();
            running.Add(new Entry { tween = tween, gameObject = gameObject, key = key, update = update, stop = stop });
        }

        internal static bool Remove(object tween) => running.RemoveAll(e => ReferenceEquals(e.tween, tween)) > 0;

        void Update()
        {
            foreach (Entry entry in running.ToList())
            {
                if (entry.gameObject == null)
                {
                    running.Remove(entry);
                }
                else if (running.Contains(entry))
                {
                    entry.update();
                }
            }
        }

        void OnDestroy() => running.Clear();
    }
}

/// <summary>In the global namespace: the callers use Tween on a GameObject without importing DigitalRuby.Tween.</summary>
public static class GameObjectTweenExtensions
{
    /// <summary>
    /// Only Vector2 and Color overloads exist here; the library also tweens float, Vector3, Vector4
    /// and Quaternion values from a GameObject.
    /// </summary>
    public static DigitalRuby.Tween.Vector2Tween Tween(this GameObject obj, object key, Vector2 start, Vector2 end, float duration, Func<float, float> scaleFunc,
        Action<DigitalRuby.Tween.Tween<Vector2>> progress, Action<DigitalRuby.Tween.Tween<Vector2>> completion = null)
    {
        var tween = new DigitalRuby.Tween.Vector2Tween(obj, key, start, end, duration, scaleFunc, progress, completion);
        tween.Run();
        return tween;
    }

    public static DigitalRuby.Tween.ColorTween Tween(this GameObject obj, object key, Color start, Color end, float duration, Func<float, float> scaleFunc,
        Action<DigitalRuby.Tween.Tween<Color>> progress, Action<DigitalRuby.Tween.Tween<Color>> completion = null)
    {
        var tween = new DigitalRuby.Tween.ColorTween(obj, key, start, end, duration, scaleFunc, progress, completion);
        tween.Run();
        return tween;
    }
}
