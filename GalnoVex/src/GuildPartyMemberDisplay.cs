/*
 * Fills one slot of a guild party panel. A null install shows the waiting object. A member shows
 * their nickname, a small portrait and a status button labelled "Host" or "Ready".
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildPartyMemberDisplay : MonoBehaviour
    {
        [SerializeField] private GameObject ActiveObject;
        [SerializeField] private GameObject WaitingObject;
        [SerializeField] private Text NicknameText;
        [SerializeField] private Image AvatarImage;
        [SerializeField] private Text LeaderText;
        [SerializeField] private Text BonusText;
        [SerializeField] private Text ReadyText;
        [SerializeField] private Button NotReadyButton;

        public void Setup(GameInstall gameInstall, bool isHost)
        {
            ActiveObject.gameObject.SetActive(gameInstall != null);
            WaitingObject.gameObject.SetActive(gameInstall == null);
            if (gameInstall != null)
            {
                NicknameText.text = gameInstall.Nickname;
                AvatarImage.sprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(gameInstall.PortraitId, ImageVariant.Small);
                // The label is found through a child object named "Text" under the button.
                NotReadyButton.transform.FindChild("Text").GetComponent<Text>().text = (isHost ? "Host" : "Ready");
                NotReadyButton.gameObject.SetActive(true);
                // The button stays visible for every member but is enabled only on the local
                // player's own slot, and only when that slot is not the host.
                NotReadyButton.enabled = (!isHost && GameInstalls.Current.ShortId == gameInstall.ShortId);
            }
        }

        private void Awake()
        {
            NotReadyButton.onClick.AddListener(this.OnReadyButtonClicked);
        }

        private void OnReadyButtonClicked()
        {
        }
    }
}
