/*
 * Sends trade requests to the server, such as card evolution, card sales, gacha purchases, in-app
 * purchase invoices and item purchases, and routes the server's trade responses back to callers.
 * The constructor registers OnBmMessage as the client's single handler for trade responses. That
 * handler picks a public delegate field by the trade type carried in each response. Every delegate
 * starts as a no-op, so callers assign only the ones they need and the rest do nothing. Requests
 * and responses are not paired here; a response is routed by its trade type alone.
 */
namespace GalnoVex
{
    using System.Collections.Generic;
    using MeldaRa;
    using MeldaRa.Iap;
    using UnityEngine;

    public class TradeManager
    {
        public delegate void OnGachaResponseEvent(TradeResponse response);

        public delegate void OnEvolveCardResponseEvent(TradeResponse response);

        public delegate void OnGuildCardBoughtEvent(TradeResponse response);

        public delegate void OnSellCardResponseEvent(TradeResponse response);

        public delegate void OnInvoieResponseEvent(TradeResponse reponse);

        public delegate void OnPurchaseDataResponseEvent(TradeResponse response);

        public delegate void OnClaimItemEvent(TradeResponse response);

        public delegate void OnGoldBoughtEvent(TradeResponse response);

        public delegate void OnConsumedItemEvent(TradeResponse response);

        public delegate void OnGuildMemberShopItemBoughtEvent(TradeResponse response);

        public delegate void OnBoughtPlayerItemEvent(TradeResponse response);

        /// <summary>
        /// Each field holds one delegate; assigning replaces the default no-op, and += adds a
        /// handler to it.
        /// </summary>
        public OnGachaResponseEvent OnGachaResponse = (a) => { };

        public OnEvolveCardResponseEvent OnEvolveCardResponse = (a) => { };

        public OnGuildCardBoughtEvent OnGuildCardBought = (a) => { };

        public OnSellCardResponseEvent OnSellCardResponse = (a) => { };

        public OnInvoieResponseEvent OnInvoiceResponse = (a) => { };

        public OnPurchaseDataResponseEvent OnPurchaseDataResponse = (a) => { };

        public OnClaimItemEvent OnClaimItemResponse = (a) => { };

        public OnGoldBoughtEvent OnGoldBought = (a) => { };

        /// <summary>
        /// Declared with the gold-bought delegate type, which has the same TradeResponse signature.
        /// </summary>
        public OnGoldBoughtEvent OnGuildMemberShopItemBought = (a) => { };

        public OnConsumedItemEvent OnConsumedItem = (a) => { };
        public OnBoughtPlayerItemEvent OnBoughtPlayerItem = (a) => { };

        public TradeManager(ClientContext clientContext)
        {
            ClientContext = clientContext;
            Client = ClientContext.Client;
            // Replaces any handler already subscribed for trade responses on this client.
            Client.Subscribe(BmMessageType.TradeResponse, OnBmMessage);
        }

        private Client Client { get; set; }

        private ClientContext ClientContext { get; set; }

        void OnBmMessage(BmMessage bmMessage)
        {
            // A trade type not listed below falls through the switch, and no delegate is called.
            switch (bmMessage.TradeResponse.Trade.TradeType)
            {
                case TradeType.Gacha:
                    OnGachaResponse(bmMessage.TradeResponse);
                    break;
                case TradeType.EvolveCard:
                    OnEvolveCardResponse(bmMessage.TradeResponse);
                    break;
                case TradeType.BuyGuildCard:
                    OnGuildCardBought(bmMessage.TradeResponse);
                    break;
                case TradeType.SellCard:
                    OnSellCardResponse(bmMessage.TradeResponse);
                    break;
                case TradeType.IapInvoice:
                    // For this invoice result, the unavailable item list is requested before the
                    // invoice handler runs.
                    if (bmMessage.TradeResponse.ProcessIapInvoiceResponseType ==
                        ProcessIapInvoiceResponseType.OuterCrateSell)
                    {
                        ClientContext.PlayerDataManager.getUnavailableItems();
                    }
                    OnInvoiceResponse(bmMessage.TradeResponse);
                    break;
                case TradeType.ClaimItem:
                    OnClaimItemResponse(bmMessage.TradeResponse);
                    // Player data is requested again after the claim handler runs, through the
                    // default context rather than the stored one.
                    ClientContext.Default().PlayerDataManager.GetPlayerData();
                    break;
                case TradeType.GoldBought:
                    OnGoldBought(bmMessage.TradeResponse);
                    break;
                case TradeType.GuildMemberShop:
                    OnGuildMemberShopItemBought(bmMessage.TradeResponse);
                    break;
                case TradeType.ConsumeItem:
                    Debug.Log("ConsumeItem");
                    OnConsumedItem(bmMessage.TradeResponse);
                    break;
                case TradeType.BuyPlayerItem:
                    OnBoughtPlayerItem(bmMessage.TradeResponse);
                    break;
            }
        }

