using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// Reuses clones of a prefab: Spawn hands out a recycled clone (or a new one), Recycle puts a
    /// clone back, inactive, for the next Spawn of its prefab. Recycle returns a pooled effect
    /// (EffectPoolObject) to its EffectObjectPool, and destroys any other object.
    /// </summary>
    public static class ObjectPool
    {
        private static readonly Dictionary<GameObject, Stack<GameObject>> Pools = new Dictionary<GameObject, Stack<GameObject>>();
        private static readonly Dictionary<GameObject, GameObject> PrefabOfClone = new Dictionary<GameObject, GameObject>();

        public static T Spawn<T>(this T prefab) where T : Component
        {
            Stack<GameObject> pool;
            if (!Pools.TryGetValue(prefab.gameObject, out pool))
            {
                pool = Pools[prefab.gameObject] = new Stack<GameObject>();
            }

            while (pool.Count > 0)
            {
                GameObject recycled = pool.Pop();
                if (recycled != null)
                {
                    recycled.SetActive(true);
                    return recycled.GetComponent<T>();
                }

                PrefabOfClone.Remove(recycled);
            }

            T clone = Object.Instantiate(prefab);
            PrefabOfClone[clone.gameObject] = prefab.gameObject;
            return clone;
        }

        public static void Recycle(this GameObject gameObject)
        {
            var effect = gameObject.GetComponent<EffectPoolObject>();
            if (effect != null && effect.ObjectPool != null)
            {
                effect.ReturnToPool();
                return;
            }

            GameObject prefab;
            if (!PrefabOfClone.TryGetValue(gameObject, out prefab))
            {
                Object.Destroy(gameObject);
                return;
            }

            gameObject.SetActive(false);
            gameObject.transform.SetParent(null);
            Pools[prefab].Push(gameObject);
        }
    }
}
