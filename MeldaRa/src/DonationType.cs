/*
 * Donation kinds numbered 0 to 5; Gold100000 is value 1, so a number in a name is not its value.
 */
namespace MeldaRa
{
    public enum DonationType
    {
        Free,
        Gold100000,
        Gem100,
        Currency,
        WOD,
        Item
    }
}
