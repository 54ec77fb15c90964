// Stand-in for Unity's GameObject: a named, tagged, activatable node holding components, its Transform first.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;

        /// <summary>A prefab (Engine.CreatePrefab) is in no scene and never active; its clones are.</summary>
        internal bool isPrefab;

        /// <summary>Scene of a root object; children belong to their root's scene.</summary>
        internal SceneData sceneData;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>Builds the object with its transform; a placed object is a root of the active scene.</summary>
        internal GameObject(string name, bool place)
        {
            this.name = name;
            components.Add(new RectTransform { gameObject = this });
            if (place)
            {
                Scenes.AddRoot(this, Scenes.Active);
            }
        }

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy => activeSelfValue && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Activating wakes (Awake, OnEnable) every behaviour that becomes active; deactivating disables them and stops their coroutines.</summary>
        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }

            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            if (wasActive != activeInHierarchy)
            {
                Lifecycle.RefreshHierarchy(this);
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the component (and its [RequireComponent] types first); on an active object Awake and OnEnable run at once.</summary>
        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type0) == null)
                {
                    AddComponent(require.m_Type0);
                }
            }

            if (typeof(Transform).IsAssignableFrom(type))
            {
                return transform;
            }

            var component = (Component)Activator.CreateInstance(type, true);
            Cloner.FillDefaults(component);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour mb)
            {
                Lifecycle.Register(mb);
            }

            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>First match on this object or its descendants, depth first; inactive objects are skipped unless asked.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            CollectInChildren(this, includeInactive, found);
            return found.ToArray();
        }

        static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }

            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children)
            {
                CollectInChildren(child.gameObject, includeInactive, found);
            }
        }

        /// <summary>Active object by name, or by a path such as "Canvas/Panel" (a leading '/' means from a root).</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.TrimStart('/').Split('/');
            foreach (GameObject root in Scenes.Roots())
            {
                if (!root.activeInHierarchy)
                {
                    continue;
                }

                if (path.Length > 1)
                {
                    if (root.name == path[0] && root.transform.Find(string.Join("/", path.Skip(1))) is Transform t && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
                else if (!name.StartsWith("/") || root.name == name.Substring(1))
                {
                    GameObject match = Search(root, path[0]);
                    if (match != null)
                    {
                        return match;
                    }
                }
            }

            return null;
        }

        static GameObject Search(GameObject go, string name)
        {
            if (!go.activeInHierarchy)
            {
                return null;
            }

            if (go.name == name)
            {
                return go;
            }

            return go.transform.children.Select(c => Search(c.gameObject, name)).FirstOrDefault(m => m != null);
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Scenes.AllGameObjects().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
    }
}
