/*
 * Two-value enum; Strength is 0 and so the default.
 */
namespace MeldaRa
{
    public enum BuffStacking
    {
        Strength,
        Duration
    }
}