        internal void ClaimItem(ItemAvailability availability, string availabilityId)
        {
            var message = new TradeRequest();
            // Only the claim identifier and availability are filled in; no buyer items are set.
            message.Trade.TradeType = TradeType.ClaimItem;
            message.Trade.ClaimAvailabilityId = availabilityId;
            message.Trade.ClaimItemAvailability = availability;
            Client.SendGameMessage(message);
        }

        public void EvolveCard(ClientCard clientCard)
        {
            var message = new TradeRequest();
            // A new TradeItems holds just the one card to evolve.
            message.Trade.BuyerItems = new TradeItems();
            message.Trade.BuyerItems.PlayerCards.Add(clientCard);
            message.Trade.TradeType = TradeType.EvolveCard;
            Client.SendGameMessage(message);
        }

        public void BuyGuildCard(ClientCard clientCard)
        {
            var message = new TradeRequest();
            message.Trade.BuyerItems = new TradeItems();
            message.Trade.BuyerItems.PlayerCards.Add(clientCard);
            message.Trade.TradeType = TradeType.BuyGuildCard;
            Client.SendGameMessage(message);
        }

        public void SellCards(List<ClientCard> clientCards)
        {
            var message = new TradeRequest();
            message.Trade.BuyerItems = new TradeItems();
            // The caller's list is stored by reference, not copied, so changes the caller makes to
            // it before the message is serialised end up in the request.
            message.Trade.BuyerItems.PlayerCards = clientCards;
            message.Trade.TradeType = TradeType.SellCard;
            Client.SendGameMessage(message);
        }

        public void GachaPurchase(long gachaId, CurrencyPricePref currencyPricePref)
        {
            var message = new TradeRequest();
            // The gacha id and currency price preference go into a purchase-type gacha request.
            message.Trade.GachaRequest = new GachaRequest(GachaRequestType.Purchase, gachaId);
            message.Trade.GachaRequest.CurrencyPricePref = currencyPricePref;
            message.Trade.TradeType = TradeType.Gacha;
            Client.SendGameMessage(message);
        }

        public void SendPurchaseInfoToServer(string productId, IapPurchaseStoreType iapPurchaseStoreType,
            string transactionId, string receipt, bool passedLocalVerification, string googlePurchaseToken)
        {
            var message = new TradeRequest();

            // Only a debug build with ForceIapInvalidation set on the connection scope sends the
            // Debug store type; otherwise the caller's store type is kept.
            iapPurchaseStoreType = ClientContext.Default().ConnectionScope.ForceIapInvalidation && Debug.isDebugBuild ? IapPurchaseStoreType.Debug : iapPurchaseStoreType;

            message.Trade.IapProductInvoice = new IapProductInvoice(productId, iapPurchaseStoreType, transactionId,
                receipt, passedLocalVerification, googlePurchaseToken);
            // Set again after construction, so the invoice carries the chosen store type whatever
            // the constructor does with it.
            message.Trade.IapProductInvoice.IapPurchaseStoreType = iapPurchaseStoreType;
            message.Trade.TradeType = TradeType.IapInvoice;
            Client.SendGameMessage(message);
        }

        public void PurchaseEventTickets()
        {
            var message = new TradeRequest();
            message.Trade.TradeType = TradeType.BuyPlayerItem;
            // A single fixed item definition is requested; the caller picks neither the item type
            // nor the count.
            message.Trade.PlayerItemDefs.Add(new PlayerItemDef(ItemType.EventTicket, 5, ItemAvailability.Common, null));
            Client.SendGameMessage(message);
        }

        public void BuyGold(ItemType itemType, int cost, string shopIdentifer)
        {
            var message = new TradeRequest();
            message.Trade.TradeType = TradeType.GoldBought;
            message.Trade.BuyerItems = new TradeItems();
            // The gold purchase carries one item of the given type and cost, plus the shop
            // identifier.
            message.Trade.BuyerItems.Items.Add(new Item(itemType, cost));
            message.Trade.ShopItemIdentifer = shopIdentifer;
            Client.SendGameMessage(message);
        }

        public void ConsumeXpPotion()
        {
            var message = new TradeRequest();
            // Unlike the other requests, this one replaces the Trade and its item list with new
            // instances before adding one XP potion.
            message.Trade = new Trade();
            message.Trade.TradeType = TradeType.ConsumeItem;
            message.Trade.BuyerItems = new TradeItems();
            message.Trade.BuyerItems.Items = new List<Item>();
            message.Trade.BuyerItems.Items.Add(new Item(ItemType.XpPotion, 1));
            Client.SendGameMessage(message);
        }

        public void BuyGuildMemberShopItem(string shopItemId)
        {
            var message = new TradeRequest();
            // Only the shop item identifier is sent; the response comes back through
            // OnGuildMemberShopItemBought.
            message.Trade.TradeType = TradeType.GuildMemberShop;
            message.Trade.ShopItemIdentifer = shopItemId;
            Client.SendGameMessage(message);
        }
    }
}
