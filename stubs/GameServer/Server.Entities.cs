// Stands in for the game's server: the shared entity pools of their owners, and the actions the
// client asks of the entities (new-player objectives), run by MeldaRa's NewPlayerObjectiveSystem.
using MeldaRa;
using MeldaRa.Ecs;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// GetEntityPool answers the pool of the logged-in player; EntityAction runs the action on
        /// an entity of that pool and answers the entity as it then stands, with the action. Other
        /// owners and entities have none here.
        /// </summary>
        [Handles(BmMessageType.EntityRequest)]
        private void OnEntityRequest(Session session, BmMessage message)
        {
            var request = message.EntityRequest;
            var pool = session.Player.Data.SharedEntityPool;
            bool action = request.EntityRequestType == EntityRequestType.EntityAction && pool.GetEntity(request.EntityId) != null;
            if ((request.EntityRequestType != EntityRequestType.GetEntityPool && !action) || request.OwnerId != session.Player.Install.Id)
            {
                Ignored(message, request.EntityRequestType + " of " + request.OwnerId);
                return;
            }

            session.Send(new EntityResponse
            {
                EntityRequestType = request.EntityRequestType,
                OwnerId = request.OwnerId,
                SharedEntityPool = action ? null : pool,
                SharedEntity = action ? RunEntityAction(session, new SharedSystemPool(pool).NewPlayerObjectiveSystem, request) : null,
                EntityAction = request.EntityAction
            });
        }

        /// <summary>
        /// CollectItemReward gives a completed objective's reward (currency) once. SelectDialogChoice
        /// is sent by the screen the next objective points at (the guild hub for a ControlHubGuilds
        /// one): it counts one for that objective, which is completed once its count is met. An
        /// action that does not apply leaves the entity as it was.
        /// </summary>
        private static SharedEntity RunEntityAction(Session session, NewPlayerObjectiveSystem objectives, EntityRequest request)
        {
            SharedEntity entity = objectives.EntityPool.GetEntity(request.EntityId);
            switch (request.EntityAction?.EntityActionType)
            {
                case EntityActionType.CollectItemReward:
                    if (entity.HasNewPlayerObjective() && entity.NewPlayerObjective.IsCompleted && !objectives.IsItemRewardGiven(entity.Id))
                    {
                        ItemReward reward = objectives.GetItemReward(entity.Id);
                        ChangeCurrency(session, reward.ItemType, reward.Quantity);
                        objectives.SetRewardItemGiven(entity.Id);
                    }

                    break;
                case EntityActionType.SelectDialogChoice:
                    if (objectives.GetNextObjective() == entity && entity.GetObjectiveType().type == ObjectiveType.Type.ControlHubGuilds)
                    {
                        CompletionCount count = entity.GetCompletionCount();
                        count.Value++;
                        entity.NewPlayerObjective.IsCompleted = count.Value >= count.Required;
                    }

                    break;
            }

            return entity;
        }
    }
}
