using System;

namespace MeldaRa
{
    /// <summary>
    /// Common base of the effect data classes (damage, heal, mana, blind, move, special tile,
    /// buff); each subclass carries its own settings.
    /// </summary>
    [Serializable]
    public abstract class BaseEffect
    {
    }
}
