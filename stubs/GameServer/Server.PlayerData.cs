// Stands in for the game's server: the logged-in player's own data (currency, quests, messages,
// portrait, buffs) and what a new player starts with.
using System;
using System.Linq;
using MeldaRa;
using MeldaRa.Ecs;
using MeldaRa.Quests;

namespace GameServer
{
    public partial class Server
    {
        private const int StartingGold = 1000;
        private const int StartingGems = 50;

        /// <summary>
        /// Answers each request type with a PlayerDataResponse of the same type, holding the parts
        /// of the player's data that type is about.
        /// </summary>
        [Handles(BmMessageType.PlayerDataRequest)]
        private void OnPlayerDataRequest(Session session, BmMessage message)
        {
            var request = message.PlayerDataRequest;
            var data = session.Player.Data;
            var response = new PlayerDataResponse
            {
                PlayerDataRequestType = request.PlayerDataRequestType,
                PlayerDataResponseResult = PlayerDataResponseResult.OK,
                PlayerData = new PlayerData()
            };
            switch (request.PlayerDataRequestType)
            {
                case PlayerDataRequestType.GetPlayerData:
                    response.PlayerData = WithGuildItems(session.Player);
                    break;
                case PlayerDataRequestType.GetGuildMessages:
                    GuildJoinRequests(session.Player, response.PlayerData);
                    break;
                case PlayerDataRequestType.GetMessages:
                    // The messages sent to the player, with the installs of their senders.
                    response.PlayerData.PlayerMessages = data.PlayerMessages;
                    response.PlayerData.GameInstalls = data.PlayerMessages.Select(m => m.From).Distinct()
                        .Where(State.PlayersByShortId.ContainsKey).Select(shortId => State.PlayersByShortId[shortId].Install).ToList();
                    break;
                case PlayerDataRequestType.GetFriends:
                    response.PlayerData.Friends = data.Friends;
                    break;
                case PlayerDataRequestType.GetPlayerQuests:
                    response.PlayerData.PlayerQuests = data.PlayerQuests;
                    break;
                case PlayerDataRequestType.GetPersistentBuffs:
                    response.PlayerData.PersistentBuffs = data.PersistentBuffs;
                    break;
                case PlayerDataRequestType.SetPortrait:
                    data.PortraitId = session.Player.Install.PortraitId = request.PortraitId;
                    response.PlayerData.PortraitId = data.PortraitId;
                    break;
                case PlayerDataRequestType.PlayerSearch:
                    // Other installs whose nickname or short id holds the search text.
                    string text = request.SearchString ?? string.Empty;
                    response.PlayerSearchResult = new PlayerSearchResult();
                    response.PlayerSearchResult.GameInstalls = State.Players.Values.Select(p => p.Install)
                        .Where(i => i != session.Player.Install && (i.ShortId.Contains(text, StringComparison.OrdinalIgnoreCase)
                            || (i.Nickname ?? string.Empty).Contains(text, StringComparison.OrdinalIgnoreCase)))
                        .ToList();
                    break;
                case PlayerDataRequestType.GameSearch:
                    response.Games = SearchGames(request.GameSearchSpec ?? new GameSearchSpec(), session.Player);
                    break;
                default:
                    Ignored(message, request.PlayerDataRequestType);
                    return;
            }

            session.Send(response);
        }

        /// <summary>
        /// A new player's purse (gold, gems and its event tickets, MaxTicketQuantity), the quests of
        /// the static data, an entity pool of the static data's entities (starter missions and
        /// gachas), and one deck that is current: in each colour's slot the first
        /// player (not guild or event) staff cards of that colour, as many as a slot holds, and the
        /// first such executive card, all at level 1; its portrait is the image of the first card.
        /// Its welcome gift waits in its mailbox.
        /// </summary>
        private void GiveStartingData(Player player)
        {
            string owner = player.Install.Id;
            string now = MeldaRa.TimeProvider.Current.UtcNow.ToString("o");
            player.Data.Items.Add(new Item(ItemType.Gold, owner, StartingGold, ItemAvailability.Available, null));
            player.Data.Items.Add(new Item(ItemType.Gems, owner, StartingGems, ItemAvailability.Available, null));
            player.Data.Items.Add(new Item(ItemType.EventTicket, owner, MaxTicketQuantity, ItemAvailability.Available, null));
            GiveWelcomeGift(player);
            player.Data.PlayerQuests = new PlayerQuests
            {
                Quests = State.StaticData.Read<Quest>("QuestCatalog", "Quests"),
                Version = PlayerQuests.CurrentVersion
            };
            var staticEntities = State.StaticData.ReadOne<SharedEntityPool>("SharedEntityCatalog", "SharedEntityPool") ?? new SharedEntityPool();
            player.Data.SharedEntityPool = new SharedEntityPool { NextEntityId = staticEntities.NextEntityId };
            player.Data.SharedEntityPool.AddStaticEntities(staticEntities);

            var staff = State.StaticData.Read<CardAbility>("CardAbilityCatalog", "Abilities");
            var executives = State.StaticData.Read<ExecutiveAbility>("ExecutiveAbilityCatalog", "Abilities");
            var deck = new DeckData { Id = Guid.NewGuid().ToString(), Name = Defaults.DefaultDeckName ?? "Deck 1" };
            deck.CreateSlots();
            foreach (DeckSlot slot in deck.Slots)
            {
                BmType colour = slot.GetBmType();
                Func<Ability, bool> starter = a => a.bmType == colour && a.CardCategory != CardCategory.Guild && a.CardCategory != CardCategory.Event;
                Func<Ability, ClientCard> card = a => new ClientCard { Id = Guid.NewGuid().ToString(), AbilityId = a.id, Level = 1, AcquiredAt = now, OwnerId = owner };
                slot.Cards.AddRange(staff.Where(starter).Take(DeckSlot.MaxStaffCards).Select(card));
                slot.ExecutiveCard = executives.Where(starter).Select(card).FirstOrDefault();
            }

            player.Cards.AddRange(deck.GetAllCards());
            // Its portrait: the image of the first card it starts with.
            player.Install.PortraitId = player.Data.PortraitId = staff.Concat<Ability>(executives).FirstOrDefault(a => a.id == player.Cards.FirstOrDefault()?.AbilityId)?.CardImage.ToString();
            player.Decks.Add(deck);
            player.CurrentDeckId = deck.Id;
        }
    }
}
