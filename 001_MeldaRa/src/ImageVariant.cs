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
        ZoneHeader = 6,
        ZoneWindow = 7,
    }
}
