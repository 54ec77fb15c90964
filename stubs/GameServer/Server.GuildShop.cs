// Stands in for the game's server: the guild members' shop, where a player spends guild salary on
// the items and cards of ShopDataGuild.
using System;
using System.Linq;
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// Buys the shop item the identifier names with the player's salary: an item is added to
        /// the player's purse, a card (named in the static data's abilities) to the player's cards
        /// unless the player has one of it. Answers Success, or Fail with the reason.
        /// </summary>
        [HandlesTrade(TradeType.GuildMemberShop)]
        private void OnGuildMemberShop(Session session, TradeRequest request)
        {
            var player = session.Player;
            string owner = player.Install.Id;
            var response = new TradeResponse(TradeResult.Fail) { Trade = request.Trade };
            ShopItem shopItem = ShopDataGuild.GuildMemberShop.FirstOrDefault(s => s.Identifier == request.Trade.ShopItemIdentifer);
            Item salary = player.Data.Items.FirstOrDefault(i => i.ItemType == ItemType.GuildSalary && i.OwnerId == owner && i.ItemAvailability == ItemAvailability.Available);
            CardAbility ability = shopItem?.PurchaseRewardType == PurchaseRewardType.Card
                ? State.StaticData.Read<CardAbility>("CardAbilityCatalog", "Abilities").FirstOrDefault(a => a.name == shopItem.CardIdentifier)
                : null;
            if (shopItem == null)
            {
                response.Error = "Not in the guild shop";
            }
            else if ((salary?.Quantity ?? 0) < shopItem.PurchaseCost.Quantity)
            {
                response.Error = "Not enough salary";
            }
            else if (shopItem.PurchaseRewardType == PurchaseRewardType.Card && (ability == null || player.Cards.Any(c => c.AbilityId == ability.id)))
            {
                response.Error = ability == null ? "No such card" : "You already have this card";
            }
            else
            {
                salary.Quantity -= shopItem.PurchaseCost.Quantity;
                if (ability != null)
                {
                    player.Cards.Add(new ClientCard { Id = Guid.NewGuid().ToString(), AbilityId = ability.id, Level = 1, AcquiredAt = MeldaRa.TimeProvider.Current.UtcNow.ToString("o"), OwnerId = owner });
                }
                else
                {
                    Item reward = shopItem.PuchaseItemResult;
                    Item owned = player.Data.Items.FirstOrDefault(i => i.ItemType == reward.ItemType && i.OwnerId == owner && i.ItemAvailability == ItemAvailability.Available);
                    if (owned == null)
                    {
                        player.Data.Items.Add(new Item(reward.ItemType, owner, reward.Quantity, ItemAvailability.Available, null));
                    }
                    else
                    {
                        owned.Quantity += reward.Quantity;
                    }
                }

                response.TradeResult = TradeResult.Success;
            }

            session.Send(response);
        }
    }
}
