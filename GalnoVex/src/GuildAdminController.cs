/*
 * Drives the guild admin screen, where a player creates a guild or edits the one they belong to.
 * Start shows the create form for a player still in an NPC guild; otherwise it calls
 * RequestUpdates. RequestUpdates chains two requests: guild messages first, then guild info. The
 * info reply rebuilds the message rows and member rows and fills the edit form. Each reply to
 * create, set-info, join or accept-join calls RequestUpdates again. The two chained handlers are
 * held in fields so OnDisable can detach exactly those delegates along with the event
 * subscriptions made in OnEnable.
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
    public class GuildAdminController : MonoBehaviour
    {
        private GuildManager GuildManager;

        public Transform PlayerMessageContainer;
        public GameObject PlayerMessageTemplate;

        public Transform MembersContainer;
        public GameObject MemberTemplate;

        public InputField GuildName;
        public InputField GuildDescription;

        public GameObject UpdateButton;
        public GameObject CreateButton;

        public Text Title;

        /// <summary>
        /// Held so OnDisable can subtract this exact delegate; RequestUpdates assigns the event
        /// directly, so it is the only handler installed.
        /// </summary>
        private PlayerDataManager.OnGuildMessagesEvent GuildMessagesHandler;
        private GuildManager.OnGuildInfoResponse GuildInfoHandler;

        private void Awake()
        {
            GuildManager = ClientContext.Default().GuildManager;
        }

        private void OnEnable()
        {
            GuildManager.OnCreate += OnCreate;
            GuildManager.OnGuildSetInfo += OnSetInfo;
            GuildManager.OnJoin += OnJoin;
            GuildManager.OnAcceptJoin += OnAcceptJoin;
            GuildManager.OnGuildMembers += OnGuildMembers;
        }

        private void OnDisable()
        {
            GuildManager.OnCreate -= OnCreate;
            GuildManager.OnGuildSetInfo -= OnSetInfo;
            GuildManager.OnJoin -= OnJoin;
            GuildManager.OnAcceptJoin -= OnAcceptJoin;
            GuildManager.OnGuildMembers -= OnGuildMembers;
            // Delegate subtraction yields null when no other handler is left, so a no-op lambda is
            // stored instead of null.
            ClientContext.Default().PlayerDataManager.OnGuildMessages = (ClientContext.Default().PlayerDataManager.OnGuildMessages - GuildMessagesHandler) ?? ((a, b) => { });
            GuildManager.OnGuildInfo = (GuildManager.OnGuildInfo - GuildInfoHandler) ?? ((a, b, c) => { });
        }

        private void Start()
        {
            // A player whose guild is an NPC guild has no guild of their own to edit, so they get
            // the create form.
            if (GuildIsDefault())
            {
                ShowCreateGuild();
            }
            else
            {
                RequestUpdates();
            }
        }

        public void OnGuildsSubmit()
        {
            SceneLoader.Instance.LoadScene(SceneName.GuildHub);
        }

        public void OnCreateSubmit()
        {
            GuildManager.Create(GuildName.text, GuildDescription.text);
        }

        public void OnAcceptJoinSubmit(GameObject go)
        {
            // Passes the row's name, which ShowMessages sets to the message id, when this is
            // called with a message row.
            GuildManager.AcceptJoin(go.name);
        }

        public void OnSetInfoSubmit()
        {
            GuildManager.SetGuildInfo(GuildName.text, GuildDescription.text);
        }

        private void OnGuildMembers(IEnumerable<GameInstall> members)
        {
        }

        /// <summary>
        /// The guild's info is asked for, and its handler installed, only after messages arrive,
        /// so the screen redraws only after both replies, in that order. Each call replaces both
        /// handlers rather than adding to them.
        /// </summary>
        private void RequestUpdates()
        {
            ClientContext.Default().PlayerDataManager.OnGuildMessages = GuildMessagesHandler = (messages, gameInstalls) =>
            {
                GuildManager.OnGuildInfo = GuildInfoHandler = (success, error, clientGuild) =>
                {
                    ShowMessages(messages, clientGuild, new List<GameInstall>());
                    ShowMembers(clientGuild, new List<GameInstall>());
                    ShowEditGuild(clientGuild);
                };
                // The info handler is assigned just before this request, so it is already in place
                // when the reply is handled.
                GuildManager.GetGuildInfo(GameInstalls.Current.GuildId);
            };
            ClientContext.Default().PlayerDataManager.GetGuildMessages();
        }

        private bool GuildIsDefault()
        {
            return GuildManager.GetPlayerGuild().IsNpcGuild();
        }

        private bool IsOwner()
        {
            return GuildManager.GetPlayerGuild().OwnerShortId == GameInstalls.Current.ShortId;
        }

        private void ShowMessages(IEnumerable<PlayerMessage> messages, ClientGuild clientGuild, List<GameInstall> members)
        {
            // Destroy is deferred to the end of the frame, so the old rows can be removed while
            // enumerating the container.
            foreach (Transform child in PlayerMessageContainer)
            {
                Destroy(child.gameObject);
            }
            foreach (var message in messages)
            {
                var go = Instantiate(PlayerMessageTemplate);
                go.SetActive(true);
                go.transform.SetParent(PlayerMessageContainer);
                // The message id becomes the row name, which OnAcceptJoinSubmit reads back.
                go.name = message.Id;

                Text name = go.transform.Find("Name").GetComponent<Text>();
                name.text = message.From;

                var accept = go.transform.Find("Accept").gameObject;

                // Only join requests can be accepted; other types keep their row but hide the
                // button.
                if (message.PlayerMessageType != PlayerMessageType.GuildJoinRequest)
                {
                    accept.SetActive(false);
                    continue;
                }

                // A join request from someone already in members keeps its row but hides the
                // Accept button.
                var gameInstall = members.FirstOrDefault(gm => gm.ShortId == message.From);
                if (gameInstall != null)
                {
                    accept.SetActive(false);
                }
            }
        }

        private void ShowMembers(ClientGuild clientGuild, List<GameInstall> members)
        {
            foreach (Transform child in MembersContainer)
            {
                Destroy(child.gameObject);
            }
            foreach (var gameInstall in members)
            {
                var go = Instantiate(MemberTemplate);
                go.SetActive(true);
                go.transform.SetParent(MembersContainer);
                go.name = gameInstall.ShortId;

                Text name = go.transform.Find("Name").GetComponent<Text>();
                name.text = gameInstall.Nickname;

                // Ownership compares the guild's owner short id with the current install's short
                // id; only the owner gets a visible Kick button.
                if (IsOwner())
                {
                    var kick = go.transform.Find("Kick").gameObject;
                    kick.SetActive(true);
                }
            }
        }

        private void ShowEditGuild(ClientGuild clientGuild)
        {
            Title.text = clientGuild.Name;
            UpdateButton.SetActive(true);
            CreateButton.SetActive(false);
            GuildName.text = clientGuild.Name;
            // An empty description leaves whatever text the field already holds rather than
            // clearing it.
            if (!string.IsNullOrEmpty(clientGuild.Description))
            {
                GuildDescription.text = clientGuild.Description;
            }
        }

        private void ShowCreateGuild()
        {
            // Only the buttons change; the name and description fields keep any text already
            // typed.
            UpdateButton.SetActive(false);
            CreateButton.SetActive(true);
        }

        private void OnSetInfo(bool success, string error)
        {
            // Refreshes whether or not the update succeeded; the same holds for accept-join and
            // join below.
            RequestUpdates();
        }

        private void OnCreate(bool success, string error)
        {
            // A failed create only logs the error and leaves the create form as it is.
            if (success)
            {
                RequestUpdates();
                return;
            }
            Debug.Log(error);
        }

        private void OnAcceptJoin(bool success, string error)
        {
            RequestUpdates();
        }

        private void OnJoin(bool success, string error)
        {
            RequestUpdates();
        }
    }
}
