using UnityEngine;

namespace GalnoVex
{
    public static class Vector3Extensions
    {
        /// <summary>
        /// True when the two points are within a thousandth of a unit of each other.
        /// </summary>
        public static bool Approximately(this Vector3 a, Vector3 b)
        {
            return (a - b).magnitude < 0.001f;
        }
    }
}
