/*
 * Shows guild war standings. Awake fills in the player guild's rank, points and battle tickets,
 * shows the loading panel, and requests the top ranked guilds. The one-shot list handler hides the
 * panel and, on success, rebuilds the top-five leaderboard and a window of up to five guilds
 * around the player's guild; on failure it shows a popup. Update refreshes the war window timer
 * every frame.
 */
using System.Linq;
using System.Collections.Generic;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;


namespace GalnoVex
{
    public class GuildRankingsController : MonoBehaviour
    {
        [SerializeField] Button BackButton;
        [SerializeField] Button RewardsButton;
        [SerializeField] Text SeasonTimeTitleText;
        [SerializeField] Text SeasonTimeLeftText;
        [SerializeField] Text GuildRank;
        [SerializeField] Text GuildWarPoints;
        [SerializeField] GuildBattleTicketController BattleTicketController;
        [SerializeField] Transform LeaderboardRowPrefab;
        [SerializeField] Transform RankingsRowPrefab;
        [SerializeField] Transform ContributorsRowPrefab;
        [SerializeField] GameObject LoadingPanel;
        List<GameObject> Leaderboards = new List<GameObject>();
        List<GameObject> Rankings = new List<GameObject>();

        void Awake ()
        {
            BackButton.onClick.AddListener (OnBackButtonClicked);
            RewardsButton.onClick.AddListener (OnRewardsButtonClicked);

            SetupGuildInfo ();
            ShowBattleTickets ();
            LoadingPanel.SetActive (true);

            // Subscribed before the request so that the response is not missed.
            ClientContext.Default ().GuildManager.OnGuildList += OnGuildList;
            ClientContext.Default ().GuildManager.GetTopRankedGuilds ();
        }

        void OnDisable ()
        {
            // Also detaches here in case the screen is disabled before the response arrives;
            // removing a handler that was already removed leaves a C# event unchanged.
            ClientContext.Default ().GuildManager.OnGuildList -= OnGuildList;
        }

        void SetupGuildInfo ()
        {
            GuildRank.text = string.Format ("RANK {0}", ClientContext.Default ().GuildManager.GetPlayerGuild ().Rank);
            // Points are read from the player items owned by the current guild id, not from the
            // player's own items.
            GuildWarPoints.text = string.Format ("POINTS {0}", PlayerItems.Instance.AsOwner (GameInstalls.Current.GuildId).GetCurrencyItemQuantity (ItemType.GuildPoints));
        }

        void ShowBattleTickets ()
        {
            BattleTicketController.Setup (PlayerItems.Instance.GetCurrencyItemQuantity (ItemType.GuildBattleTicket), Defaults.MaxTicketQuantity);
        }

        void OnGuildList (bool success, string error, IEnumerable<ClientGuild> guilds)
        {
            ClientContext.Default ().GuildManager.OnGuildList -= OnGuildList;
            LoadingPanel.SetActive (false);

            if (success)
            {
                UpdateLeaderboards (guilds);
                UpdateRankings (guilds);
            }
            else
            {
                PopupManager.Instance.CreatePopup ("FAILED", "Failed to load guilds, sorry");
            }
        }

        void UpdateLeaderboards (IEnumerable<ClientGuild> guilds)
        {
            // Earlier rows are destroyed and the list cleared first, so a second response replaces
            // the rows instead of adding to them.
            foreach (GameObject go in Leaderboards)
            {
                Destroy (go);
            }
            Leaderboards.Clear ();

            // Takes the first five guilds in the order received; fewer guilds give fewer rows.
            var topGuilds = new List<ClientGuild> (guilds.Take (5));
            foreach (ClientGuild guild in topGuilds)
            {
                var display = Instantiate (LeaderboardRowPrefab, LeaderboardRowPrefab.parent);
                display.gameObject.SetActive (true);
                // The row prefab must have children named Index, Guild, Points and Selected;
                // Selected marks the player's own guild.
                display.transform.FindChild ("Index").GetComponent<Text> ().text = string.Format ("{0}", guild.Rank);
                display.transform.FindChild ("Guild").GetComponent<Text> ().text = string.Format ("{0}", guild.Name);
                display.transform.FindChild ("Points").GetComponent<Text> ().text = string.Format ("{0:n0}", guild.GuildPoints);
                display.transform.FindChild ("Selected").gameObject.SetActive (GameInstalls.Current.GuildId == guild.Id);
                Leaderboards.Add (display.gameObject);
            }
        }

        void UpdateRankings (IEnumerable<ClientGuild> guilds)
        {
            foreach (GameObject go in Rankings)
            {
                Destroy (go);
            }
            Rankings.Clear ();

            var filteredGuilds = new List<ClientGuild> (guilds);
            // Window arithmetic: with 10 guilds and the player's guild at index 1, start is 0 and
            // finish is 3, giving four rows; at index 8, start is 6 and finish is 9. If the guild
            // is absent, FindIndex gives -1, so start 0 and finish 1 show the first two guilds. An
            // empty list gives a range of 0 and no rows.
            int indexOfCurrentGuild = filteredGuilds.FindIndex (x => x.Id == GameInstalls.Current.GuildId);
            int start = Mathf.Max (0, indexOfCurrentGuild - 2);
            int finish = Mathf.Min (filteredGuilds.Count - 1, indexOfCurrentGuild + 2);
            int range = finish - start + 1;
            filteredGuilds = filteredGuilds.GetRange (start, range).ToList ();
            for (int i = 0; i < filteredGuilds.Count; i++)
            {
                var display = Instantiate (RankingsRowPrefab, RankingsRowPrefab.parent);
                display.gameObject.SetActive (true);
                display.transform.FindChild ("Index").GetComponent<Text> ().text = string.Format ("{0}", filteredGuilds[i].Rank);
                display.transform.FindChild ("Guild").GetComponent<Text> ().text = string.Format ("{0}", filteredGuilds[i].Name);
                display.transform.FindChild ("Points").GetComponent<Text> ().text = string.Format ("{0:n0}", filteredGuilds[i].GuildPoints);
                display.transform.FindChild ("Selected").gameObject.SetActive (GameInstalls.Current.GuildId == filteredGuilds[i].Id);
                Rankings.Add (display.gameObject);
            }
        }

        /// <summary>
        /// Runs every frame, so the timer and its visibility follow the guild war window without
        /// any extra events.
        /// </summary>
        void Update ()
        {
            UpdateSeasonTimeLeft ();
        }

        void UpdateSeasonTimeLeft ()
        {
            bool isActive = GuildWarTime.IsGuildWarWindowOpen ();
            SeasonTimeTitleText.gameObject.SetActive (isActive);
            SeasonTimeLeftText.gameObject.SetActive (isActive);

            if (isActive)
            {
                TimeSpan timeLeft = GuildWarTime.GuildWarWindowTimer ();
                // Minutes and Seconds are components, not totals, so 1 hour 5 minutes 3 seconds
                // left shows as 05 : 03.
                SeasonTimeLeftText.text = string.Format ("{0:00} : {1:00}", timeLeft.Minutes, timeLeft.Seconds);
            }
        }

        void OnBackButtonClicked ()
        {
            SceneLoader.Instance.UnloadCurrentScene ();
        }

        void OnRewardsButtonClicked ()
        {
            // Additive loading keeps this scene underneath the rewards scene.
            SceneLoader.Instance.LoadScene (SceneName.GuildSeasonRewards, LoadSceneMode.Additive);
        }
    }
}
