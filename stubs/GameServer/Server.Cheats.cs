// Stands in for the game's server: the debug build's cheats. GrantItem adds the items it carries to
// the player's purse (the next player data shows them); the client sends no other cheat.
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// Answers with the cheat done, as the client subscribes to CheatRequest.
        /// </summary>
        [Handles(BmMessageType.CheatRequest)]
        private void OnCheatRequest(Session session, BmMessage message)
        {
            var request = message.CheatRequest;
            if (request.CheatType != CheatType.GrantItem)
            {
                Ignored(message, request.CheatType);
                return;
            }

            request.Items.ForEach(item => GiveCurrency(session.Player, item.ItemType, item.Quantity));
            session.Send(request);
        }
    }
}
