/*
 * Exposes the Camera on this object through a static Instance; both are set in Awake.
 */
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    public class ForegroundCameraController : MonoBehaviour
    {
        public static ForegroundCameraController Instance;

        public Camera Camera { get; private set; }

        void Awake()
        {
            Instance = this;
            Camera = GetComponent<Camera>();
        }
    }
}
