/*
 * Drives a guild browsing screen by fetching the active guild list from the guild manager, showing
 * a loading indicator, and rebuilding a list of rows cloned from a template when the response
 * arrives. Create, join, leave and search each subscribe a one-shot handler to the matching
 * guild-manager event before sending the request. On the response, that handler unsubscribes
 * itself and hides the loader. On success it calls UpdateScreen to refetch the list; on failure it
 * shows a popup. A name search replaces the list with the single found guild, or with nothing.
 * OnDisable detaches all five handlers so a pending response is not handled while the screen is
 * disabled.
 */
using MeldaRa;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using System.Collections;

namespace GalnoVex
{
    public class GuildBrowseController : MonoBehaviour
    {
        #region fields expressed in the inspector

        [SerializeField]
        private Button  BackButton;
        [SerializeField]
        private Button CreateNewGuildButton;
        [SerializeField]
        private Transform CreateGuildPanel;
        [SerializeField]
        private InputField CreateGuildNameInput;
        [SerializeField]
        private Button CreateGuildButton;
        [SerializeField]
        private Button CreateGuildCloseButton;

        [SerializeField]
        private Button SearchGuildsButton;
        [SerializeField]
        private Button LeaveGuildButton;
        [SerializeField]
        private Transform SearchGuildPanel;
        [SerializeField]
        private InputField SearchGuildNameInput;
        [SerializeField]
        private Button SearchGuildButton;
        [SerializeField]
        private Button SearchGuildCloseButton;

        [SerializeField]
        private GuildItemDisplay GuildItemPrefab;
        [SerializeField]
        private GameObject LoadingGo;
        [SerializeField]
        private GameObject NoGuildsText;

        #endregion fields expressed in the inspector


        /// <summary>
        /// Rows currently on screen; GenerateGuildsList destroys and clears them before building
        /// new ones, so this only ever holds the rows of the latest list.
        /// </summary>
        private List<GuildItemDisplay> GuildItems = new List<GuildItemDisplay>();

        /// <summary>
        /// Assigned in Awake, so it refers to the last instance whose Awake ran.
        /// </summary>
        public static GuildBrowseController instance;

        #region unity life cycle

        /// <summary>
        /// Listeners are added once here, and UpdateScreen runs at once, so the first list request
        /// goes out while the object wakes, before Start.
        /// </summary>
        private void Awake()
        {
            instance = this;
            BackButton.onClick.AddListener(OnBackButtonClicked);
            CreateNewGuildButton.onClick.AddListener(OnCreateNewGuildButtonClicked);
            CreateGuildButton.onClick.AddListener(OnCreateGuildButtonClicked);
            CreateGuildCloseButton.onClick.AddListener(OnCreateGuildCloseButtonClicked);
            SearchGuildsButton.onClick.AddListener(OnSearchGuildsButtonClicked);
            LeaveGuildButton.onClick.AddListener(OnLeaveGuildButtonClicked);
            SearchGuildButton.onClick.AddListener(OnSearchGuildButtonClicked);
            SearchGuildCloseButton.onClick.AddListener(OnSearchGuildCloseButtonClicked);

            UpdateScreen();
        }

        void Start()
        {
            // The guild-select tutorial prompt opens only when all three hold: the player's guild
            // is an NPC guild, the game level is at least 5, and the prompt has not been shown
            // before.
            if (ClientContext.Default().GuildManager.GetPlayerGuild().IsNpcGuild() && GameInstalls.Current.Level >= 5 && !MenuTutorialController.HasShownGuildSelectPrompt())
            {
                MenuTutorialController.Instance.Show(MenuTutorialController.HasShownGuildSelectPromptKey, true);
            }
        }

        /// <summary>
        /// The response handlers also detach themselves when their response arrives, so this mainly
        /// covers requests still pending when the screen is disabled.
        /// </summary>
        private void OnDisable()
        {
            ClientContext.Default().GuildManager.OnGuildList -= OnGuildListResponse;
            ClientContext.Default().GuildManager.OnJoin -= OnJoinResponse;
            ClientContext.Default().GuildManager.OnCreate -= OnCreateResponse;
            ClientContext.Default().GuildManager.OnLeave -= OnLeaveResponse;
            ClientContext.Default().GuildManager.OnGetGuild -= OnGetGuild;
        }

