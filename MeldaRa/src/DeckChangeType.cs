/*
 * Deck change kinds with implicit values 0 to 5; Card is the default.
 */
namespace MeldaRa
{
    public enum DeckChangeType
    {
        Card,
        Name,
        SetLeader,
        NonActive,
        Active,
        Aftercare
    }
}
