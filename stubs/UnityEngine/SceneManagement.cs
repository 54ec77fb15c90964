// Stand-in for Unity's scenes (UnityEngine.SceneManagement): scenes are not written, so a loaded scene starts empty; DontDestroyOnLoad objects survive a load.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        static int nextHandle = 1;
        internal readonly int handle = nextHandle++;
        internal readonly List<GameObject> roots = new List<GameObject>();
        internal string name;
        internal bool isLoaded;
    }

    /// <summary>The loaded scenes, their root objects and the loads waiting for the next frame.</summary>
    internal static class Scenes
    {
        static readonly List<SceneData> loaded = new List<SceneData>();
        static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static SceneData dontDestroy = new SceneData { name = "DontDestroyOnLoad", isLoaded = true };
        internal static SceneData Active;

        static Scenes()
        {
            // The first scene always gets the fixed name "Start" here, whereas in Unity it is the
            // first scene of the build settings.
            Reset("Start");
        }

        internal static void Reset(string firstSceneName)
        {
            loaded.Clear();
            operations.Clear();
            dontDestroy = new SceneData { name = "DontDestroyOnLoad", isLoaded = true };
            Active = new SceneData { name = firstSceneName, isLoaded = true };
            loaded.Add(Active);
        }

        internal static IEnumerable<SceneData> Loaded => loaded;

        internal static void AddRoot(GameObject go, SceneData scene)
        {
            go.sceneData = scene ?? Active;
            go.sceneData.roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => go.sceneData?.roots.Remove(go);

        internal static int RootIndex(GameObject go) => go.sceneData?.roots.IndexOf(go) ?? 0;

        internal static void MoveToDontDestroy(GameObject root)
        {
            RemoveRoot(root);
            AddRoot(root, dontDestroy);
        }

        internal static IEnumerable<GameObject> Roots() => loaded.Concat(new[] { dontDestroy }).SelectMany(s => s.roots).ToList();

        internal static IEnumerable<GameObject> AllGameObjects() =>
            Roots().SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject).ToList();

        internal static void Track(AsyncOperation operation) => operations.Add(operation);

        /// <summary>Advances the pending loads, once a frame.</summary>
        internal static void Advance()
        {
            foreach (AsyncOperation operation in operations.ToList())
            {
                operation.Advance();
                if (operation.isDone)
                {
                    operations.Remove(operation);
                }
            }
        }

        /// <summary>A load that reaches 0.9 over frames, then replaces or adds the scene.</summary>
        internal static AsyncOperation Load(string sceneName, LoadSceneMode mode, int frames)
        {
            var operation = new AsyncOperation();
            int waited = 0;
            operation.step = () =>
            {
                operation.progress = Math.Min(0.9f, 0.9f * ++waited / frames);
                if (waited < frames)
                {
                    return false;
                }

                Activate(sceneName, mode);
                return true;
            };
            operations.Add(operation);
            return operation;
        }

        static void Activate(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData old in loaded.ToList())
                {
                    Unload(old);
                }
            }

            var scene = new SceneData { name = sceneName, isLoaded = true };
            loaded.Add(scene);
            if (mode == LoadSceneMode.Single)
            {
                Active = scene;
            }

            SceneManager.RaiseLoaded(new Scene(scene), mode);
        }

        internal static AsyncOperation UnloadLater(SceneData scene)
        {
            // Unity refuses to unload the last loaded scene, but this stub unloads it; loaded is
            // then empty, so Active keeps pointing at the unloaded scene.
            if (scene == null || !scene.isLoaded)
            {
                return null;
            }

            var operation = new AsyncOperation();
            operation.step = () =>
            {
                Unload(scene);
                return true;
            };
            operations.Add(operation);
            return operation;
        }

        internal static void Unload(SceneData scene)
        {
            foreach (GameObject root in scene.roots.ToList())
            {
                Engine.DestroyNow(root);
            }

            scene.isLoaded = false;
            loaded.Remove(scene);
            if (Active == scene && loaded.Count > 0)
            {
                Active = loaded[0];
            }

            SceneManager.RaiseUnloaded(new Scene(scene));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        internal readonly SceneData data;

        internal Scene(SceneData data)
        {
            this.data = data;
        }

        public string name => data?.name;

        public bool isLoaded => data != null && data.isLoaded;

        public bool IsValid() => data != null;

        /// <summary>
        /// For an invalid Scene this stub returns an empty array, whereas Unity throws an
        /// ArgumentException saying the scene is invalid or not loaded.
        /// </summary>
        public GameObject[] GetRootGameObjects() => data?.roots.ToArray() ?? new GameObject[0];

        public static bool operator ==(Scene a, Scene b) => a.data == b.data;

        public static bool operator !=(Scene a, Scene b) => a.data != b.data;

        public override bool Equals(object other) => other is Scene s && s.data == data;

        public override int GetHashCode() => data?.handle ?? 0;
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        /// <summary>Each listener is called in turn; one that throws is logged, as Unity does.</summary>
        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode)
        {
            foreach (UnityAction<Scene, LoadSceneMode> listener in sceneLoaded?.GetInvocationList() ?? new Delegate[0])
            {
                Messages.Guard(() => listener(scene, mode));
            }
        }

        internal static void RaiseUnloaded(Scene scene)
        {
            foreach (UnityAction<Scene> listener in sceneUnloaded?.GetInvocationList() ?? new Delegate[0])
            {
                Messages.Guard(() => listener(scene));
            }
        }

        internal static void ClearListeners()
        {
            sceneLoaded = null;
            sceneUnloaded = null;
        }

        public static Scene GetActiveScene() => new Scene(Scenes.Active);

        /// <summary>The loaded scene of that name; an invalid Scene when none is loaded.</summary>
        public static Scene GetSceneByName(string name) => new Scene(Scenes.Loaded.FirstOrDefault(s => s.name == name));

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded)
            {
                return false;
            }

            Scenes.Active = scene.data;
            return true;
        }

        /// <summary>As in Unity, the load is done at the start of the next frame.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Scenes.Load(sceneName, mode, 1);

        /// <summary>Completes over a few frames; sceneLoaded fires when it is done.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Scenes.Load(sceneName, mode, 3);

        /// <summary>Destroys the scene's objects and fires sceneUnloaded at the next frame.</summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));

        public static AsyncOperation UnloadSceneAsync(Scene scene) => Scenes.UnloadLater(scene.data);
    }
}