        #endregion unity life cycle

        #region private and protected methods

        /// <summary>
        /// The Leave button is shown only for a real (non-NPC) guild. The list handler is attached
        /// before GetActiveGuilds is called, so a response raised during that call is still caught.
        /// </summary>
        private void UpdateScreen()
        {
            LeaveGuildButton.gameObject.SetActive(!ClientContext.Default().GuildManager.GetPlayerGuild().IsNpcGuild());

            LoadingGo.SetActive(true);

            ClientContext.Default().GuildManager.OnGuildList += OnGuildListResponse;
            ClientContext.Default().GuildManager.GetActiveGuilds();
        }

        /// <summary>
        /// The success flag and error text are not examined here; the list is built from whatever
        /// clientGuilds holds.
        /// </summary>
        private void OnGuildListResponse(bool succes, string error, IEnumerable<ClientGuild> clientGuilds)
        {
            ClientContext.Default().GuildManager.OnGuildList -= OnGuildListResponse;
            LoadingGo.SetActive(false);
            GenerateGuildsList(clientGuilds);
        }

        /// <summary>
        /// An empty sequence shows NoGuildsText, destroys every old row and creates none. Count()
        /// walks the sequence once, and the loop below walks it again.
        /// </summary>
        private void GenerateGuildsList(IEnumerable<ClientGuild> clientGuilds)
        {
            NoGuildsText.SetActive(clientGuilds.Count() == 0);

            foreach (var guildItem in GuildItems)
            {
                Destroy(guildItem.gameObject);
            }
            GuildItems.Clear();

            foreach (var clientGuild in clientGuilds)
            {
                // The template stays in the hierarchy and may be inactive, so each clone is
                // activated and parented under the template's own parent. Its scale is reset to
                // one because SetParent keeps the world transform by default, which can leave a
                // different local scale.
                var guildItem = Instantiate(GuildItemPrefab);
                guildItem.gameObject.SetActive(true);
                guildItem.transform.SetParent(GuildItemPrefab.transform.parent);
                guildItem.transform.localScale = Vector3.one;
                // Each row forwards its join click to this screen; the row objects are destroyed
                // on the next rebuild.
                guildItem.OnJoinClicked += OnGuildJoinClicked;
                guildItem.Setup(clientGuild);
                GuildItems.Add(guildItem);
            }
        }

        /// <summary>
        /// Join follows the same pattern: the handler is attached before the request, and the
        /// loader stays visible until OnJoinResponse hides it.
        /// </summary>
        void OnGuildJoinClicked(ClientGuild clientGuild)
        {
            LoadingGo.SetActive(true);

            ClientContext.Default().GuildManager.OnJoin += OnJoinResponse;
            ClientContext.Default().GuildManager.Join(clientGuild.Id);

            // If the guild-select tutorial prompt is open, joining advances it and stores 1 under
            // its PlayerPrefs key.
            if (GameObject.Find("HasShownGuildSelectPrompt(Clone)") != null)
            {
                GameObject.Find("HasShownGuildSelectPrompt(Clone)").GetComponentInChildren<MenuTutorialDialogue>().ForceAdvance();
                PlayerPrefs.SetInt(MenuTutorialController.HasShownGuildSelectPromptKey, 1);
            }
        }

        private void OnCreateResponse(bool success, string error)
        {
            ClientContext.Default().GuildManager.OnCreate -= OnCreateResponse;
            LoadingGo.SetActive(false);

            if (success)
            {
                UpdateScreen();
            }
            else
            {
                PopupManager.Instance.CreatePopup("FAILED", "Failed to create guild", null, false, null, null, "OK", true);
            }
        }

        private void OnJoinResponse(bool success, string error)
        {
            LoadingGo.SetActive(false);

            ClientContext.Default().GuildManager.OnJoin -= OnJoinResponse;

            if (success)
            {
                UpdateScreen();
            }
            else
            {
                PopupManager.Instance.CreatePopup("FAILED", "Failed to join guild", null, false, null, null, "OK", true);
            }
        }

        private void OnLeaveResponse(bool success, string error)
        {
            LoadingGo.SetActive(false);

            ClientContext.Default().GuildManager.OnLeave -= OnLeaveResponse;

            if (success)
            {                
                UpdateScreen();
            }
            else
            {
                PopupManager.Instance.CreatePopup("FAILED", "Failed to leave guild", null, false, null, null, "OK", true);
            }
        }
        #endregion private and protected methods

