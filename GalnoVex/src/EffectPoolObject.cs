/*
 * The base for pooled effects: it holds the in-use flag and a link back to its owning pool, and
 * defines overridable hooks for playing, stopping, time-scale changes and return. Returning to the
 * pool goes through the stored pool reference, so SetObjectPool must have been called first.
 */
using UnityEngine;

namespace GalnoVex
{
    public class EffectPoolObject : MonoBehaviour
    {
        public bool isActive;

        public EffectObjectPool ObjectPool { get; private set; }

        public virtual void TimeChanged()
        {

        }

        public virtual void PlayEffect()
        {

        }
        
        public virtual void StopEffect()
        {

        }

        /// <summary>
        /// Zero makes ReturnObjectToPool park the object at once instead of after a delay.
        /// </summary>
        public virtual float EffectDuration()
        {
            return 0.0f;
        }

        public virtual void ReturnToPool()
        {
            ObjectPool.ReturnObjectToPool(this);
        }

        public virtual void OnReturnedToPool()
        {
        }

        public void SetObjectPool(EffectObjectPool pool)
        {
            ObjectPool = pool;
        }
    }
}
