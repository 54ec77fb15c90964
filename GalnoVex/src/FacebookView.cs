using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    /// <summary>
    /// The settings panel's Facebook part: its button reloads the game, logging in with Facebook.
    /// </summary>
    public class FacebookView : MonoBehaviour
    {
        [SerializeField]
        private Button ConnectButton;

        private void Awake()
        {
            ConnectButton.AddButtonListener(OnConnectClicked);
        }

        private void OnConnectClicked()
        {
            GameLoader.Instance.Connect(true);
        }
    }
}
