/*
 * Rewards screen for one event. On Awake it reads the event group that was put in the static
 * MyEventGroup before the scene loaded, shows the player's points for that event and adds one row
 * per ladder reward.
 */
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class EventRewardsController : MonoBehaviour
    {
        public static EventGroup MyEventGroup;

        [SerializeField]
        Button BackButton;
        [SerializeField]
        Text MyPointsText;
        [SerializeField]
        EventRewardsItemDisplay EventRewardItemPrefab;


        public void Awake()
        {
            BackButton.onClick.AddListener(() => OnBackButtonClicked());

            int eventPoints = PlayerItems.Instance.GetDynamicCurrencyItemQuantity(MyEventGroup.Id);
            MyPointsText.text = string.Format("{0}", eventPoints);

            // First throws if StaticData holds no event group with this id.
            var ladderRewards = StaticData.EventGroups.First(eg => eg.Id == MyEventGroup.Id).EventGroupLadderRewards;
            foreach (var ladder in ladderRewards)
            {
                // Clones share the prefab's parent and are activated one by one.
                var ladderItem = Instantiate(EventRewardItemPrefab, EventRewardItemPrefab.transform.parent);
                ladderItem.gameObject.SetActive(true);
                ladderItem.Setup(ladder, eventPoints);
            }
        }

        void OnBackButtonClicked()
        {
            SceneLoader.Instance.UnloadCurrentScene();
        }
    }
}
