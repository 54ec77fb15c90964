// Stands in for the game's server: the logged-in player's cards and decks.
using System;
using System.Collections.Generic;
using System.Linq;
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
                        Cards = player.Cards.Concat(State.GuildCards.GetValueOrDefault(player.Install.GuildId ?? string.Empty) ?? new List<ClientCard>()).ToList(),
                        DeckDatas = player.Decks,
                        CurrentDeckId = player.CurrentDeckId,
                        CurrentGuildBattleDeckId = player.CurrentGuildBattleDeckId
                    });
                    break;
                case CardRequestType.CreateDeck:
                    // A new empty deck of the name asked for, answered as kept.
                    var created = new DeckData { Id = Guid.NewGuid().ToString(), Name = request.NewDeckName };
                    created.CreateSlots();
                    player.Decks.Add(created);
                    session.Send(new CardResponse(CardRequestType.CreateDeck) { DeckData = created });
                    break;
                case CardRequestType.UpdateDeck:
                    session.Send(new CardResponse(CardRequestType.UpdateDeck) { DeckData = UpdateDeck(player, request.DeckUpdate?.DeckData) });
                    break;
                case CardRequestType.SetGuildBattleDeck:
                    if (player.Decks.Any(d => d.Id == request.BattleDeckId))
                    {
                        player.CurrentGuildBattleDeckId = request.BattleDeckId;
                    }

                    session.Send(new CardResponse(CardRequestType.SetGuildBattleDeck) { CurrentGuildBattleDeckId = player.CurrentGuildBattleDeckId });
                    break;
                default:
                    Ignored(message, request.CardRequestType);
                    break;
            }
        }

        /// <summary>
        /// Saves the slots of one of the player's decks as the update lays them out, with the
        /// player's own copies of the cards, and answers the deck as kept. The deck stays as it was
        /// when the update names another deck, a card the player does not own or holds twice, an
        /// executive card in a staff place or the other way round, or more staff cards than a slot
        /// takes.
        /// </summary>
        private DeckData UpdateDeck(Player player, DeckData update)
        {
            int deckIndex = player.Decks.FindIndex(d => d.Id == update?.Id);
            if (deckIndex < 0)
            {
                return null;
            }

            var owned = player.Cards.ToDictionary(c => c.Id);
            var executiveIds = new HashSet<string>(State.StaticData.Read<ExecutiveAbility>("ExecutiveAbilityCatalog", "Abilities").Select(a => a.id));
            var cards = update.GetAllCards();
            var deck = new DeckData { Id = update.Id, Name = update.Name };
            deck.CreateSlots();
            bool valid = cards.All(c => owned.ContainsKey(c.Id)) && cards.Select(c => c.Id).Distinct().Count() == cards.Count
                && update.Slots.All(s => deck.Slots.Any(d => d.Id == s.Id) && s.Cards.Count <= DeckSlot.MaxStaffCards
                    && s.Cards.All(c => !executiveIds.Contains(owned[c.Id].AbilityId))
                    && (s.ExecutiveCard == null || executiveIds.Contains(owned[s.ExecutiveCard.Id].AbilityId)));
            if (!valid)
            {
                return player.Decks[deckIndex];
            }

            foreach (DeckSlot slot in update.Slots)
            {
                DeckSlot saved = deck.GetSlot(slot.Id);
                saved.Cards.AddRange(slot.Cards.Select(c => owned[c.Id]));
                saved.ExecutiveCard = slot.ExecutiveCard == null ? null : owned[slot.ExecutiveCard.Id];
            }

            return player.Decks[deckIndex] = deck;
        }
    }
}
