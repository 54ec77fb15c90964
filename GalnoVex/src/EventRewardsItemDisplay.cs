/*
 * Fills one ladder reward row: the points required, a tick once the player's event points reach
 * them, and an icon with a description for the reward items.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class EventRewardsItemDisplay : MonoBehaviour
    {
        [SerializeField]
        Image TickImage;
        [SerializeField]
        Text PointsNeededText;
        [SerializeField]
        Image RewardIconImage;
        [SerializeField]
        Text RewardDescriptionText;
        [SerializeField]
        Text RewardPointsText;

        public void Setup(EventGroupLadderReward reward, int eventPoints)
        {
            // n0 adds group separators, so 12500 shows as "12,500 POINTS" under an English
            // culture.
            PointsNeededText.text = string.Format("{0:n0} POINTS", reward.PointsRequired);

            // Reaching exactly the required points counts, e.g. 500 of 500.
            bool reachedLadder = (eventPoints >= reward.PointsRequired);
            TickImage.gameObject.SetActive(reachedLadder);
            // The color is kept when the rung is reached and set to white otherwise.
            RewardPointsText.color = reachedLadder ? RewardPointsText.color : Color.white;

            // Each item overwrites the same icon and text, so the last reward in the list is the
            // one left showing.
            foreach (var rewardItem in reward.Rewards)
            {
                if (rewardItem.LootItemType == PlayerItemType.Card)
                {
                    RewardIconImage.sprite = DynamicUI.Instance.GetItemAvatarSprite(rewardItem.CardAbilityId, 0);

                    var ability = StaticData.GetPlayerAbilityById(rewardItem.CardAbilityId);
                    RewardDescriptionText.text = string.Format("{0} x {1}", "x1", ability.name);
                }
                else
                {
                    RewardIconImage.sprite = DynamicUI.Instance.ItemDisplayConfig.LookupSprite(rewardItem.ItemType, ItemDisplayImageType.Large);
                    RewardDescriptionText.text = string.Format("{0} x {1}", rewardItem.Quantity, rewardItem.ItemType.ToPrettyName());
                }
            }
        }
    }
}
