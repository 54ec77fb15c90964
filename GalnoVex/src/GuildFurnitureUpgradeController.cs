/*
 * Runs the guild headquarters furniture screen. It gathers the furniture views under a parent,
 * fills them from the guild manager's HQ data, and opens an upgrade panel for the piece the player
 * selects. The panel shows title, level, description and cost. It disables the upgrade button with
 * a reason when the guild is an NPC guild, the player is neither leader nor officer, funds fall
 * short, or a piece other than the conference table has reached the table's level. Requests attach
 * a one-shot handler to OnGuildHq before calling and detach it on the response. A successful
 * upgrade refreshes the views and panel and plays a fading level-up effect. Clicking away from
 * furniture and buttons closes the panel.
 */
using MeldaRa;
using System;
using System.Collections; // IEnumerator
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildFurnitureUpgradeController : MonoBehaviour
    {
        public static GuildFurnitureUpgradeController Instance;

        /// <summary>
        /// Indexed directly by ShowUpgradePanel, so a furniture type missing here throws a
        /// KeyNotFoundException when that piece is selected.
        /// </summary>
        private readonly Dictionary<GuildHqFurnitureType, string> FurnitureTitles = new Dictionary<GuildHqFurnitureType, string>() {
            {GuildHqFurnitureType.BambooGarden,             "Bamboo Garden" },
            {GuildHqFurnitureType.BullitenBoard,            "Bulletin Board" },
            {GuildHqFurnitureType.Cabinet,                  "Cabinet" },
            {GuildHqFurnitureType.Computer,                 "Computer" },
            {GuildHqFurnitureType.ConferenceTable,          "Conference Table" },
            {GuildHqFurnitureType.Couch,                    "Couch" },
            {GuildHqFurnitureType.Desk,                     "Desk" },
            {GuildHqFurnitureType.FloorRug,                 "Floor Rug" },
            {GuildHqFurnitureType.Fountain,                 "Fountain" },
            {GuildHqFurnitureType.HangingLamp,              "Hanging Lamp" },
            {GuildHqFurnitureType.Kitchen,                  "Kitchen" },
            {GuildHqFurnitureType.Plant,                    "Plant" },
            {GuildHqFurnitureType.TrashCans,                "Trash Cans" },
            {GuildHqFurnitureType.VendingMachine,           "Vending Machine" },
        };

        /// <summary>
        /// Also indexed directly by ShowUpgradePanel; types mapped to string.Empty show a blank
        /// description.
        /// </summary>
        private readonly Dictionary<GuildHqFurnitureType, string> FurnitureDescriptions = new Dictionary<GuildHqFurnitureType, string>() {
            {GuildHqFurnitureType.BambooGarden,             "Increase Total HP by 1% Per Level" },
            {GuildHqFurnitureType.BullitenBoard,            "Increases Blue Damage by 1% Per Level" },
            {GuildHqFurnitureType.Cabinet,                  string.Empty },
            {GuildHqFurnitureType.Computer,                 string.Empty },
            {GuildHqFurnitureType.ConferenceTable,          "Increases Guild Level" },
            {GuildHqFurnitureType.Couch,                    string.Empty },
            {GuildHqFurnitureType.Desk,                     string.Empty },
            {GuildHqFurnitureType.FloorRug,                 "Increases Phase 2 PvP Damage by 1% Per Level" },
            {GuildHqFurnitureType.Fountain,                 string.Empty },
            {GuildHqFurnitureType.HangingLamp,              "Increases Light Damage by 1% Per Level" },
            {GuildHqFurnitureType.Kitchen,                  "Increase Hearts Healing Power by 1% Per Level" },
            {GuildHqFurnitureType.Plant,                    "Increases Green Damage by 1% Per Level" },
            {GuildHqFurnitureType.TrashCans,                "Increases Dark Damage by 1% Per Level" },
            {GuildHqFurnitureType.VendingMachine,           "Increases Red Damage by 1% Per Level" },
        };

        public Sprite BuyIcon;
        /// <summary>
        /// ShowUpgradePanel picks one of these two sprites from the button's final interactable
        /// state.
        /// </summary>
        public Sprite UpgradeButtonOnSprite;
        public Sprite UpgradeButtonOffSprite;

        [SerializeField]
        private GameObject UpgradePanel;
        [SerializeField]
        private Button UpgradeButton;
        [SerializeField]
        private Image SelectedFurnitureIcon;
        [SerializeField]
        private Transform FurnitureParent;

        [SerializeField]
        private Text UpgradeNameText;
        [SerializeField]
        private Text UpgradeLevelText;
        [SerializeField]
        private Text UpgradeDescriptionText;
        [SerializeField]
        private Text GuildFundsText;
        [SerializeField]
        private Text ErrorMessageText;
        [SerializeField]
        private GameObject GuildFurnitureLevelUpEffect;

        [SerializeField]
        private RectTransform MoveablePanel;
        [SerializeField]
        private RectTransform LoadingPanel;

        /// <summary>
        /// Searched by GetFurnitureSpriteByType, which compares each holder's type name as a
        /// string.
        /// </summary>
        [SerializeField]
        private List<FurnitureImageHolder> FurnitureImageHolder;

        /// <summary>
        /// Only views flagged IsCurrentlyInGame; inactive children are included because
        /// GetComponentsInChildren is called with true.
        /// </summary>
        private List<GuildFurniture> AllGuildFurniture;
        /// <summary>
        /// Data of the selected piece; null until the first selection. Several panel methods
        /// dereference it, so they rely on a selection having been made.
        /// </summary>
        private GuildHqFurniture CurrentSelectedFurniture;

        /// <summary>
        /// Views are collected and their selection events hooked before any data is requested.
        /// HideUpgradePanel runs while nothing is selected, so its deselect step does nothing here.
        /// </summary>
        private void Awake()
        {
            Instance = this;

            AllGuildFurniture = FurnitureParent
                .GetComponentsInChildren<GuildFurniture>(true)
                .ToList()
                .Where(x => x.IsCurrentlyInGame)
                .ToList();

            foreach (var furniture in AllGuildFurniture)
            {
                furniture.onSelected += OnFurnitureSelected;
            }

            ClientUtils.AddButtonListener(UpgradeButton, UpgradeSelectedFurniture);

            HideUpgradePanel();
            GetCurrentFurniture();

            UpdateGuildFunds();
        }

        void OnEnable()
        {
            // Funds text follows item updates only while enabled; the matching removal happens in
            // OnDisable, so each enable holds exactly one subscription.
            MeldaRa.PlayerItems.Instance.OnPlayerItemUpdate += OnPlayerItemUpdate;
            // Reopening the screen always starts with the panel closed and the selected piece
            // un-highlighted.
            HideUpgradePanel();
        }

        void OnDisable()
        {
            MeldaRa.PlayerItems.Instance.OnPlayerItemUpdate -= OnPlayerItemUpdate;
        }

        void OnDestroy()
        {
            // The subscription is removed on destroy as well as on disable.
            MeldaRa.PlayerItems.Instance.OnPlayerItemUpdate -= OnPlayerItemUpdate;
        }

        void OnPlayerItemUpdate(PlayerItem item, int quantity)
        {
            UpdateGuildFunds();
        }

        private void UpdateGuildFunds()
        {
            // Reads the GuildFunds currency held under the guild's id as owner and formats it with
            // group separators and no decimals, e.g. 1234567 becomes "1,234,567" under an English
            // culture.
            GuildFundsText.text = string.Format("{0:n0}",  MeldaRa.PlayerItems.Instance.AsOwner(GameInstalls.Current.GuildId)
                .GetCurrencyItemQuantity(ItemType.GuildFunds)  );
        }

        private void GetCurrentFurniture()
        {
            ClientContext.Default().GuildManager.OnGuildHq += SetupCurrentFurniture;
            ClientContext.Default().GuildManager.GuildHqFurniture();
        }
        
        /// <summary>
        /// Only SuccessGetGuildHqFurniture fills the views, and it reads the manager's
        /// PlayerGuildHqData rather than the response. Any other result leaves the views as they
        /// were, but the handler is detached either way.
        /// </summary>
        private void SetupCurrentFurniture(GuildHqResponse response)
        {
            ClientContext.Default().GuildManager.OnGuildHq -= SetupCurrentFurniture;

            if (response.GuildHqResponseType == GuildHqResponseType.SuccessGetGuildHqFurniture)
            {
                var hqFurnitures = ClientContext.Default().GuildManager.PlayerGuildHqData.GuildHqFurnitureDisplay();
                UpdateFurnitureDisplays(hqFurnitures);
            }

        }

        /// <summary>
        /// Each HQ entry sets up the first view of the same type. Entries without a view are
        /// skipped, and views without an entry keep their previous state.
        /// </summary>
        private void UpdateFurnitureDisplays(List<GuildHqFurniture> hqFurnitures)
        {
            foreach (var hqFurniture in hqFurnitures)
            {
                foreach (var furniture in AllGuildFurniture)
                {
                    if (hqFurniture.GuildHqFurnitureType == furniture.GuildHqFurnitureType)
                    {
                        furniture.Setup(hqFurniture);
                        break;
                    }
                }
            }
        }

        private void OnFurnitureSelected(GuildHqFurniture hqFurniture)
        {
            CurrentSelectedFurniture = hqFurniture;

            foreach (var furniture in AllGuildFurniture)
            {
                // Highlights exactly one view, the one whose type matches, and clears the
                // highlight on all others.
                furniture.Select(furniture.GuildHqFurnitureType == hqFurniture.GuildHqFurnitureType);
            }

            ShowUpgradePanel();
        }

        public Sprite GetFurnitureSpriteByType(string furnTypeString, int index)
        {
            // Matches on the type's string form, so the argument must equal the enum name, e.g.
            // "Couch". A missing holder or an index past the end logs a message and returns null.
            FurnitureImageHolder fih = FurnitureImageHolder.FirstOrDefault(h => h.FurnitureType.ToString() == furnTypeString);
            if (fih != null && index < fih.FurnitureSprites.Length)
                return fih.FurnitureSprites[index];
            Debug.Log($"Did not find furniture of type {furnTypeString} and index {index}", this);
            return null;
        }

        private void Update()
        {
            // On a left-button press, the panel stays open if any UI hit carries a GuildFurniture
            // or a Button, so pressing the upgrade button itself does not close it.
            if(Input.GetMouseButtonDown(0))
            {
                var clickedOutside = true;
                var uiRaycast = ClientUtils.UiRaycast();
                foreach (var raycastHit in uiRaycast)
                {
                    if (raycastHit.gameObject.GetComponent<GuildFurniture>() || raycastHit.gameObject.GetComponent<Button>())
                        clickedOutside = false;
                }

                if(clickedOutside)
                    HideUpgradePanel();
            }
        }

        private void HideUpgradePanel()
        {
            UpgradePanel.SetActive(false);
            SelectedFurnitureIcon.gameObject.SetActive(false);
            DeselectCurrentSelectedFurniture();
        }

        private void DeselectCurrentSelectedFurniture()
        {
            if (CurrentSelectedFurniture != null)
            {
                foreach (var furniture in AllGuildFurniture)
                {
                    if (furniture.GuildHqFurnitureType == CurrentSelectedFurniture.GuildHqFurnitureType)
                    {
                        furniture.Select(false);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The panel is reset first (error hidden, button enabled), and the checks below may then
        /// disable it again.
        /// </summary>
        private void ShowUpgradePanel()
        {
            UpgradePanel.SetActive(true);
            SelectedFurnitureIcon.gameObject.SetActive(true);
            ErrorMessageText.gameObject.SetActive(false);
            UpgradeButton.interactable = true;

            var selectedFurniture = GetSelectedGuildFurniture();
            SelectedFurnitureIcon.transform.position = selectedFurniture.transform.position;
            // Raises the icon by half the view's height, e.g. a sizeDelta height of 120 lifts it
            // 60 units above the view's centre.
            SelectedFurnitureIcon.transform.position += Vector3.up * (selectedFurniture.GetComponent<RectTransform>().sizeDelta.y / 2.0f);

            UpgradeNameText.text = FurnitureTitles[CurrentSelectedFurniture.GuildHqFurnitureType].ToUpper();
            UpgradeLevelText.text = string.Format("LEVEL {0}", CurrentSelectedFurniture.Level.ToString());
            // At level 0 the level line is hidden, and the Buy label replaces the Upgrade label
            // below.
            UpgradeLevelText.gameObject.SetActive(CurrentSelectedFurniture.Level > 0);

            UpgradeDescriptionText.text = FurnitureDescriptions[CurrentSelectedFurniture.GuildHqFurnitureType];

            var cost = UpgradeButton.transform.FindChild("CostText").GetComponent<Text>();
            cost.text = CurrentSelectedFurniture.CostToLevelUp().ToString();
            // The cost label is hidden when the cost is zero or less.
            cost.gameObject.SetActive(CurrentSelectedFurniture.CostToLevelUp() > 0);

            if (CurrentSelectedFurniture.Level == 0)
            {
                UpgradeButton.transform.FindChild("UpgradeText").gameObject.SetActive(false);
                UpgradeButton.transform.FindChild("BuyText").gameObject.SetActive(true);
            }
            else if (CurrentSelectedFurniture.Level > 0)
            {
                UpgradeButton.transform.FindChild("UpgradeText").gameObject.SetActive(true);
                UpgradeButton.transform.FindChild("BuyText").gameObject.SetActive(false);

            }

            // Read once for the last check, which caps every other piece at the conference table's
            // level.
            var conferenceUpgradeLevel = ClientContext.Default().GuildManager.PlayerGuildHqData
                .GetByFurnitureType(GuildHqFurnitureType.ConferenceTable).Level;

            // The checks run in order and the first that fails sets the message, so only one
            // reason shows. Example: an officer in a player guild with enough funds selects a
            // level-3 couch while the table is level 3, and gets "UPGRADE CONFERENCE TABLE
            // FIRST!". The table itself is exempt.
            if(ClientContext.Default().GuildManager.GetPlayerGuild().IsNpcGuild())
            {
                UpgradeButton.interactable = false;

                ErrorMessageText.gameObject.SetActive(true);
                ErrorMessageText.text = "CAN'T BUY IN NPC GUILD";
            }
            else if(GameInstalls.Current.GuildRank != GuildRank.Leader &&
                    GameInstalls.Current.GuildRank != GuildRank.Officer)
            {
                UpgradeButton.interactable = false;

                ErrorMessageText.gameObject.SetActive(true);
                ErrorMessageText.text = "INFERIOR RANK, SORRY!";
            }
            else if(ClientContext.Default().GuildManager.GetPlayerGuildItem(ItemType.GuildFunds).Quantity < CurrentSelectedFurniture.CostToLevelUp())
            {
                UpgradeButton.interactable = false;

                ErrorMessageText.gameObject.SetActive(true);
                ErrorMessageText.text = "INSUFFICIENT GUILD FUNDS";
            }
            else if(CurrentSelectedFurniture.Level == conferenceUpgradeLevel && 
                CurrentSelectedFurniture.GuildHqFurnitureType != GuildHqFurnitureType.ConferenceTable)
            {
                UpgradeButton.interactable = false;

                ErrorMessageText.gameObject.SetActive(true);
                ErrorMessageText.text = "UPGRADE CONFERENCE TABLE FIRST!";
            }

            UpgradeButton.image.sprite = UpgradeButton.interactable ? UpgradeButtonOnSprite : UpgradeButtonOffSprite;
        }

        /// <summary>
        /// Throws a UnityException if no view has the selected type.
        /// </summary>
        private GuildFurniture GetSelectedGuildFurniture()
        {
            var selectedFurniture = AllGuildFurniture.FirstOrDefault(f => f.GuildHqFurnitureType == CurrentSelectedFurniture.GuildHqFurnitureType);

            if (selectedFurniture != null)
                return selectedFurniture;

            throw new UnityException("Couldn't find current selected hq furniture");
        }

        /// <summary>
        /// The loading panel stays up until UpgradedFurniture receives a response of any type.
        /// </summary>
        private void UpgradeSelectedFurniture()
        {
            ClientContext.Default().GuildManager.OnGuildHq += UpgradedFurniture;
            ClientContext.Default().GuildManager.GuildHqFurnitureUpgrade(CurrentSelectedFurniture);
            LoadingPanel.gameObject.SetActive(true);
        }

        private void UpgradedFurniture(GuildHqResponse response)
        {
            ClientContext.Default().GuildManager.OnGuildHq -= UpgradedFurniture;
            LoadingPanel.gameObject.SetActive(false);

            // On Success, GetPlayerData is called first, then the views are updated from the
            // response's HQ data before the panel and effect use them. Any other result only hides
            // the loader.
            if (response.GuildHqResponseType == GuildHqResponseType.Success)
            {
                ClientContext.Default().PlayerDataManager.GetPlayerData();
                UpdateFurnitureDisplays(response.GuildHqData.GuildHqFurnitures.ToList());
                RefreshUpgradePanel();
                ShowUpgradedEffect();
            }
        }

        /// <summary>
        /// Swaps in the data object held by the matching view, which UpdateFurnitureDisplays has
        /// just set up, so the panel shows the new level, cost and checks.
        /// </summary>
        private void RefreshUpgradePanel()
        {
            foreach (var furniture in AllGuildFurniture)
            {
                if (furniture.GuildHqFurnitureType == CurrentSelectedFurniture.GuildHqFurnitureType)
                {
                    CurrentSelectedFurniture = furniture.HqFurniture;
                    break;
                }
            }

            ShowUpgradePanel();
        }

        /// <summary>
        /// Spawns the effect under MoveablePanel at the upgraded view's position, with text such as
        /// "-Couch-" followed by "LEVEL UP!" on a second line.
        /// </summary>
        private void ShowUpgradedEffect()
        {
            foreach (var furniture in AllGuildFurniture)
            {
                if (furniture.GuildHqFurnitureType == CurrentSelectedFurniture.GuildHqFurnitureType)
                {
                    var effectObject = Instantiate(GuildFurnitureLevelUpEffect);
                    effectObject.transform.SetParent(MoveablePanel.transform);
                    effectObject.transform.localScale = Vector3.one;
                    effectObject.transform.position = furniture.transform.position;
                    var effectObjectText = effectObject.transform.FindChild("Furniture_Levelup").GetComponent<Text>();
                    effectObjectText.text = string.Format("-{0}-\nLEVEL UP!", CurrentSelectedFurniture.Name());
                    effectObject.gameObject.SetActive(true);

                    StartCoroutine(ShowUpgradedEffectCo(effectObject, effectObjectText));
                    break;
                }
            }
        }

        /// <summary>
        /// Plays the sound, hides the text, waits 0.5 s, then raises alpha by 2 per second of fixed
        /// time. With a 0.02 s fixed step, each frame adds 0.04 and the fade takes about 25 steps.
        /// The text then holds 1 s, fades out at the same rate, and the effect object is destroyed.
        /// </summary>
        IEnumerator ShowUpgradedEffectCo(GameObject go, Text text)
        {
            AudioManager.Instance.PlayEffect(SoundEffect.GuildFurnitureLevelUp);

            float fadeSpeed = 2;

            text.color = new Color(1, 1, 1, 0);
            yield return new WaitForSeconds(0.5f);

            while (text.color.a < 1)
            {
                text.color += new Color(0,0,0,fadeSpeed * Time.fixedDeltaTime);                
                yield return new WaitForFixedUpdate();
            }

            yield return new WaitForSeconds(1.0f);

            while (text.color.a > 0)
            {
                text.color -= new Color(0, 0, 0, fadeSpeed * Time.fixedDeltaTime);
                yield return new WaitForFixedUpdate();
            }

            Destroy(go);
        }
    }
}
