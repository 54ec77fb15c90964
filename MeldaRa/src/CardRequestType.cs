/*
 * Card request kinds, implicitly numbered from 0; UpdateDeck is the default.
 */
namespace MeldaRa
{
    public enum CardRequestType
    {
        UpdateDeck,
        SetGuildBattleDeck,
        GetDecks,
        DestroyDeck,
        CreateDeck,
    }
}
