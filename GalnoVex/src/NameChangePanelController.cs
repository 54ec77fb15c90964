/*
 * Runs a name entry panel. ShowPanel fills the field and hooks the OK button to hand the typed
 * name to a callback, while Cancel, wired once in Awake, just hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class NameChangePanelController : MonoBehaviour
    {
        public InputField InputField;

        [SerializeField]
        private Button OKButton;
        [SerializeField]
        private Button CancelButton;

        public delegate void OnNameChangeOkDelegate(string name);
        
        public void ShowPanel(string initalNameToDisplay, OnNameChangeOkDelegate okButtonDelegate, bool showCancel = true, bool hideWhenActionSelected = true)
        {
            InputField.text = initalNameToDisplay;

            if (CancelButton != null)
            {
                CancelButton.gameObject.SetActive(showCancel);
            }

            ClientUtils.AddButtonListener(OKButton, () => {
                // Only trailing spaces are trimmed for this test, and the callback gets the
                // untrimmed text. "Ann  " is passed as is, while text of only spaces leaves the
                // panel open and calls nothing.
                if(!string.IsNullOrEmpty(InputField.text.TrimEnd(' ')))
                {
                    if (okButtonDelegate != null)
                    {
                        okButtonDelegate(InputField.text);
                    }
                    if(hideWhenActionSelected)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }, true);
        }

        /// <summary>
        /// With clearOtherActions true, all existing value listeners are removed first, so passing
        /// null then just clears them.
        /// </summary>
        public void AddOnValueEditAction(UnityEngine.Events.UnityAction<string> onValueChangedAction, bool clearOtherActions = false)
        {
            if(clearOtherActions)
            {
                InputField.onValueChanged.RemoveAllListeners();
            }
            if(onValueChangedAction != null)
            {
                InputField.onValueChanged.AddListener(onValueChangedAction);
            }

        }

        private void Awake()
        {
            if (CancelButton != null)
            {
                CancelButton.onClick.AddListener(() => { gameObject.SetActive(false); });
            }
        }
    }
}
