using UnityEngine;

namespace GalnoVex
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// The object's component of type T, added when it has none; with searchChildren a
        /// component on a child (active or not) counts too.
        /// </summary>
        public static T GetOrCreateComponent<T>(this GameObject gameObject, bool searchChildren = false) where T : Component
        {
            T component = searchChildren ? gameObject.GetComponentInChildren<T>(true) : gameObject.GetComponent<T>();
            return component != null ? component : gameObject.AddComponent<T>();
        }
    }
}
