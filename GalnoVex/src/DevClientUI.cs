/*
 * Developer start-up panel for debug builds. It shows and edits the environment, install mode,
 * build-number check, audio mutes and IAP validation kept in player settings and user prefs, and
 * it can reset accounts or tutorial progress. In non-debug builds it destroys itself at once and
 * calls GameLoader.LoadClusterInfo, the same call OnPlay makes. Each toggle flips a stored bool
 * and then refreshes its label from the stored value.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class DevClientUI : MonoBehaviour
    {
        public Dropdown EnvDropdown;
        public Dropdown InstallModeDropdown;
        public Dropdown BuildNumberDropdown;

        public Text MusicButtonText;
        public Text FxButtonText;
        public Text IapValidationButtonText;

        private void Awake()
        {
            if (Debug.isDebugBuild)
            {
                LoadPlayerSettings();
                UpdateFxButtonText();
                UpdateMusicButtonText();
                UpdateIapValidation();
            }
            else
            {
                Destroy(gameObject);
                GameLoader.Instance.LoadClusterInfo();
            }
        }
        private void LoadPlayerSettings()
        {
            // Dropdown option order must match the enums' numeric values, because the enums are
            // cast straight to an index here and back in OnEnvChange and OnInstallModeChange.
            EnvDropdown.value = (int)PlayerSettings.GetAppEnv();
            InstallModeDropdown.value = (int)PlayerSettings.GetInstallMode();
            BuildNumberDropdown.value = PlayerSettings.VerifyBuildNumber();
        }

        public void OnEnvChange(int value)
        {
            Debug.Log("Env " + value);
            PlayerSettings.SetAppEnv((AppEnv)value);
        }

        public void OnBuildNumber(int value)
        {
            PlayerSettings.SetVerifyBuildNumber(value);
        }

        public void OnInstallModeChange(int value)
        {
            PlayerSettings.SetInstallMode((PlayerSettings.InstallMode)value);
        }

        /// <summary>
        /// Deletes saved installs and saved local notifications; tutorial flags are reset
        /// separately in OnSetMenuTutorialsUnviewed.
        /// </summary>
        public void OnResetAccounts()
        {
            GameInstalls.DeleteAll();
            LocalNotificationController.DeleteSavedNotifications();

            Debug.Log("Accounts reset");
        }

        public void OnPlay()
        {
            // Destroying before loading matches the non-debug path in Awake.
            Destroy(gameObject);
            GameLoader.Instance.LoadClusterInfo();
        }

        public void ToggleMusic()
        {
            UserPrefs.SetBool(UserPrefKey.MuteMusic, !UserPrefs.GetBool(UserPrefKey.MuteMusic));
            UpdateMusicButtonText();
        }

        public void ToggleFx()
        {
            UserPrefs.SetBool(UserPrefKey.MuteFx, !UserPrefs.GetBool(UserPrefKey.MuteFx));
            UpdateFxButtonText();
        }

        public void ToggleIapValidation()
        {
            UserPrefs.SetBool(UserPrefKey.ForceIapInvalidation, !UserPrefs.GetBool(UserPrefKey.ForceIapInvalidation));
            UpdateIapValidation();
        }

        public void OnSetPrologueUnviewed()
        { 
            UserPrefs.SetBool(UserPrefKey.PrologueViewed, false);
        }

        public void OnSetMenuTutorialsUnviewed()
        {
            // Each SceneName value forms a key such as "MenuTutorials:Settings", which is deleted
            // whether or not it was ever set.
            var keys = System.Enum.GetValues(typeof(SceneName));
            foreach (SceneName key in keys)
            {
                string PlayerPrefsKey = string.Format("MenuTutorials:{0}", key);
                PlayerPrefs.DeleteKey(PlayerPrefsKey);
            }

            // Custom tutorial keys use the same "MenuTutorials:" prefix.
            foreach (string key in MenuTutorialController.CustomTutorialKeys)
            {
                string PlayerPrefsKey = string.Format("MenuTutorials:{0}", key);
                PlayerPrefs.DeleteKey(PlayerPrefsKey);
            }

            // These single flags are stored under their own keys without the prefix, so they are
            // cleared one by one.
            PlayerPrefs.DeleteKey(MenuTutorialController.SkippedMenuTutorialKey);
            PlayerPrefs.DeleteKey(MenuTutorialController.ViewedMenuTutorialKey);
            PlayerPrefs.DeleteKey(MenuTutorialController.HasSavedDeckBeforeKey);
            PlayerPrefs.DeleteKey(MenuTutorialController.FinalMessageToGoAndBattleKey);
            PlayerPrefs.DeleteKey(MenuTutorialController.HasShownGuildPromptKey);
            PlayerPrefs.DeleteKey(MenuTutorialController.HasShownGuildListPromptKey);
            PlayerPrefs.DeleteKey(MenuTutorialController.HasShownGuildSelectPromptKey);
        }

        private void UpdateMusicButtonText()
        {
            if (UserPrefs.GetBool(UserPrefKey.MuteMusic))
            {
                MusicButtonText.text = "Music Off";
            }
            else
            {
                MusicButtonText.text = "Music On";
            }
        }

        private void UpdateFxButtonText()
        {
            if (UserPrefs.GetBool(UserPrefKey.MuteFx))
            {
                FxButtonText.text = "FX Off";
            }
            else
            {
                FxButtonText.text = "FX On";
            }
        }

        private void UpdateIapValidation()
        {
            // The connection scope flag is updated together with the label, so the stored setting
            // takes effect both in Awake and on every toggle.
            ClientContext.Default().ConnectionScope.ForceIapInvalidation = UserPrefs.GetBool(UserPrefKey.ForceIapInvalidation);
            // The label is inverted relative to the flag: when forced invalidation is on, it reads
            // "Off".
            if (UserPrefs.GetBool(UserPrefKey.ForceIapInvalidation))
            {
                IapValidationButtonText.text = "Iap Validation Off";
            }
            else
            {
                IapValidationButtonText.text = "Iap Validation ON";
            }
        }
    }
}
