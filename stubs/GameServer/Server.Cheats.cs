// Stands in for the game's server: the debug build's cheats. GrantItem adds the items it carries to
// the player's purse and tells the client at once, as the other trades do; the client sends no
// other cheat.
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

            request.Items.ForEach(item => ChangeCurrency(session, item.ItemType, item.Quantity));
            session.Send(request);
        }
    }
}
