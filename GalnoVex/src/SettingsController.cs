/*
 * Settings screen. Awake wires the buttons, ties the music and sound switches to the AudioManager
 * mute flags, and shows the short id and the upper-cased nickname. Renaming opens a panel whose
 * input NormalizeName filters on each edit. Confirming sends the trimmed name to
 * AccountsController, whose reply arrives through OnGameInstallCommand, subscribed only while this
 * object is enabled. The logout and exit-battle buttons are hidden.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using DG.Tweening;
using System.Collections.Generic;

namespace GalnoVex
{
    public class SettingsController : MonoBehaviour
    {

        [SerializeField] private Button CloseButton;
        [SerializeField] private SwitchToggleController MusicSwitchToggle;
        [SerializeField] private SwitchToggleController SfxSwitchToggle;
        [SerializeField] private FacebookView FacebookView;
        [SerializeField] private Button ChangeNameButton;
        [SerializeField] private Text NicknameText;
        [SerializeField] private Button LogoutButton;
        [SerializeField] private Button ExitBattle;
        [SerializeField] private Text ShortIdText;
        [SerializeField] private NameChangePanelController NameChangePanelController;
        
        private string WantedNickname;
        /// <summary>
        /// Static and read in Awake, so it has to be set before the screen loads; only Menu shows
        /// the change-name button.
        /// </summary>
        public static SettingsMode SettingsMode;

        /// <summary>
        /// The last normalized text, which is also what the name panel opens with.
        /// </summary>
        private string EnteredName = string.Empty;


        void Awake()
        {
            CloseButton.onClick.AddListener(OnCloseButtonClicked);
            ChangeNameButton.onClick.AddListener(OnChangeNameButtonClicked);
            LogoutButton.onClick.AddListener(OnLogoutButtonClicked);
            ExitBattle.onClick.AddListener(OnExitBattleButtonClicked);

            ChangeNameButton.gameObject.SetActive(SettingsMode == SettingsMode.Menu);

            LogoutButton.gameObject.SetActive(false);
            ExitBattle.gameObject.SetActive(false);

            // A switch is on when its audio is not muted, and each toggle stores the inverse back.
            MusicSwitchToggle.Init(!AudioManager.Instance.IsMusicMuted);
            MusicSwitchToggle.onToggledEvent += OnMusicToggled;

            SfxSwitchToggle.Init(!AudioManager.Instance.MuteFx);
            SfxSwitchToggle.onToggledEvent += OnSfxToggled;

            ShortIdText.text = string.Format("SHORT ID: {0}", GameInstalls.Current.ShortId);
            NicknameText.text = string.Format("{0}", GameInstalls.Current.Nickname.ToUpper());
        }

        private void OnEnable()
        {
            AccountsController.Instance.OnGameInstallCommand += OnNicknameSet;
        }

        private void OnDisable()
        {
            AccountsController.Instance.OnGameInstallCommand -= OnNicknameSet;
        }

        private void OnMusicToggled(bool state)
        {
            AudioManager.Instance.IsMusicMuted = !state;
        }

        private void OnSfxToggled(bool state)
        {
            AudioManager.Instance.MuteFx = !state;
        }

        private void OnCloseButtonClicked()
        {
            SceneLoader.Instance.UnloadCurrentScene();
        }

        private void OnChangeNameButtonClicked()
        {
            NameChangePanelController.gameObject.SetActive(true);
            NameChangePanelController.AddOnValueEditAction(new UnityAction<string>(NormalizeName));
            NameChangePanelController.ShowPanel(this.EnteredName,this.SetNameOKClicked,true);
        }

        private void SetNameOKClicked(string newName)
        {
            // Only trailing spaces are removed; the result is kept for comparison when the reply
            // arrives.
            WantedNickname = newName.TrimEnd(' ');
            AccountsController.Instance.SetNickName(this.WantedNickname);
        }

        private void OnNicknameSet(MeldaRa.GameInstallResponse response)
        {
            // Only AddNew replies are handled. If the current nickname did not become the
            // requested one, the name is reported as taken and the panel stays open; otherwise the
            // label is refreshed and the panel closes.
            if (response.GameInstallCommand == GameInstallCommand.AddNew)
            {
                if (WantedNickname != GameInstalls.Current.Nickname)
                {
                    PopupManager.Instance.CreatePopup("Failed", "Sorry, that name is already taken!", null);
                }
                else
                {
                    NicknameText.text = string.Format("{0}", GameInstalls.Current.Nickname.ToUpper());
                    NameChangePanelController.gameObject.SetActive(false);
                }
            }
        }

        private void NormalizeName(string enteredName)
        {
            // Text equal to the last normalized value, or empty text, is not processed again.
            if (enteredName == this.EnteredName || enteredName.Length < 1)
            {
                return;
            }
            // A single space becomes an empty name, so a space typed as the first character is
            // dropped.
            if (enteredName == " ")
            {
                enteredName = string.Empty;
            }
            else
            {
                string regex = @"[A-Za-z0-9 ]";
                // Only the last character is checked, since this runs after each edit; for
                // example, "AB!" becomes "AB".
                bool endsInDisallowedCharacter = !Regex.IsMatch(enteredName[enteredName.Length - 1].ToString(), regex, RegexOptions.CultureInvariant);
                if (endsInDisallowedCharacter)
                {
                    enteredName = enteredName.Remove(enteredName.Length - 1);
                }
                enteredName = enteredName.ToUpperInvariant();
            }
            NameChangePanelController.InputField.text = enteredName;
            this.EnteredName = enteredName;
        }

        private void OnLogoutButtonClicked()
        {

        }

        private void OnExitBattleButtonClicked()
        {
            
        }
    }
}
