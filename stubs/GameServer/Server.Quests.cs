// Stands in for the game's server: the player's quests as the client's QuestManager asks (the
// list, a story's client-confirmed objective, a completed task's reward), and their steps by the
// battles played.
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;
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
        /// A battle played counts on the player's quests that it qualifies for and has not completed:
        /// one on each PlayGameObjective of the battle's kind (a story battle is the encounter of a
        /// Battle quest, an event battle that of an Event quest) and, when won, on each
        /// GamesWonObjective of the game's name. An objective is completed at its QuantityRequired,
        /// a quest once all its objectives are.
        /// </summary>
        private static void AdvanceQuests(Player player, ClientGame game, bool won)
        {
            PlayerQuests quests = player.Data.PlayerQuests ?? new PlayerQuests();
            QuestCategory? category = quests.Quests.FirstOrDefault(q => q.EncounterName == game.Name)?.Category;
            bool story = category == QuestCategory.Battle, inEvent = category == QuestCategory.Event;
            bool Counts(PlayGameObjective objective) => objective.GameType switch
            {
                PlayGameObjective.PlayGameType.StoryBattleOrEventBattle => story || inEvent,
                PlayGameObjective.PlayGameType.StoryBattle => story,
                PlayGameObjective.PlayGameType.EventBattle => inEvent,
                PlayGameObjective.PlayGameType.GuildBattle => game.GameType == GameType.GuildBattle,
                _ => false
            };
            foreach (Quest quest in quests.Quests.Where(q => !q.IsCompleted && quests.IsQualifiedFor(q)).ToList())
            {
                var played = quest.PlayGameObjectives.Where(o => !o.IsCompleted && Counts(o)).ToList();
                var wins = quest.GamesWonObjectives.Where(o => won && !o.IsCompleted && o.GameName == game.Name).ToList();
                played.ForEach(o => { if (++o.CurrentQuantity >= o.QuantityRequired) o.SetCompleted(); });
                wins.ForEach(o => { if (++o.CurrentQuantity >= o.QuantityRequired) o.SetCompleted(); });
                if (played.Count + wins.Count > 0 && quest.Objectives().All(o => o.IsCompleted))
                {
                    quest.Complete();
                }
            }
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
