// Stands in for the game's server: the player's quests as the client's QuestManager asks (the
// list, a story's client-confirmed objective, a completed task's reward).
using System.Linq;
using MeldaRa;
using MeldaRa.GameMessages;
using MeldaRa.Quests;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// GetPlayerQuests answers the quest list; ClientConfirmObjective completes the objective of
        /// that id on a quest the player qualifies for, and the quest once all its objectives are;
        /// CollectTaskReward gives a completed quest's reward (QuestLootTables, by quest name) once.
        /// A quest that is not found, or not in that state, answers Success false.
        /// </summary>
        [Handles(BmMessageType.QuestRequest)]
        private void OnQuestRequest(Session session, BmMessage message)
        {
            var request = message.QuestRequest;
            PlayerQuests quests = session.Player.Data.PlayerQuests;
            var response = new QuestResponse { QuestMessageType = request.QuestMessageType };
            switch (request.QuestMessageType)
            {
                case QuestMessageType.GetPlayerQuests:
                    response.QuestMessageType = QuestMessageType.QuestList;
                    response.PlayerQuests = quests;
                    response.Success = true;
                    break;
                case QuestMessageType.ClientConfirmObjective:
                    response.Quest = quests.Quests.FirstOrDefault(q => q.ClientConfirmObjectives.Any(o => o.Id == request.ObjectiveId));
                    if (response.Quest != null && !response.Quest.IsCompleted && quests.IsQualifiedFor(response.Quest))
                    {
                        response.Quest.ClientConfirmObjectives.First(o => o.Id == request.ObjectiveId).SetCompleted();
                        if (response.Quest.Objectives().All(o => o.IsCompleted))
                        {
                            response.Quest.Complete();
                        }

                        response.PlayerQuests = quests;
                        response.Success = true;
                    }

                    break;
                case QuestMessageType.CollectTaskReward:
                    response.Quest = quests.FindById(request.QuestId);
                    if (response.Quest != null && response.Quest.IsCompleted && !response.Quest.RewardsCollected)
                    {
                        response.Quest.RewardsCollected = true;
                        Item reward = QuestLootTables.GetTaskReward(response.Quest.Name);
                        if (reward != null)
                        {
                            GiveCurrency(session.Player, reward.ItemType, reward.Quantity);
                        }

                        response.Success = true;
                    }

                    break;
                default:
                    Ignored(message, request.QuestMessageType);
                    return;
            }

            session.Send(response);
        }

        /// <summary>
        /// Adds to the player's available item of that type, or starts one.
        /// </summary>
        private static void GiveCurrency(Player player, ItemType itemType, int quantity)
        {
            Item item = player.Data.Items.FirstOrDefault(i => i.ItemType == itemType && i.ItemAvailability == ItemAvailability.Available);
            if (item == null)
            {
                player.Data.Items.Add(new Item(itemType, player.Install.Id, quantity, ItemAvailability.Available, null));
            }
            else
            {
                item.Quantity += quantity;
            }
        }
    }
}
