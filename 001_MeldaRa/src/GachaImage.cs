namespace MeldaRa
{
    /// <summary>
    /// Explicit values for draw artwork.
    /// </summary>
    public enum GachaImage
    {
        Default = 0,
        Red = 1,
    }
}
