// Stands in for the game's server: the logged-in player's cards and decks.
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        [Handles(BmMessageType.CardRequest)]
        private void OnCardRequest(Session session, BmMessage message)
        {
            var request = message.CardRequest;
            var player = session.Player;
            switch (request.CardRequestType)
            {
                case CardRequestType.GetDecks:
                    session.Send(new CardResponse(CardRequestType.GetDecks)
                    {
                        Cards = player.Cards,
                        DeckDatas = player.Decks,
                        CurrentDeckId = player.CurrentDeckId,
                        CurrentGuildBattleDeckId = player.CurrentGuildBattleDeckId
                    });
                    break;
                default:
                    Ignored(message, request.CardRequestType);
                    break;
            }
        }
    }
}
