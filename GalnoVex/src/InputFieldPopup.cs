/*
 * Shows a popup with a header, a text field and OK/Cancel buttons. Initialize wraps the caller's
 * callbacks so the popup destroys itself after either button runs. Start focuses the field so the
 * player can type at once.
 */
using System;
using MeldaRa;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GalnoVex
{
    public class InputFieldPopup : MonoBehaviour
    {
        [SerializeField] private InputField InputField;
        [SerializeField] private Button OkButton;
        [SerializeField] private Button CancelButton;
        [SerializeField] private Text HeaderText;
        [SerializeField] private RectTransform InputPanel;

        private string DeckName;

        private void Start()
        {
            EventSystem.current.SetSelectedGameObject( InputField.gameObject );
            InputField.ActivateInputField();
        }

        public void Initialize( string initialText, string headerText, Action<string> okAction = null, Action cancelAction = null)
        {
            InputField.text = initialText;
            HeaderText.text = headerText;
            // Adding to a null delegate leaves only the destroy handler, so the popup still closes
            // when no callback is given; a supplied callback runs before the destroy.
            okAction += delegate(string value)
            {
                GameObject.Destroy(gameObject);

            };

            cancelAction += delegate()
            {
                GameObject.Destroy(gameObject);
            };
            OkButton.onClick.AddListener(delegate
            {
                // The field's text is read when OK is clicked, not when Initialize runs.
                okAction( InputField.text );
            });
            CancelButton.onClick.AddListener(delegate
            {
                cancelAction();
            });
        }

        /// <summary>
        /// Closes the popup without invoking the cancel callback.
        /// </summary>
        public void ClosePopup()
        {
            GameObject.Destroy(gameObject);
        }
    }
}
