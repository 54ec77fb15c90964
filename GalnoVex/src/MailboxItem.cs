/*
 * A mailbox row for one unclaimed item. Setup fills the icon, title, body and expiry text from an
 * UnclaimedItem, and the Collect button raises onCollect with this row so its owner can act on it.
 * Awake gives each instance an Id from a static counter.
 */
using MeldaRa;
using MeldaRa.Quests;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class MailboxItem : MonoBehaviour
    {
        public delegate void OnMailboxCollectEvent(MailboxItem item);
        /// <summary>
        /// It starts as an empty lambda, so it can be invoked without a null check. Subscribers are
        /// added with +=.
        /// </summary>
        public OnMailboxCollectEvent onCollect = (a) => { };

        public enum MailboxItemType
        {
            UnclaimedItem,
            QuestReward,
            PlayerMail,
        }

        [SerializeField]
        private Text TitleText;
        [SerializeField]
        private Text BodyText;
        [SerializeField]
        private Text TimeRemainingText;
        [SerializeField]
        private Image IconImage;
        [SerializeField]
        private Button CollectButton;

        public int Id { get; private set; }

        public UnclaimedItem UnclaimedItem { get; private set; }

        /// <summary>
        /// This counter is shared by all instances and increases by one in each Awake, so Ids rise
        /// in creation order. Nothing here resets it.
        /// </summary>
        private static int ID = 0;
        
        public void Setup(UnclaimedItem unclaimedItem)
        {
            UnclaimedItem = unclaimedItem;
            IconImage.sprite = DynamicUI.Instance.ItemDisplayConfig.LookupSprite(unclaimedItem.ItemType, ItemDisplayImageType.Medium);
            TitleText.text = UnclaimedItem.DisplayName;

            if (unclaimedItem.ItemType != ItemType.None)
            {
                BodyText.text = string.Format("{0} x {1}", unclaimedItem.ItemType.ToPrettyName(), unclaimedItem.Quantity);
            }
            else
            {
                // A single space, not an empty string, is used when there is no item type.
                BodyText.text = " ";
            }

            TimeRemainingText.gameObject.SetActive(unclaimedItem.CanExpire);
            // Both times are converted to local time, so the difference equals the UTC difference.
            // For example, 2 days, 5 hours and 40 minutes shows as "Expires in 2d 5h", because
            // minutes are dropped. The text is set even when the field is hidden.
            TimeSpan timeSpan = unclaimedItem.ExpiryTime.ToLocalTime() - DateTime.UtcNow.ToLocalTime();
            TimeRemainingText.text = string.Format("Expires in {0}d {1}h", timeSpan.Days, timeSpan.Hours);
        }
        
        private void Awake()
        {
            Id = ID++;

            ClientUtils.AddButtonListener(CollectButton, () =>
            {
                onCollect(this);
            });
        }
    }
}
