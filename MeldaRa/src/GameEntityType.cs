/*
 * Serializable entity kinds: Player is 0 and the default, Monster is 1.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum GameEntityType
    {
        Player,
        Monster
    }
}
