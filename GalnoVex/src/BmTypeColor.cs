/*
 * Pairs one BmType value with one Color as a serializable record.
 */
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    [System.Serializable]
    class BmTypeColor
    {
        public BmType BmType;
        public Color Color;
    }
}
