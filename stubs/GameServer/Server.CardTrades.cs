// Stands in for the game's server: the card trades (gacha pulls, evolving and selling cards, the
// guild's cards), paid from and paid into the player's items (a guild card from the guild's funds).
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.Ecs;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// Cards a multi pull gives: its loot table rolled one time less, and its bonus table once.
        /// </summary>
        private const int MultiPullRolls = 10;

        private readonly Random Dice = new Random();

        /// <summary>
        /// A pull of a running gacha, at its current step, paid at the step's price in the currency
        /// the player prefers (summon tickets, which are gems, or the premium currency); refused when
        /// the player has less. The stand-in has no loot tables of its own: a roll draws one of the
        /// bundle's player cards (no guild or event cards), and a bonus roll that avoids duplicates
        /// draws among those the player does not own yet. A card the player owns comes as plaques,
        /// as many as its star rating awards; the step counts as done once more.
        /// </summary>
        [HandlesTrade(TradeType.Gacha)]
        private void OnGacha(Session session, TradeRequest request)
        {
            var player = session.Player;
            var gachas = new SharedSystemPool(player.Data.SharedEntityPool).GachaSystem;
            long gachaId = request.Trade.GachaRequest.GachaEntityId;
            SharedEntity gacha = gachas.GetGacha(gachaId);
            if (gacha == null || !gacha.HasComponent<Gacha>() || !gacha.TimePeriod.IsNowWithinTimePeriod())
            {
                RefuseTrade(session, request, "No such gacha running");
                return;
            }

            SharedEntity step = gachas.GetCurrentStepForGacha(gachaId);
            ItemType currency = request.Trade.GachaRequest.CurrencyPricePref == CurrencyPricePref.UseTickets ? ItemType.Gems : ItemType.PremiumCurrencyItem;
            PlayerItemDef price = step.CurrencyPrice.CurrencyPrices().FirstOrDefault(p => p.ItemType == currency);
            if (price == null || CurrencyQuantity(player, currency) < price.Quantity)
            {
                RefuseTrade(session, request, "Not enough " + currency);
                return;
            }

            ChangeCurrency(session, currency, -price.Quantity);
            List<Ability> abilities = PlayerAbilities().Where(a => (a.CardCategory & (CardCategory.Guild | CardCategory.Event)) == 0).ToList();
            var result = new GachaResult();
            bool multi = step.GachaStepReward.HasBonusRoll();
            for (int roll = 0; roll < (multi ? MultiPullRolls - 1 : 1); roll++)
            {
                result.RollResults.Add(new PlayerItemDef(abilities[Dice.Next(abilities.Count)].id, 1));
            }

            if (multi)
            {
                var unowned = abilities.Where(a => !OwnsAbility(player, a.id)).ToList();
                var bonus = step.GachaStepReward.BonusRollAvoidsDuplicates && unowned.Count > 0 ? unowned : abilities;
                result.RollResults.Add(new PlayerItemDef(bonus[Dice.Next(bonus.Count)].id, 1));
            }

            foreach (PlayerItemDef rolled in result.RollResults)
            {
                StarRating stars = abilities.First(a => a.id == rolled.AbilityId).StarRating;
                PlayerItem granted;
                if (OwnsAbility(player, rolled.AbilityId) && ShopData.PlaquesAwardedForDuplicate.TryGetValue(stars, out int plaques))
                {
                    ChangeCurrency(session, ItemType.Plaque, plaques);
                    granted = new Item(ItemType.Plaque, player.Install.Id, plaques, ItemAvailability.Available, null).ToPlayerItem();
                }
                else
                {
                    var card = new ClientCard { Id = Guid.NewGuid().ToString(), AbilityId = rolled.AbilityId, Level = 1, AcquiredAt = MeldaRa.TimeProvider.Current.UtcNow.ToString("o"), OwnerId = player.Install.Id };
                    player.Cards.Add(card);
                    granted = card.ToPlayerItem();
                    session.Send(new PlayerItemUpdate(granted, PlayerItemUpdateType.Add, 1));
                }

                granted.PlayerItemDefId = rolled.Id;
                result.ItemsGranted.Add(granted);
            }

            step.CompletionCount.Value++;
            result.CurrentStepsForGachas[gachaId.ToString()] = gachas.GetCurrentGachaStepIndex(gachaId);
            session.Send(new EntityResponse { EntityRequestType = EntityRequestType.EntityEvent, OwnerId = player.Install.Id, SharedEntity = step });
            request.Trade.GachaResponse = new GachaResponse(result);
            session.Send(new TradeResponse(TradeResult.Success) { Trade = request.Trade });
        }

        /// <summary>
        /// Evolves one of the player's cards standing at an evolve level of its star rating to the
        /// next level, paid in plaques at the evolve cost; refused otherwise.
        /// </summary>
        [HandlesTrade(TradeType.EvolveCard)]
        private void OnEvolveCard(Session session, TradeRequest request)
        {
            var player = session.Player;
            string cardId = request.Trade.BuyerItems?.PlayerCards.FirstOrDefault()?.Id;
            ClientCard card = player.Cards.FirstOrDefault(c => c.Id == cardId);
            StarRating? stars = card == null ? null : PlayerAbilities().FirstOrDefault(a => a.id == card.AbilityId)?.StarRating;
            if (stars == null || !new[] { StarRating.Three, StarRating.Four, StarRating.Five }.Contains(stars.Value) || !ShopData.EvolveRequired(stars.Value, card.Level))
            {
                RefuseTrade(session, request, "No card to evolve");
                return;
            }

            int cost = ShopData.GetEvolveCost(stars.Value, card.Level);
            if (CurrencyQuantity(player, ItemType.Plaque) < cost)
            {
                RefuseTrade(session, request, "Not enough " + ItemType.Plaque);
                return;
            }

            ChangeCurrency(session, ItemType.Plaque, -cost);
            card.Level++;
            session.Send(new PlayerItemUpdate(card.ToPlayerItem(), PlayerItemUpdateType.Update, 0));
            request.Trade.SellerItems = new TradeItems { PlayerCards = { card } };
            session.Send(new TradeResponse(TradeResult.Success) { Trade = request.Trade });
        }

        /// <summary>
        /// Sells the player's cards for gold at their sell price; refused when one of them is not
        /// the player's or stands in a deck.
        /// </summary>
        [HandlesTrade(TradeType.SellCard)]
        private void OnSellCard(Session session, TradeRequest request)
        {
            var player = session.Player;
            var ids = request.Trade.BuyerItems?.PlayerCards.Select(c => c.Id).ToList() ?? new List<string>();
            var cards = player.Cards.Where(c => ids.Contains(c.Id)).ToList();
            if (cards.Count == 0 || cards.Count != ids.Distinct().Count() || cards.Any(c => player.Decks.Any(d => d.HasCard(c.Id))))
            {
                RefuseTrade(session, request, "Cards not sellable");
                return;
            }

            var abilities = PlayerAbilities();
            int gold = cards.Sum(c => ShopData.GetCardSellPrice(c.Level, false, abilities.First(a => a.id == c.AbilityId)));
            foreach (ClientCard card in cards)
            {
                player.Cards.Remove(card);
                session.Send(new PlayerItemUpdate(card.ToPlayerItem(), PlayerItemUpdateType.Remove, 1));
            }

            ChangeCurrency(session, ItemType.Gold, gold);
            request.Trade.SellerItems = new TradeItems { Items = { new Item(ItemType.Gold, gold) } };
            session.Send(new TradeResponse(TradeResult.Success) { Trade = request.Trade });
        }

        /// <summary>
        /// Buys the guild card of the ability the client's card names for the player's guild, paid
        /// from the guild's funds at its ShopData price; refused for an ability that is no guild
        /// card or that the guild has, and when the funds are short (the NPC guild has none).
        /// </summary>
        [HandlesTrade(TradeType.BuyGuildCard)]
        private void OnBuyGuildCard(Session session, TradeRequest request)
        {
            string guildId = session.Player.Install.GuildId ?? string.Empty;
            string abilityId = request.Trade.BuyerItems?.PlayerCards.FirstOrDefault()?.AbilityId;
            Ability ability = PlayerAbilities().FirstOrDefault(a => a.id == abilityId && a.CardCategory == CardCategory.Guild);
            List<ClientCard> cards = State.GuildCards.GetValueOrDefault(guildId) ?? new List<ClientCard>();
            Item funds = State.GuildItems.GetValueOrDefault(guildId)?.FirstOrDefault(i => i.ItemType == ItemType.GuildFunds);
            if (ability == null || cards.Any(c => c.AbilityId == abilityId))
            {
                RefuseTrade(session, request, ability == null ? "No such guild card" : "The guild has this card");
                return;
            }

            int cost = ShopData.GetCardBuyCost(true, ability);
            if ((funds?.Quantity ?? 0) < cost)
            {
                RefuseTrade(session, request, "Not enough " + ItemType.GuildFunds);
                return;
            }

            funds.Quantity -= cost;
            SendGuildItem(funds, PlayerItemUpdateType.Update, -cost);
            var card = new ClientCard { Id = Guid.NewGuid().ToString(), AbilityId = ability.id, Level = 1, AcquiredAt = MeldaRa.TimeProvider.Current.UtcNow.ToString("o"), OwnerId = guildId };
            State.GuildCards[guildId] = cards;
            cards.Add(card);
            session.Send(new PlayerItemUpdate(card.ToPlayerItem(), PlayerItemUpdateType.Add, 1));
            request.Trade.SellerItems = new TradeItems { PlayerCards = { card } };
            session.Send(new TradeResponse(TradeResult.Success) { Trade = request.Trade });
        }

        private static void RefuseTrade(Session session, TradeRequest request, string error)
        {
            session.Send(new TradeResponse(TradeResult.Fail) { Trade = request.Trade, Error = error });
        }

        /// <summary>
        /// The staff and executive abilities of the bundle.
        /// </summary>
        private List<Ability> PlayerAbilities()
        {
            return State.StaticData.Read<CardAbility>("CardAbilityCatalog", "Abilities").Cast<Ability>()
                .Concat(State.StaticData.Read<ExecutiveAbility>("ExecutiveAbilityCatalog", "Abilities")).ToList();
        }

        private static bool OwnsAbility(Player player, string abilityId)
        {
            return player.Cards.Any(c => c.AbilityId == abilityId && c.OwnerId == player.Install.Id);
        }

        private static int CurrencyQuantity(Player player, ItemType itemType)
        {
            return player.Data.Items.Where(i => i.ItemType == itemType && i.ItemAvailability == ItemAvailability.Available && i.OwnerId == player.Install.Id).Sum(i => i.Quantity);
        }

        /// <summary>
        /// Adds change (taken when negative) to the player's available item of that type (and dynamic
        /// item type), made when missing, and tells the client the item's new quantity.
        /// </summary>
        private static void ChangeCurrency(Session session, ItemType itemType, int change, string dynamicItemType = null)
        {
            var player = session.Player;
            Item item = player.Data.Items.FirstOrDefault(i => i.ItemType == itemType && i.DynamicItemType == dynamicItemType && i.ItemAvailability == ItemAvailability.Available && i.OwnerId == player.Install.Id);
            if (item == null)
            {
                item = dynamicItemType == null ? new Item(itemType, player.Install.Id, 0, ItemAvailability.Available, null)
                    : new Item(dynamicItemType, player.Install.Id, 0, ItemAvailability.Available, null);
                player.Data.Items.Add(item);
            }

            item.Quantity += change;
            session.Send(new PlayerItemUpdate(item.ToPlayerItem(), PlayerItemUpdateType.Update, change));
        }
    }
}
