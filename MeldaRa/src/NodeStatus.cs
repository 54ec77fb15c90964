/*
 * Serializable node status with values 0 to 2; None is the default.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum NodeStatus { None, Up, Down }
}
