// Stands in for the game's server: the client's reports (GameEvent), which get no answer.
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// The client's error reports are logged; its tracking and analytics events, sent from
        /// before the login on, are taken quietly.
        /// </summary>
        [Handles(BmMessageType.GameEvent, NeedsLogin = false)]
        private void OnGameEvent(Session session, BmMessage message)
        {
            if (message.GameEvent.ErrorEvent != null)
            {
                Log("Client error: " + message.GameEvent.ErrorEvent.Message);
            }
        }
    }
}
