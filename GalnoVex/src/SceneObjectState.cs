/*
 * Serializable record of a scene object with its position and enabled flag.
 */
using UnityEngine;

namespace GalnoVex {
    [System.Serializable]
    internal class SceneObjectState {
        public GameObject GameObject;
        public Vector3 Position;
        public bool Enabled;
    }
}
