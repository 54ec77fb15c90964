/*
 * Process-wide singleton cache of a player's currency items and cards, keyed by each item's Key().
 * Update stores or removes the incoming item and then raises OnPlayerItemUpdate. Queries filter
 * the cache to the owner set by SetCurrentOwnerId, or to a one-shot override from AsOwner that the
 * next currency or card query uses and then clears. OnDebug receives a message on every store and
 * every removal attempt.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MeldaRa
{
    public class PlayerItems
    {
        /// <summary>
        /// Owner used when no override is pending; until SetCurrentOwnerId is called it is null,
        /// and then only items whose owner id is also null match.
        /// </summary>
        private string CurrentOwnerId;

        public delegate void OnPlayerItemUpdateEvent(PlayerItem playerItem, int updateQuantity);

        /// <summary>
        /// Set by AsOwner and cleared in the finally block of the next GetCards or private
        /// GetCurrencyItems call, so it applies to exactly one public query.
        /// </summary>
        public string AsOwnerId { get; private set; }

        public delegate void OnDebugEvent(string msg);

        /// <summary>
        /// Both delegates start as no-op lambdas, so they can be invoked without a null check
        /// before any handler is attached.
        /// </summary>
        public OnPlayerItemUpdateEvent OnPlayerItemUpdate = (playerItem, updateQuantity) => { };
        public OnDebugEvent OnDebug = msg => { };

        private static readonly PlayerItems instance = new PlayerItems();

        /// <summary>
        /// Because entries are keyed by PlayerItem.Key(), storing an item whose key already exists
        /// replaces the earlier entry.
        /// </summary>
        private Dictionary<string, PlayerItem> PlayerItemIndex = new Dictionary<string, PlayerItem>();

        public static PlayerItems Instance
        {
            get { return instance; }
        }

        private PlayerItems() { }

        public void Add(PlayerItem playerItem)
        {
            SetPlayerItem(playerItem);
        }

        /// <summary>
        /// A Remove update on a currency item that is still Available overwrites the entry with the
        /// update's copy instead of deleting it. Removals of unavailable currency and of cards
        /// delete by key, and any other update type stores the item.
        /// </summary>
        public void Update(PlayerItemUpdate update)
        {
            if (update.PlayerItemUpdateType == PlayerItemUpdateType.Remove)
            {
                if (update.PlayerItem.PlayerItemType == PlayerItemType.Currency)
                {
                    if (update.PlayerItem.Item.ItemAvailability != ItemAvailability.Available)
                    {
                        RemovePlayerItem(update.PlayerItem);
                    }
                    else
                    {
                        SetPlayerItem(update.PlayerItem);
                    }
                }
                else
                {
                    RemovePlayerItem(update.PlayerItem);
                }
            } else
            {
                SetPlayerItem(update.PlayerItem);
            }
 
            // Raised after the cache has changed, so handlers that query this instance already see
            // the new state.
            OnPlayerItemUpdate(update.PlayerItem, update.UpdateQuantity);
        }

        public void SetCurrentOwnerId(string ownerId)
        {
            this.CurrentOwnerId = ownerId;
        }

        /// <summary>
        /// Returns this so the override can be chained straight into one query, as in
        /// AsOwner(id).GetCards(); a null or empty id leaves the current owner in effect.
        /// </summary>
        public PlayerItems AsOwner(string asOwnerId)
        {
            this.AsOwnerId = asOwnerId;
            return this;
        }

        /// <summary>
        /// Sums Quantity over the matching items, giving 0 when nothing matches.
        /// </summary>
        public int GetCurrencyItemQuantity(ItemType itemType, ItemAvailability itemAvailability = ItemAvailability.Available, string availabilityId = null)
        {
            return this.GetCurrencyItemQuantity(itemType.ToString(), itemAvailability, availabilityId);
        }

        public int GetCurrencyItemQuantity(string itemType, ItemAvailability itemAvailability = ItemAvailability.Available, string availabilityId = null)
        {
            return this.GetCurrencyItems(itemType, itemAvailability, availabilityId).Sum(i => i.Quantity);
        }

        public List<Item> GetCurrencyItems(ItemType itemType, ItemAvailability itemAvailability = ItemAvailability.Available, string availabilityId = null)
        {
            return this.GetCurrencyItems(itemType.ToString(), itemAvailability, availabilityId);
        }

        /// <summary>
        /// Get a list of currency items where the item type is not standard.
        /// </summary>
        /// <param name="dynamicItemType">This is the DynamicItemType of the Dynamic Currency Item</param>
        /// <returns></returns>
        public List<Item> GetDynamicCurrencyItems(string dynamicItemType)
        {
            // Takes currency items of every availability for the effective owner. Only the stored
            // DynamicItemType is trimmed; the argument is compared untrimmed and case-sensitively.
            return this.GetCurrencyItems().Where(i => !string.IsNullOrEmpty(i.DynamicItemType) && i.DynamicItemType.Trim() == dynamicItemType).ToList();
        }

        public int GetDynamicCurrencyItemQuantity(string dynamicItemType)
        {
            return this.GetDynamicCurrencyItems(dynamicItemType).Sum(i => i.Quantity);
        }

        public List<Item> GetCurrencyItems(string itemType, ItemAvailability itemAvailability = ItemAvailability.Available, string availabilityId = null)
        {
            // Matches the item type by its enum name, so string callers must pass the exact name,
            // as ItemType.ToString() produces; any other string yields an empty list.
            var currencyItems = this.GetCurrencyItems().Where(i => i.ItemAvailability == itemAvailability && i.ItemType.ToString() == itemType).ToList();
            // A null or empty availabilityId skips this extra filter.
            if (!string.IsNullOrEmpty(availabilityId))
            {
                currencyItems = currencyItems.Where(i => i.AvailabilityId == availabilityId).ToList();
            }

            return currencyItems;
        }

        public List<Item> GetUnavailableCurrencyItems(string availabilityId = null)
        {
            // Includes every non-Available state of every item type for the effective owner.
            var currencyItems = this.GetCurrencyItems().Where(i => i.ItemAvailability != ItemAvailability.Available).ToList();
            if (!string.IsNullOrEmpty(availabilityId))
            {
                currencyItems = currencyItems.Where(i => i.AvailabilityId == availabilityId).ToList();
            }

            return currencyItems;
        }

        /// <summary>
        /// Uses the pending override when it is non-empty, otherwise CurrentOwnerId. Matches are
        /// copied into a new list before the finally runs, and the override is cleared even if the
        /// query throws, so it cannot leak into later calls.
        /// </summary>
        private List<Item> GetCurrencyItems()
        {
            var ownerId = CurrentOwnerId;
            if (!string.IsNullOrEmpty(AsOwnerId))
            {
                ownerId = AsOwnerId;
            }
            try
            {
                return PlayerItemIndex.Values.Where(pi => pi.PlayerItemType == PlayerItemType.Currency && pi.Item.OwnerId == ownerId).Select(pi => pi.Item).ToList();
            }
            finally
            {
                AsOwnerId = null;
            }
        }

        /// <summary>
        /// Same owner resolution and override clearing as the currency query, but over card
        /// entries, returning their ClientCard objects.
        /// </summary>
        public List<ClientCard> GetCards()
        {
            var ownerId = CurrentOwnerId;
            if (!string.IsNullOrEmpty(AsOwnerId))
            {
                ownerId = AsOwnerId;
            }
            try
            {
                return PlayerItemIndex.Values.Where(pi => pi.PlayerItemType == PlayerItemType.Card && pi.ClientCard.OwnerId == ownerId).Select(pi => pi.ClientCard).ToList();
            }
            finally
            {
                AsOwnerId = null;
            }
        }

        /// <summary>
        /// A key that is not present is only reported through OnDebug and otherwise ignored.
        /// </summary>
        private void RemovePlayerItem(PlayerItem playerItem)
        {
            if (PlayerItemIndex.ContainsKey(playerItem.Key()))
            {
                PlayerItemIndex.Remove(playerItem.Key());
                OnDebug($"RemovePlayerItem key {playerItem.Key()}");
            }
            else
            {
                OnDebug($"RemovePlayerItem: Key not found {playerItem.Key()}");
            }
        }

        /// <summary>
        /// Logs whether the key already existed, then inserts or overwrites the entry; Add calls
        /// this directly, so adding a duplicate key replaces the old item.
        /// </summary>
        private void SetPlayerItem(PlayerItem playerItem)
        {
            if (PlayerItemIndex.ContainsKey(playerItem.Key()))
            {
                OnDebug($"SetPlayerItem (exists) {playerItem.Key()}");
            }
            else
            {
                OnDebug($"SetPlayerItem (new) {playerItem.Key()}");
            }
            PlayerItemIndex[playerItem.Key()] = playerItem;
        }
    }
}
