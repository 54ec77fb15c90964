/*
 * Shows one guild invite as a row built on GameInstallDisplay, with a status text, a rank badge
 * and a deny button. Setup fills the base display, keeps the message id, and sets the status text
 * and the badge. Awake wires only the deny button, whose click ignores the notification locally
 * and destroys the row.
 */
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
    public class GuildInvitesItemDisplay : GameInstallDisplay
    {
        [SerializeField] Text statusText;
        [SerializeField] Image rankImage;
        [SerializeField] Button denyButton;

        string MessageId;

        public void Setup(GameInstall gameInstall, string messageId)
        {
            base.Setup(gameInstall);

            MessageId = messageId;

            statusText.text = "Not Implemented";
            UpdateRankImage();
        }

        protected override void Awake()
        {
            base.Awake();


            denyButton.onClick.AddListener(OnDenyButtonClicked);
        }

        void UpdateRankImage()
        {
            // The badge is hidden when no sprite exists for the rank, and GetRankSprite is called
            // only after HasRankSprite confirms one.
            var isEnabled = DynamicUI.Instance.HasRankSprite(GameInstall.GuildRank);
            rankImage.gameObject.SetActive(isEnabled);
            if (isEnabled)
            {
                rankImage.sprite = DynamicUI.Instance.GetRankSprite(GameInstall.GuildRank);
            }
        }

        void UpdatePromotionButtons ()
        {
            bool isEnabled = GameInstalls.Current.GuildRank.IsAdmin () && GameInstalls.Current.GuildRank.IsRankedAbove (GameInstall.GuildRank);
            denyButton.gameObject.SetActive(isEnabled && GameInstall.GuildRank != GuildRank.Leader);
        }

        void OnDenyButtonClicked ()
        {
            LocalNotificationController.Instance.IgnoreNotification (MessageId);
            Destroy (this.gameObject);
        }
    }
}
