/*
 * Shows the list of player-made guilds and the player's own guild, with join, leave and admin
 * actions. Start replaces the guild manager's list, join and leave handlers with its own and
 * subscribes to player messages. It then fetches messages. Each message reply requests the active
 * guilds, and the guild list reply rebuilds the screen. Join and leave replies restart that chain
 * from the message fetch, so a pending request is seen before the rows are drawn.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static GameDataSerializer;

namespace GalnoVex
{
    public class GuildsController : MonoBehaviour
    {
        private GuildManager GuildManager;

        public Transform GuildsContainer;
        public GameObject GuildTemplate;
        public GameObject GuildInfo;

        public Text GuildName;
        public Text GuildDescription;

        public GameObject AdminButton;
        public GameObject LeaveButton;

        private void Start()
        {
            GuildManager = ClientContext.Default().GuildManager;
            // Subscribed with += and removed in OnDestroy and OnAdminSubmit; removing a handler
            // that is no longer attached does nothing.
            ClientContext.Default().PlayerDataManager.OnPlayerMessages += OnPlayerMessages;
            // Plain assignment replaces any handlers other code set on these three events.
            GuildManager.OnGuildList = (success, error, clientGuilds) => OnGuildList(success, error, clientGuilds);
            GuildManager.OnJoin = (success, error) => OnJoin(success, error);
            GuildManager.OnLeave = (success, error) => OnLeave(success, error);

            RequestUpdates();
        }

        private void OnDestroy()
        {
            ClientContext.Default().PlayerDataManager.OnPlayerMessages -= OnPlayerMessages;
        }

        public void OnAdminSubmit()
        {
            ClientContext.Default().PlayerDataManager.OnPlayerMessages -= OnPlayerMessages;
            SceneLoader.Instance.LoadScene(SceneName.GuildAdmin);
        }

        public void OnJoinSubmit(GameObject go)
        {
            // The row's name is the guild id, set in OnGuildList.
            GuildManager.Join(go.name);
        }

        public void OnLeaveSubmit()
        {
            GuildManager.Leave();
        }

        private void OnPlayerMessages(IEnumerable<PlayerMessage> playerMessages, IEnumerable<GameInstall> gameIntalls)
        {
            // Messages must arrive before the guild list, because PendingGuildRequest reads the
            // stored messages when rows are drawn.
            GuildManager.GetActiveGuilds();
        }

        private void RequestUpdates()
        {
            ClientContext.Default().PlayerDataManager.GetMessages();
        }

        private bool PendingGuildRequest(string guildId)
        {
            // Any stored message addressed to this guild id counts as a pending request, whatever
            // its type.
            return ClientContext.Default().PlayerDataManager.PlayerData.PlayerMessages.Any(pm => pm.To == guildId);
        }

        private bool GuildIsDefault()
        {
            return GuildManager.GetPlayerGuild().IsNpcGuild();
        }

        private void OnGuildList(bool success, string error, IEnumerable<ClientGuild> clientGuilds)
        {
            ShowPlayerGuild();

            foreach (Transform child in GuildsContainer)
            {
                Destroy(child.gameObject);
            }
            foreach (var clientGuild in clientGuilds)
            {
                // NPC guilds are left out of the list.
                if (clientGuild.IsNpcGuild())
                {
                    continue;
                }
                var go = Instantiate(GuildTemplate);
                go.SetActive(true);
                go.transform.SetParent(GuildsContainer);
                go.name = clientGuild.Id;

                Text name = go.transform.Find("Name").GetComponent<Text>();
                name.text = clientGuild.Name;
                // Join appears only for players still in an NPC guild. A guild with a pending
                // request shows Join but disabled, so it cannot be requested twice.
                if (GuildIsDefault())
                {
                    var join = go.transform.Find("Join").gameObject;
                    join.SetActive(true);
                    if (PendingGuildRequest(clientGuild.Id))
                    {
                        Button b = join.GetComponent<Button>();
                        b.interactable = false;
                    }
                }
            }
        }

        private void ShowPlayerGuild()
        {
            GuildInfo.SetActive(true);
            GuildName.text = GuildManager.GetPlayerGuild().Name;
            if (!string.IsNullOrEmpty(GuildManager.GetPlayerGuild().Description))
            {
                GuildDescription.text = GuildManager.GetPlayerGuild().Description;
            }
            // Both buttons are hidden first, so each branch only turns on what applies.
            AdminButton.SetActive(false);
            LeaveButton.SetActive(false);

            // NPC-guild members see Admin relabelled "Create New Guild". Guild members see Leave,
            // and the owner also sees Admin.
            if (GuildIsDefault())
            {
                AdminButton.SetActive(true);
                var adminText = AdminButton.transform.Find("Text").GetComponent<Text>();
                adminText.text = "Create New Guild";
            }
            else
            {
                LeaveButton.SetActive(true);
                if (GameInstalls.Current.ShortId == GuildManager.GetPlayerGuild().OwnerShortId)
                {
                    AdminButton.SetActive(true);
                    var adminText = AdminButton.transform.Find("Text").GetComponent<Text>();
                    adminText.text = "Admin";
                }
            }
        }

        private void OnJoin(bool success, string error)
        {
            RequestUpdates();
        }

        private void OnLeave(bool success, string error)
        {
            RequestUpdates();
        }
    }
}
