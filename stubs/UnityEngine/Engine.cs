// Stand-in for the Unity player loop: the host (example program, tests) runs frames and resets the engine through this class.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// The host's handle on the engine. Frames run on the thread that calls RunFrame/RunUntil; work
    /// from other threads (HTTP, sockets) is handed in through Post and runs at the start of the next
    /// frame on that thread, never alongside a frame.
    /// </summary>
    public static class Engine
    {
        /// <summary>Phase of the frame being run (Outside between frames).</summary>
        internal enum Phase
        {
            Outside,
            Start,
            Fixed,
            Update,
            Late,
            EndOfFrame
        }

        internal static Phase phase = Phase.Outside;
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly AutoResetEvent postedSignal = new AutoResetEvent(false);
        static readonly List<KeyValuePair<float, Object>> pendingDestroys = new List<KeyValuePair<float, Object>>();
        static int frameThreadId = Thread.CurrentThread.ManagedThreadId;
        static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GalnoVex");

        /// <summary>Application.persistentDataPath. Setting it does not move PlayerPrefsPath.</summary>
        public static string PersistentDataPath
        {
            get { return persistentDataPath; }
            set { persistentDataPath = value; }
        }

        /// <summary>The JSON file PlayerPrefs are kept in (default: PlayerPrefs.json under PersistentDataPath); setting it loads that file.</summary>
        public static string PlayerPrefsPath
        {
            get { return PlayerPrefs.path; }
            set { PlayerPrefs.Load(value); }
        }

        /// <summary>Folder that Resources.Load reads (default: "Resources" beside the program).</summary>
        public static string ResourcesPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");

        /// <summary>Debug.isDebugBuild: true for a development build (the default), false for a release build.</summary>
        public static bool IsDebugBuild { get; set; } = true;

        internal static bool IsFrameThread => Thread.CurrentThread.ManagedThreadId == frameThreadId;

        /// <summary>Counts the Resets: work begun in one run (a request, a socket) passes it to Post so that a later run drops it.</summary>
        public static int Generation { get; private set; }

        /// <summary>Queues an action (from any thread) to run at the start of the next frame, unless Reset has run since generation was read.</summary>
        public static void Post(Action action, int generation)
        {
            Post(() =>
            {
                if (generation == Generation)
                {
                    action();
                }
            });
        }

        /// <summary>Queues an action (from any thread) to run at the start of the next frame.</summary>
        public static void Post(Action action)
        {
            posted.Enqueue(action);
            postedSignal.Set();
        }

        /// <summary>Runs one frame: Start, FixedUpdate steps, Update, coroutines and Invokes, LateUpdate, end-of-frame coroutines, then pending destroys.</summary>
        public static void RunFrame(float deltaTime)
        {
            frameThreadId = Thread.CurrentThread.ManagedThreadId;
            Time.Advance(deltaTime);

            phase = Phase.Start;
            while (posted.TryDequeue(out Action action))
            {
                Messages.Guard(action);
            }

            Scenes.Advance();
            Lifecycle.RunStarts();

            phase = Phase.Fixed;
            while (Time.fixedDeltaTime > 0f && Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Lifecycle.SendToRunning("FixedUpdate");
                Scheduler.Run(Phase.Fixed);
            }

            phase = Phase.Update;
            Lifecycle.RunStarts();
            Lifecycle.SendToRunning("Update");
            Scheduler.Run(Phase.Update);

            phase = Phase.Late;
            Lifecycle.SendToRunning("LateUpdate");

            phase = Phase.EndOfFrame;
            Scheduler.Run(Phase.EndOfFrame);
            DestroyDue();
            phase = Phase.Outside;
        }

        /// <summary>
        /// Runs frames of deltaTime game seconds until condition holds (true) or timeoutSeconds of
        /// wall-clock time pass (false). Between frames it waits up to a millisecond for work from
        /// other threads.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, float timeoutSeconds = 10f, float deltaTime = 1f / 60f)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > timeoutSeconds)
                {
                    return false;
                }

                RunFrame(deltaTime);
                postedSignal.WaitOne(1);
            }

            return true;
        }

        /// <summary>
        /// Brings the engine back to its starting state: destroys every object (OnDisable/OnDestroy
        /// run), drops scenes, coroutines, invokes, queued work and log/scene listeners, resets Time,
        /// leaves one empty active scene named firstSceneName, points PersistentDataPath at
        /// persistentDataPath (null: a new empty temporary folder) and loads PlayerPrefs from
        /// PlayerPrefs.json there. The store stand-in goes back to answering unpaid.
        /// </summary>
        public static void Reset(string firstSceneName = "Start", string persistentDataPath = null)
        {
            frameThreadId = Thread.CurrentThread.ManagedThreadId;
            Generation++;
            foreach (GameObject root in Scenes.Roots().ToList())
            {
                DestroyNow(root);
            }

            pendingDestroys.Clear();
            while (posted.TryDequeue(out _))
            {
            }

            Lifecycle.Clear();
            Scheduler.Clear();
            Scenes.Reset(firstSceneName);
            Time.Reset();
            Point(Vector2.zero, false);
            Application.ClearListeners();
            Resources.added.Clear();
            Purchasing.UnityPurchasing.PayPurchasesForTests = false;

            if (persistentDataPath == null)
            {
                persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin-" + Guid.NewGuid().ToString("N"));
            }

            Directory.CreateDirectory(persistentDataPath);
            Engine.persistentDataPath = persistentDataPath;
            PlayerPrefs.Load(Path.Combine(persistentDataPath, "PlayerPrefs.json"));
        }

        /// <summary>
        /// A prefab, as the editor would have made: a GameObject in no scene whose components never
        /// run (no Awake, Update...). Build it with AddComponent and children, set its fields, then
        /// Instantiate it: the clone is a live object in the active scene.
        /// </summary>
        public static GameObject CreatePrefab(string name) => new GameObject(name, false) { isPrefab = true };

        /// <summary>Makes Resources.Load(path) return asset (a prefab, a ScriptableObject...) until the next Reset.</summary>
        public static void AddResource(string path, Object asset) => Resources.added[path] = asset;

        /// <summary>
        /// Moves the mouse to position (screen units, which are world units on the UI), its left
        /// button held or not; a press begun here is GetMouseButtonDown in the next frame.
        /// </summary>
        public static void Point(Vector2 position, bool pressed)
        {
            Input.pressFrame = pressed && !Input.pressed ? Time.frameCount + 1 : Input.pressFrame;
            Input.pointer = position;
            Input.pressed = pressed;
        }

        /// <summary>Sends OnApplicationFocus(hasFocus) to every running behaviour, as the player does when the app gains or loses focus.</summary>
        public static void SetApplicationFocus(bool hasFocus) => Lifecycle.SendToRunning("OnApplicationFocus", hasFocus);

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }

        static void DestroyDue()
        {
            List<KeyValuePair<float, Object>> due = pendingDestroys.Where(p => p.Key <= Time.time).ToList();
            pendingDestroys.RemoveAll(p => p.Key <= Time.time);
            foreach (var entry in due)
            {
                DestroyNow(entry.Value);
            }
        }

        /// <summary>Destroys a GameObject with its children and components, or a single component, or an asset.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }

            if (obj is GameObject go)
            {
                List<GameObject> all = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
                List<MonoBehaviour> behaviours = all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
                behaviours.ForEach(Lifecycle.Disable);
                behaviours.ForEach(Lifecycle.Destroyed);
                if (go.transform.parent != null)
                {
                    go.transform.Detach();
                }
                else
                {
                    Scenes.RemoveRoot(go);
                }

                foreach (GameObject g in all)
                {
                    g.components.ForEach(c => c.destroyed = true);
                    g.destroyed = true;
                }
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour mb)
                {
                    Lifecycle.Disable(mb);
                    Lifecycle.Destroyed(mb);
                }

                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }
    }
}
