/*
 * Fills the guild rewards screen once on Start and refreshes its two countdowns every frame. Start
 * reads the guild's rank and guild points, shows the player's battle tickets against
 * Defaults.MaxTicketQuantity, and selects the reward tier whose rank range holds the rank. Update
 * asks GuildWarTime for the open war window's remaining time and the time until the season ends.
 * The back button unloads the current scene.
 */
using System;
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace GalnoVex
{
    /// <summary>
    /// Highlights the reward tier that contains the guild's rank and shows the time until the
    /// season ends.
    /// </summary>
    public class GuildSeasonRewardsController : MonoBehaviour
    {
        /// <summary>
        /// Inspector pairing of a rank range with the reward item shown for that range.
        /// </summary>
        [Serializable]
        public class RewardItemContainer
        {
            /// <summary>
            /// The tier's range of guild ranks, tested with Contains against the player's guild
            /// rank.
            /// </summary>
            public DoubleRange DoubleRange;
            public GuildSeasonRewardItem RewardItem;
        }

        [SerializeField] Button BackButton;
        [SerializeField] Text SeasonTimeTitleText;
        [SerializeField] Text SeasonTimeLeftText;
        [SerializeField] Text GuildRank;
        [SerializeField] Text GuildWarPoints;
        [SerializeField] GuildBattleTicketController BattleTicketController;
        [SerializeField] Text CurrentRewardRankText;
        [SerializeField] Text CurrentRewardText;
        [SerializeField] Image CurrentRewardIconImage;
        [SerializeField] Text SeasonEndsInText;
        [SerializeField] RewardItemContainer[] RewardItemContainers;

        void Start()
        {
            BackButton.onClick.AddListener(OnBackButtonClicked);

            SetupGuildInfo();
            ShowBattleTickets();
            SetupRewards();
        }

        void SetupGuildInfo ()
        {
            GuildRank.text = string.Format ("RANK {0}", ClientContext.Default ().GuildManager.GetPlayerGuild ().Rank);
            // Guild points are read from the guild's item holdings (owner is the guild id), not
            // from the player's own.
            GuildWarPoints.text = string.Format ("POINTS {0}", PlayerItems.Instance.AsOwner (GameInstalls.Current.GuildId).GetCurrencyItemQuantity (ItemType.GuildPoints));
        }

        void ShowBattleTickets ()
        {
            // Tickets come from the player's holdings, unlike the guild points above.
            BattleTicketController.Setup (PlayerItems.Instance.GetCurrencyItemQuantity (ItemType.GuildBattleTicket), Defaults.MaxTicketQuantity);
        }

        void SetupRewards()
        {
            // Every tier is deselected first, so only the matching tier ends up selected.
            foreach (RewardItemContainer container in RewardItemContainers)
            {
                container.RewardItem.Select(false);
            }

            // The first container whose range contains the rank wins, so the order in the
            // inspector decides between overlapping ranges.
            var rewardItemContainer = RewardItemContainers.FirstOrDefault(x => x.DoubleRange.Contains(ClientContext.Default().GuildManager.GetPlayerGuild().Rank));
            // When no range holds the rank, every tier stays deselected and the current reward
            // fields keep their earlier text and sprite.
            if (rewardItemContainer == null)
            {
                return;
            }
            var activeRewardItem = rewardItemContainer.RewardItem;
            activeRewardItem.Select(true);

            CurrentRewardRankText.text = string.Format("RANK {0}", ClientContext.Default().GuildManager.GetPlayerGuild().Rank);
            // Only the quantity is shown; the icon below carries the item type.
            CurrentRewardText.text = string.Format("{0}", activeRewardItem.RewardItem.Quantity);
            CurrentRewardIconImage.sprite = DynamicUI.Instance.ItemDisplayConfig.LookupSprite(activeRewardItem.RewardItem.ItemType, ItemDisplayImageType.Large);
        }

        void Update ()
        {
            UpdateSeasonTimeLeft ();
            UpdateSeasonEndsInTime();
        }

        void UpdateSeasonTimeLeft ()
        {
            bool isActive = GuildWarTime.IsGuildWarWindowOpen ();
            // While no window is open, both the title and the countdown are hidden and the
            // countdown text is left stale.
            SeasonTimeTitleText.gameObject.SetActive (isActive);
            SeasonTimeLeftText.gameObject.SetActive (isActive);

            if (isActive)
            {
                TimeSpan timeLeft = GuildWarTime.GuildWarWindowTimer ();
                // Only the Minutes and Seconds parts are shown, so 1 h 5 min 30 s reads "05 : 30".
                SeasonTimeLeftText.text = string.Format ("{0:00} : {1:00}", timeLeft.Minutes, timeLeft.Seconds);
            }
        }

        void UpdateSeasonEndsInTime()
        {
            // Counts to the next Monday's UTC midnight; for example 2 d 3 h 45 min 10 s shows as
            // "02d 03h 45m".
            TimeSpan timeLeft = GuildWarTime.SeasonRewardsTimeLeft();
            // Shows days, hours and minutes only; seconds are dropped.
            SeasonEndsInText.text = string.Format("{0:00}d {1:00}h {2:00}m", timeLeft.Days, timeLeft.Hours, timeLeft.Minutes);
        }

        void OnBackButtonClicked ()
        {
            SceneLoader.Instance.UnloadCurrentScene ();
        }
    }
}
