// Stands in for the game's server: the shared entity pools of their owners.
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// GetEntityPool answers the pool of the logged-in player; other owners have none here.
        /// </summary>
        [Handles(BmMessageType.EntityRequest)]
        private void OnEntityRequest(Session session, BmMessage message)
        {
            var request = message.EntityRequest;
            if (request.EntityRequestType != EntityRequestType.GetEntityPool || request.OwnerId != session.Player.Install.Id)
            {
                Ignored(message, request.EntityRequestType + " of " + request.OwnerId);
                return;
            }

            session.Send(new EntityResponse
            {
                EntityRequestType = EntityRequestType.GetEntityPool,
                OwnerId = request.OwnerId,
                SharedEntityPool = session.Player.Data.SharedEntityPool
            });
        }
    }
}
