/*
 * Serializable pairs that map an index or a MeldaRa.BmType value to a pool, and a plain data
 * holder for a delayed damage-number popup.
 */
using System;
using UnityEngine;

namespace GalnoVex
{
    [System.Serializable]
    internal class IndexEffectObjectPool
    {
        public int index;
        public EffectObjectPool pool;
    }

    [System.Serializable]
    internal class BmTypeEffectObjectPool
    {
        public MeldaRa.BmType bmType;
        public EffectObjectPool pool;
    }

    /// <summary>
    /// The constructor leaves Offset unset, so it keeps its default of zero until it is assigned.
    /// </summary>
    internal class DamageTextEffect
    {
        public Vector3 Position;
        public Transform Parent;
        public float TotalDamage;
        public Vector2 Direction;
        public Vector2 Offset;
        public float TimeToFire;

        public DamageTextEffect(Vector3 position, Transform parent, float totalDamage, Vector2 direction, float timeToFire)
        {
            Position = position;
            Parent = parent;
            TotalDamage = totalDamage;
            Direction = direction;
            TimeToFire = timeToFire;
        }
    }
}
