/*
 * Keeps a reusable set of effect objects made from one prefab. CreateObjectPool must run first: it
 * builds the parent transform that idle objects are parked under and fills the pool up to
 * startingPoolSize. GetObject hands out the first idle object and grows the pool when none is
 * left. ReturnObjectToPool parks an object again, either at once or after its EffectDuration. The
 * isActive flag on each object is the only record of whether it is in use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    [System.Serializable]
    public class EffectObjectPool {
        [SerializeField]
        private EffectPoolObject prefab;
        [SerializeField]
        private int startingPoolSize;

        private Transform ParentTransform;
        /// <summary>
        /// Idle objects are parked far off screen instead of being disabled.
        /// </summary>
        private readonly Vector3 OffScreenPosition = new Vector3(-75000, -75000, -75000);

        private List<EffectPoolObject> Pool = new List<EffectPoolObject>();

        public EffectObjectPool CreateObjectPool(Transform parent)
        {
            // Named after the prefab, so each pool has its own parent object.
            ParentTransform = new GameObject(prefab.name + "PoolObject").transform;
            ParentTransform.SetParent(parent);
            ParentTransform.localPosition = Vector3.zero;
            ParentTransform.localScale = Vector3.one;
            for (int i = 0; i < startingPoolSize; i++)
            {
                CreateNewObject();
            }
            return this;
        }

        public List<EffectPoolObject> GetPool()
        {
            return Pool;
        }

        public EffectPoolObject GetObject()
        {
            // A linear scan, so the cost grows with pool size. A pool never shrinks; objects made
            // on demand stay in it.
            foreach (EffectPoolObject poolObject in Pool)
            {
                if (!poolObject.isActive)
                {
                    poolObject.isActive = true;
                    return poolObject;
                }
            }
            EffectPoolObject newObject = CreateNewObject();
            newObject.isActive = true;
            return newObject;
        }

        public void ReturnObjectToPool(EffectPoolObject obj)
        {
            // This class is not a MonoBehaviour, so delayed returns run as a coroutine on the
            // DynamicUI instance. That instance must exist whenever an object has a positive
            // duration.
            if(obj.EffectDuration() > 0)
            {
                DynamicUI.Instance.StartCoroutine(ReturnObjectToPoolCo(obj, obj.EffectDuration()));
            }
            else
            {
                obj.gameObject.transform.SetParent(ParentTransform);
                obj.gameObject.transform.localScale = Vector3.one;
                obj.transform.position = OffScreenPosition;
                obj.isActive = false;
                obj.OnReturnedToPool();
            }
        }

        private IEnumerator ReturnObjectToPoolCo(EffectPoolObject obj, float delay)
        {
            yield return new WaitForSeconds(delay);
            // Unity's overloaded null check skips objects destroyed during the delay.
            if (obj != null)
            {
                obj.gameObject.transform.SetParent(ParentTransform);
                obj.gameObject.transform.localScale = Vector3.one;
                obj.transform.position = OffScreenPosition;
                obj.isActive = false;
                obj.OnReturnedToPool();
            }
        }

        private EffectPoolObject CreateNewObject()
        {
            EffectPoolObject newObject = Object.Instantiate(prefab);
            // Gives the object a link back to this pool, so its ReturnToPool call reaches
            // ReturnObjectToPool.
            newObject.SetObjectPool(this);
            newObject.gameObject.transform.SetParent(ParentTransform);
            newObject.gameObject.transform.localScale = Vector3.one;
            newObject.transform.position = OffScreenPosition;
            newObject.isActive = false;
            Pool.Add(newObject);
            return newObject;
        }
    }
}