        #region event handling

        private void OnBackButtonClicked()
        {            
            SceneLoader.Instance.LoadScene(SceneName.GuildHub);
        }

        /// <summary>
        /// Only an empty string fails; whitespace is accepted. On failure the placeholder becomes a
        /// red warning, and OnCreateNewGuildButtonClicked restores its normal text and grey colour
        /// the next time the panel opens.
        /// </summary>
        private bool VerifyGuildNameEntry()
        {
            if (CreateGuildNameInput.text.Length == 0)
            {
                CreateGuildNameInput.placeholder.GetComponent<Text>().text = "Please Enter a Guild Name";
                CreateGuildNameInput.placeholder.GetComponent<Text>().color = Color.red;
                return false;
            }
            return true;
        }

        private void OnCreateNewGuildButtonClicked()
        {
            CreateGuildPanel.gameObject.SetActive(true);
            CreateGuildNameInput.placeholder.GetComponent<Text>().text = "Enter a Guild Name";
            CreateGuildNameInput.placeholder.GetComponent<Text>().color = new Color(0.2f, 0.2f, 0.2f,1);
        }

        private void OnCreateGuildButtonClicked()
        {
            if(VerifyGuildNameEntry())
            {
                CreateGuildPanel.gameObject.SetActive(false);
                LoadingGo.SetActive(true);

                ClientContext.Default().GuildManager.OnCreate += OnCreateResponse;
            
                ClientContext.Default().GuildManager.Create(CreateGuildNameInput.text, string.Empty);
            }
            // Clearing the field in both branches means that, after a failed check, the red
            // placeholder warning is what the player sees.
            CreateGuildNameInput.text = string.Empty;
        }

        private void OnCreateGuildCloseButtonClicked()
        {
            CreateGuildPanel.gameObject.SetActive(false);
            CreateGuildNameInput.text = string.Empty;
        }

        private void OnSearchGuildsButtonClicked()
        {
            SearchGuildPanel.gameObject.SetActive(true);
            SearchGuildNameInput.placeholder.GetComponent<Text>().text = "Enter a Guild Name";
            SearchGuildNameInput.placeholder.GetComponent<Text>().color = new Color(0.2f, 0.2f, 0.2f, 1);
        }

        private void OnLeaveGuildButtonClicked()
        {
            LoadingGo.SetActive(true);

            ClientContext.Default().GuildManager.OnLeave += OnLeaveResponse;
            ClientContext.Default().GuildManager.Leave();
        }

        private void OnSearchGuildButtonClicked()
        {
            SearchGuildPanel.gameObject.SetActive(false);

            // An empty search shows the full active list again through UpdateScreen; any other
            // text asks for a single guild by that name.
            if (SearchGuildNameInput.text.Length == 0)
            {                
                UpdateScreen();
            }
            else
            {
                ClientContext.Default().GuildManager.OnGetGuild += OnGetGuild;
                ClientContext.Default().GuildManager.FindGuildByName(SearchGuildNameInput.text);
                LoadingGo.SetActive(true);
            }
            SearchGuildNameInput.text = string.Empty;
        }

        /// <summary>
        /// A failed lookup builds an empty list, which clears the rows and shows NoGuildsText.
        /// </summary>
        private void OnGetGuild(GuildResponse guildResponse)
        {
            ClientContext.Default().GuildManager.OnGetGuild -= OnGetGuild;
            LoadingGo.SetActive(false);
            if (guildResponse.Success)
                GenerateGuildsList(new List<ClientGuild>() { guildResponse.ClientGuild });
            else
                GenerateGuildsList(new List<ClientGuild>());
        }

        /// <summary>
        /// Forwards to OnGuildListResponse, so it also detaches that method from OnGuildList and
        /// rebuilds the rows.
        /// </summary>
        private void OnSearch(bool success, string error, List<ClientGuild> guilds)
        {
            OnGuildListResponse(success, error, guilds);
        }

        private void OnSearchGuildCloseButtonClicked()
        {
            SearchGuildPanel.gameObject.SetActive(false);
            SearchGuildNameInput.text = string.Empty;
        }

        #endregion event handling

    }
}
