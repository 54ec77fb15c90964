using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GalnoVex
{
    /// <summary>
    /// Makes the game's message popups: a title, a message and buttons, with no art of their own.
    /// </summary>
    public class PopupManager : MonoBehaviour
    {
        public static PopupManager Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Opens a popup under parent (default: this manager's object) holding Title and Message
        /// texts and an OK button that runs okAction; a Cancel button (when showCancelButton) and
        /// a Close button (unless hideCloseButton) run cancelAction. Every button closes the
        /// popup before running its action.
        /// </summary>
        public GameObject CreatePopup(string title, string message, UnityAction okAction = null, bool showCancelButton = true,
            Transform parent = null, UnityAction cancelAction = null, string okButtonText = "OK", bool hideCloseButton = false)
        {
            var popup = new GameObject("Popup");
            popup.transform.SetParent(parent != null ? parent : transform, false);
            AddText(popup.transform, "Title", title);
            AddText(popup.transform, "Message", message);
            AddButton(popup, "OK", okButtonText, okAction);
            if (showCancelButton)
            {
                AddButton(popup, "Cancel", "CANCEL", cancelAction);
            }

            if (!hideCloseButton)
            {
                AddButton(popup, "Close", "X", cancelAction);
            }

            return popup;
        }

        private static Text AddText(Transform parent, string name, string text)
        {
            var textObject = new GameObject(name);
            textObject.transform.SetParent(parent, false);
            var textComponent = textObject.AddComponent<Text>();
            textComponent.text = text;
            return textComponent;
        }

        private static void AddButton(GameObject popup, string name, string label, UnityAction action)
        {
            var buttonObject = AddText(popup.transform, name, label).gameObject;
            buttonObject.AddComponent<Button>().onClick.AddListener(() =>
            {
                Destroy(popup);
                if (action != null)
                {
                    action();
                }
            });
        }
    }
}
