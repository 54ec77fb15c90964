/*
 * A MonoBehaviour with a public active flag and a read-only pool reference, and no behaviour of
 * its own.
 */
using UnityEngine;

namespace GalnoVex
{
    public class EffectHandlerBase : MonoBehaviour
    {
        public bool isActive;

        public EffectObjectPool ObjectPool { get; private set; }

        private void Awake()
        {
        }
    }
}
