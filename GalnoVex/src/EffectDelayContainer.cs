/*
 * Serializable pairing of an effect GameObject with a float delay, editable in the Inspector.
 */
using UnityEngine;

namespace GalnoVex
{
    [System.Serializable]
    public class EffectDelayContainer
    {
        public GameObject effect;
        public float delay;
    }
}
