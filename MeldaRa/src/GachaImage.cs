/*
 * Gacha image keys with explicit values 0 to 3; Default is 0.
 */
namespace MeldaRa
{
    public enum GachaImage
    {
        Default = 0,
        Red = 1,
        mysterybox = 2,
        mysteryship = 3,
    }
}
