/*
 * Two deck definition kinds; PlayerDefault is 0 and the default value.
 */
namespace MeldaRa
{
    public enum DeckDefType
    {
        PlayerDefault,
        PveAi
    }
}
