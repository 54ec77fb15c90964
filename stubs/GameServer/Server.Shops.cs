// Stands in for the game's server: the mailbox's claims (a new player's welcome gift waits there),
// the gold shop (ShopData.GoldShop) and the event tickets' refill, paid from and paid into the
// player's items.
using System;
using System.Linq;
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// The event tickets' limit and their refill price in gems, as the client's settings file
        /// names them (MaxTicketQuantity, EventTicketRefreshGemCost).
        /// </summary>
        public const int MaxTicketQuantity = 5;

        public const int EventTicketRefreshGemCost = 20;

        /// <summary>
        /// A new player's welcome gift: unclaimed items in its mailbox, each of its own availability
        /// id, until the player claims them into its purse.
        /// </summary>
        private static readonly Item[] WelcomeGift = { new Item(ItemType.Gold, 500), new Item(ItemType.Gems, 10) };

        private static void GiveWelcomeGift(Player player)
        {
            player.Data.Items.AddRange(WelcomeGift.Select(gift => new Item(gift.ItemType, player.Install.Id, gift.Quantity, ItemAvailability.Unclaimed, Guid.NewGuid().ToString())));
        }

        /// <summary>
        /// Moves the player's unclaimed item of the availability and availability id the claim
        /// names into its purse; refused when the player has no such item (or has claimed it).
        /// </summary>
        [HandlesTrade(TradeType.ClaimItem)]
        private void OnClaimItem(Session session, TradeRequest request)
        {
            var player = session.Player;
            Item item = player.Data.Items.FirstOrDefault(i => i.ItemAvailability != ItemAvailability.Available && i.OwnerId == player.Install.Id
                && i.ItemAvailability == request.Trade.ClaimItemAvailability && i.AvailabilityId == request.Trade.ClaimAvailabilityId);
            if (item == null)
            {
                RefuseTrade(session, request, "Nothing to claim");
                return;
            }

            player.Data.Items.Remove(item);
            session.Send(new PlayerItemUpdate(item.ToPlayerItem(), PlayerItemUpdateType.Remove, item.Quantity));
            ChangeCurrency(session, item.ItemType, item.Quantity);
            request.Trade.SellerItems = new TradeItems { Items = { new Item(item.ItemType, item.Quantity) } };
            session.Send(new TradeResponse(TradeResult.Success) { Trade = request.Trade });
        }

        /// <summary>
        /// Buys the gold shop's offer of the identifier at its price in gems; refused when the
        /// player has less.
        /// </summary>
        [HandlesTrade(TradeType.GoldBought)]
        private void OnGoldBought(Session session, TradeRequest request)
        {
            ShopItem offer = ShopData.GoldShop.FirstOrDefault(s => s.Identifier == request.Trade.ShopItemIdentifer);
            if (offer == null || CurrencyQuantity(session.Player, offer.PurchaseCost.ItemType) < offer.PurchaseCost.Quantity)
            {
                RefuseTrade(session, request, offer == null ? "Not in the gold shop" : "Not enough " + offer.PurchaseCost.ItemType);
                return;
            }

            ChangeCurrency(session, offer.PurchaseCost.ItemType, -offer.PurchaseCost.Quantity);
            ChangeCurrency(session, offer.PuchaseItemResult.ItemType, offer.PuchaseItemResult.Quantity);
            request.Trade.SellerItems = new TradeItems { Items = { offer.PuchaseItemResult } };
            session.Send(new TradeResponse(TradeResult.Success) { Trade = request.Trade });
        }

        /// <summary>
        /// Refills the player's event tickets, the item the request names, to their limit for the
        /// refill price in gems; refused when the player has less.
        /// </summary>
        [HandlesTrade(TradeType.BuyPlayerItem)]
        private void OnBuyPlayerItem(Session session, TradeRequest request)
        {
            var player = session.Player;
            bool tickets = request.Trade.PlayerItemDefs.Any(d => d.ItemType == ItemType.EventTicket);
            if (!tickets || CurrencyQuantity(player, ItemType.Gems) < EventTicketRefreshGemCost)
            {
                RefuseTrade(session, request, tickets ? "Not enough " + ItemType.Gems : "Not for sale");
                return;
            }

            int refill = MaxTicketQuantity - CurrencyQuantity(player, ItemType.EventTicket);
            ChangeCurrency(session, ItemType.Gems, -EventTicketRefreshGemCost);
            ChangeCurrency(session, ItemType.EventTicket, refill);
            request.Trade.SellerItems = new TradeItems { Items = { new Item(ItemType.EventTicket, refill) } };
            session.Send(new TradeResponse(TradeResult.Success) { Trade = request.Trade });
        }
    }
}
