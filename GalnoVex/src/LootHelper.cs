/*
 * Turns queued ClientLoot into on-screen reward summaries and steps through chest animations.
 * Callers add loot through the static QueueClientLoot, Update picks it up on the next frame, and
 * LoadClientLoot instantiates one summary per container. The chest side runs as a loop with
 * LootChestManager: ShowChestToPlayer takes the next container and plays the chest. When the chest
 * has faded, OnChestFaded comes back here for the next one, until none are left and the chest
 * button is hidden.
 */
using GalnoVex;
using MeldaRa;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GalnoVex
{
    public class LootHelper : MonoBehaviour
    {
        public static LootHelper Instance;
        private Queue<Item> Items;
        private PlayerItem CurrentItem;
        private ClientLootContainer CurrentClientLootContainer;
        private ClientLoot ClientLoot = new ClientLoot();
        /// <summary>
        /// Static, so loot can be queued before any LootHelper exists; it is read by whichever
        /// instance runs Update.
        /// </summary>
        private static Queue<ClientLoot> ClientLootQueue = new Queue<ClientLoot>();
        private Queue<ClientLootContainer> ClientLootContainers = new Queue<ClientLootContainer>();

        [SerializeField]
        public GameObject LootItemSummaryPrefab;
        [SerializeField]
        public GameObject LootSummaryText;
        [SerializeField]
        public GameObject LootSummaryItems;
        [SerializeField]
        public GameObject ChestModel;
        [SerializeField]
        public GameObject LootBoxInfoDisplay;
        [SerializeField]
        public GameObject ChestButtonHandler;

        [SerializeField]
        public GameObject LootResultsContainer;

        public static void QueueClientLoot(ClientLoot clientLoot)
        {
            ClientLootQueue.Enqueue(clientLoot);
        }

        void Awake()
        {
            Instance = this;
        }

        void Update()
        {
            // Only the oldest queued loot is loaded per frame. Anything else queued by then is
            // cleared and never loaded.
            if (ClientLootQueue.Count > 0)
            {
                LoadClientLoot(ClientLootQueue.Dequeue());
                ClientLootQueue.Clear();
            }
        }

        public void LoadClientLoot(ClientLoot clientLoot)
        {
            // Replaces any earlier loot. The summary text is cleared only when there is at least
            // one container.
            ClientLoot = clientLoot;
            if (ClientLoot.Containers.Count > 0)
            {
                LootSummaryText.GetComponent<Text>().text = string.Empty;
            }

            foreach (ClientLootContainer container in ClientLoot.Containers)
            {
                ClientLootContainers.Enqueue(container);
            }

            int c = 0;
            // This loop drains ClientLootContainers at once, and ShowChestToPlayer also reads that
            // queue. Only the first item of each container is shown.
            while(ClientLootContainers.Count > 0)
            {
                ClientLootContainer container = ClientLootContainers.Dequeue();
                CurrentItem = container.Items[0];

                AddImmediateDisplayOfReward(c);
                c++;
            }
        }
        /// <summary>
        /// Returns false and resets Items to null once it is empty. Callers check Items for null
        /// first, as OnChestClicked does.
        /// </summary>
        public bool DisplayLootItemInfo()
        {
            if (Items.Count == 0)
            {
                Items = null;//Clean up items when done massaging
                return false;
            }
            return true;
        }
        private void AddImmediateDisplayOfReward(int counter)
        {
			GameObject lootSummary = GameObject.Instantiate(LootItemSummaryPrefab);

            LootDisplayElement lootDisplayElement = lootSummary.GetComponent<LootDisplayElement>();
            lootDisplayElement.SetLootInfo(CurrentItem);
			Debug.Log (CurrentItem.PlayerItemType);
			Debug.Log (CurrentItem.PlayerItemType == PlayerItemType.Card ? CurrentItem.ClientCard.AbilityId : CurrentItem.Item.ItemType.ToString());
            // worldPositionStays is false so the summary keeps its prefab local layout under the
            // container. Each summary is appended last, so summaries follow container order.
            lootSummary.transform.SetParent(LootResultsContainer.transform, false);
        }

        public void OnChestClicked()
        {
            // The chest animation is requested only when a container is current and no item list
            // is in progress (or the list has just emptied).
            bool readyForNewChest = true;          
            if (Items != null)
            {
                readyForNewChest = false;
                if (!DisplayLootItemInfo())
                {
                    readyForNewChest = true;
                }
            }

            if (readyForNewChest && CurrentClientLootContainer != null)
            {
                LootChestManager.Instance.OnChestClicked();
            }
        }

        public bool ShowChestToPlayer()
        {
            if (ClientLootContainers != null && ClientLootContainers.Count > 0)
            {
                CurrentClientLootContainer = ClientLootContainers.Dequeue();
                LootChestManager.Instance.ShowChest();
                return true;
            }
            else
            {
                OnAllChestsOpened();
                return false;
            }
        }

        /// <summary>
        /// Called from LootChestManager after the chest fades. Clearing the current container
        /// before moving on keeps OnChestClicked from animating a finished chest.
        /// </summary>
        public void OnChestFaded()
        {
            CurrentClientLootContainer = null;
            ShowChestToPlayer();
        }

        public void OnAllChestsOpened()
        {
            ChestButtonHandler.SetActive(false);
        }
    }
}
