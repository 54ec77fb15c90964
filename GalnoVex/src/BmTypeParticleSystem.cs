/*
 * Pairs one BmType value with one ParticleSystem as a serializable record.
 */
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    [System.Serializable]
    public class BmTypeParticleSystem
    {
        public BmType BmType;
        public ParticleSystem Particles;
    }
}
