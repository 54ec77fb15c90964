/*
 * Names image variants with explicit numbers from None at 0 up to bundle at 29, with 5 left
 * unused.
 */
namespace MeldaRa
{
    /// <summary>
    /// Values skip 5; keep the existing numbers.
    /// </summary>
    public enum ImageVariant
    {
        None = 0,
        Base = 1,
        Zoomed = 2,
        Portrait = 3,
        IapListItemImage = 4,
        /// <summary>
        /// ZoneHeader takes 6 directly after IapListItemImage at 4. A new variant needs a number
        /// not already listed, such as 30.
        /// </summary>
        ZoneHeader = 6,
        ZoneWindow = 7,
        A_REAL = 8,
        B_BUST = 9,
        C_DECK = 10,
        Card = 11,
        Circle = 12,
        D_PROFILE = 13,
        FaceForeground = 14,
        Full = 15,
        Half = 16,
        HighRes = 17,
        L = 18,
        Large = 19,
        LowRes = 20,
        M = 21,
        Medium = 22,
        Original = 23,
        Small = 24,
        Small50 = 25,
        SymbolOnly = 26,
        Tile = 27,
        VictoryIcon = 28,
        bundle = 29,
    }
}
