/*
 * Shows one row of the guild season reward table: a rank, a reward amount and an item icon, plus a
 * selection highlight. RewardItem is first built in Awake from the inspector's quantity and type.
 * Setup replaces it with the values it is given.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildSeasonRewardItem : MonoBehaviour
    {
        [SerializeField] private Text RankText;
        [SerializeField] private Text RewardText;
        [SerializeField] private Image RewardIcon;
        [SerializeField] private GameObject SelectedGo;
        [SerializeField] private int RewardQuantity;
        [SerializeField] private ItemType RewardItemType;

        public Item RewardItem { get; private set; }

        public void Setup(double rank, int rewardQuantity, ItemType rewardItemType)
        {
            this.RewardItem = new Item(rewardItemType, rewardQuantity);

            // The rank is a double printed with "{0}", so 3 shows as "3" and 2.5 as "2.5".
            this.RankText.text = string.Format("{0}", rank);
            this.RewardText.text = string.Format("{0}", rewardQuantity);
            this.RewardIcon.sprite = DynamicUI.Instance.ItemDisplayConfig.LookupSprite(rewardItemType, ItemDisplayImageType.Large);
        }

        public void Select(bool state)
        {
            SelectedGo.SetActive(state);
        }

        private void Awake()
        {
            this.RewardItem = new Item(RewardItemType, RewardQuantity);
        }
    }
}
