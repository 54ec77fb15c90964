/*
 * Shows one pending guild application as a row built on GameInstallDisplay, adding a rank badge
 * and accept and deny buttons. Setup fills the base display, keeps the message id, then sets the
 * badge and the button visibility, while Awake wires the buttons once. Accept passes the message
 * id to the guild manager; deny ignores the notification locally and destroys the row.
 */
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
    public class GuildApplicationsItemDisplay : GameInstallDisplay
    {
        [SerializeField] Image rankImage;
        [SerializeField] Button acceptButton;
        [SerializeField] Button denyButton;

        string messageId;

        public void Setup(GameInstall gameInstall, string messageId)
        {
            base.Setup(gameInstall);

            this.messageId = messageId;

            UpdateRankImage();
            UpdatePromotionButtons();
        }

        protected override void Awake()
        {
            base.Awake();

            acceptButton.onClick.AddListener(OnAcceptButtonClicked);
            denyButton.onClick.AddListener(OnDenyButtonClicked);
        }

        void UpdateRankImage()
        {
            var isEnabled = DynamicUI.Instance.HasRankSprite(GameInstall.GuildRank);
            rankImage.gameObject.SetActive(isEnabled);
            if (isEnabled)
            {
                rankImage.sprite = DynamicUI.Instance.GetRankSprite(GameInstall.GuildRank);
            }
        }

        void UpdatePromotionButtons ()
        {
            // Buttons show only when the viewer is a ViceCommander or Leader and strictly outranks
            // the applicant's rank, so equal ranks hide both.
            bool isEnabled = GameInstalls.Current.GuildRank.IsAdmin () && GameInstalls.Current.GuildRank.IsRankedAbove (GameInstall.GuildRank);
            acceptButton.gameObject.SetActive(isEnabled && GameInstall.GuildRank != GuildRank.Leader);
            denyButton.gameObject.SetActive(isEnabled && GameInstall.GuildRank != GuildRank.Reserved);
        }

        void OnAcceptButtonClicked ()
        {
            ClientContext.Default ().GuildManager.AcceptJoin(messageId);
        }

        void OnDenyButtonClicked ()
        {
            LocalNotificationController.Instance.IgnoreNotification (messageId);
            Destroy (this.gameObject);
        }
    }
}
