/*
 * An item extended with mailbox details: message, display name, mailbox type, expiry time and
 * quest id. The Item constructor copies a plain item and marks it UnclaimedItem. The Quest
 * constructor looks up the quest's reward in the loot tables, marks it QuestReward and uses the
 * quest's end time as the expiry.
 */
using MeldaRa;
using MeldaRa.Quests;
using System;

namespace GalnoVex
{
    public class UnclaimedItem : Item
    {
        public string UnclaimedMessage;
        public string DisplayName;

        public MailboxItem.MailboxItemType MailboxItemType;

        public DateTimeOffset ExpiryTime;
        /// <summary>
        /// Neither constructor sets this, so it stays false unless a caller sets it. MailboxItem
        /// shows the expiry text only when it is true.
        /// </summary>
        public bool CanExpire;

        public string QuestId;
        
        public UnclaimedItem(Item item)
        {
            MailboxItemType = MailboxItem.MailboxItemType.UnclaimedItem;
            ItemType = item.ItemType;
            Quantity = item.Quantity;
            AvailabilityId = item.AvailabilityId;
            ItemAvailability = item.ItemAvailability;
            UnclaimedMessage = DisplayName;
        }

        public UnclaimedItem(Quest quest)
        {
            var item = QuestLootTables.GetTaskReward(quest.Name);
            // With no reward found, the type is None and the quantity 0, and MailboxItem then
            // shows a blank body.
            if (item == null)
            {
                ItemType = ItemType.None;
                Quantity = 0;
            }
            else
            {
                ItemType = item.ItemType;
                Quantity = item.Quantity;
                ItemAvailability = item.ItemAvailability;
                AvailabilityId = item.AvailabilityId;
            }

            MailboxItemType = MailboxItem.MailboxItemType.QuestReward;
            ExpiryTime = quest.GetEndTime();
            QuestId = quest.Id;
            // For example, a quest display name of "Daily Win" gives "Daily Win Completed".
            UnclaimedMessage = quest.DisplayName + " Completed";
            DisplayName = quest.Description;
        }
    }
}
