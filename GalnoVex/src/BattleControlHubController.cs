/*
 * HUD wiring for the battle chat and settings buttons, plus an unread-message badge. Awake
 * registers the click handlers, hides the chat button's ChatNotification child, and starts a
 * coroutine that refreshes the badge four times a second while this object is active. The settings
 * button closes chat and loads the Settings scene additively in Battle mode.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class BattleControlHubController : MonoBehaviour
    {

        [SerializeField] private Text chatNotificationsText;
        [SerializeField] private Button chatButton;
        [SerializeField] private Button settingsButton;

        private void Awake()
        {
            chatButton.onClick.AddListener(OnClickedChat);
            chatButton.transform.FindChild("ChatNotification").gameObject.SetActive(false);
            settingsButton.onClick.AddListener(OnSettingsButtonClicked);
            StartCoroutine(UpdateChatNotificationsCo());
        }

        private IEnumerator UpdateChatNotificationsCo()
        {
            while (true)
            {
                chatNotificationsText.text = ChatController.Instance.TotalUnreadMessages().ToString();
                // The badge's parent object is shown only when the unread count is above zero.
                chatNotificationsText.transform.parent.gameObject.SetActive(ChatController.Instance.TotalUnreadMessages() > 0);
                // A 0.25 second wait gives four refreshes per second instead of a check on every
                // frame.
                yield return new WaitForSeconds(0.25f);
            }
        }

        private void OnSettingsButtonClicked()
        {
            ChatController.Instance.CloseChat();
            // The mode is set before the load is requested.
            SettingsController.SettingsMode = SettingsMode.Battle;
            SceneLoader.Instance.LoadScene(SceneName.Settings, UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }

        private void OnClickedChat()
        {
            ChatController.Instance.ToggleChat();
        }
    }
}
