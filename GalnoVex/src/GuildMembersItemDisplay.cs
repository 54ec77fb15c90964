/*
 * Extends the generic install row with a guild rank badge and promote, demote and kick buttons for
 * managing one guild member. Setup calls the base setup and then shows the rank, and Select
 * decides which management buttons the current player may see. The button handlers send requests
 * through the client's GuildManager, using this row's ShortId. UpdateRank writes the rank back
 * onto the row's GameInstall, which Select and the promote and demote handlers then read.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildMembersItemDisplay : GameInstallDisplay
    {
        [SerializeField] private Image rankImage;
        [SerializeField] private Button promoteButton;
        [SerializeField] private Button demoteButton;
        [SerializeField] private Button KickButton;

        public void Setup(GameInstall gameInstall)
        {
            base.Setup(gameInstall);
            UpdateRank(gameInstall.GuildRank);
        }

        public override void Select(bool state)
        {
            base.Select(state);

            // All three buttons need this row selected, the current player ranked above this
            // member, a member other than the player, both in the same guild, and a guild other
            // than the NPC guild; promote is also hidden for Officers and demote for Members.
            promoteButton.gameObject.SetActive(isSelected && GameInstalls.Current.GuildRank.IsRankedAbove(GameInstall.GuildRank) && (GameInstalls.Current.ShortId != GameInstall.ShortId) && (GameInstalls.Current.GuildId != Defaults.NpcGuildId.ToString()) && GameInstall.GuildRank != GuildRank.Officer && GameInstalls.Current.GuildId == GameInstall.GuildId);
            demoteButton.gameObject.SetActive(isSelected && GameInstalls.Current.GuildRank.IsRankedAbove(GameInstall.GuildRank) && (GameInstalls.Current.ShortId != GameInstall.ShortId) && (GameInstalls.Current.GuildId != Defaults.NpcGuildId.ToString()) && GameInstall.GuildRank != GuildRank.Member && GameInstalls.Current.GuildId == GameInstall.GuildId);
            KickButton.gameObject.SetActive(isSelected && GameInstalls.Current.GuildRank.IsRankedAbove(GameInstall.GuildRank) && (GameInstalls.Current.ShortId != GameInstall.ShortId) && (GameInstalls.Current.GuildId != Defaults.NpcGuildId.ToString()) && GameInstalls.Current.GuildId == GameInstall.GuildId);
        }

        public void UpdateRank(GuildRank rank)
        {
            // The row's GameInstall carries the rank, so later Select calls and promote/demote
            // targets are computed from this value.
            GameInstall.GuildRank = rank;

            bool hasSprite = DynamicUI.Instance.HasRankSprite(rank);

            // The badge is hidden for ranks that have no sprite.
            rankImage.gameObject.SetActive(hasSprite);

            if (hasSprite)
            {
                rankImage.sprite = DynamicUI.Instance.GetRankSprite(rank);
            }
        }

        protected override void Awake()
        {
            base.Awake();

            promoteButton.onClick.AddListener(this.OnPromoteButtonClicked);
            demoteButton.onClick.AddListener(this.OnDemoteButtonClicked);
            KickButton.onClick.AddListener(this.OnKickButtonClicked);
        }

        private void OnPromoteButtonClicked()
        {
            // Requests the rank after the current one; this handler does not change the row's
            // displayed rank itself.
            ClientContext.Default().GuildManager.SetRank(GameInstall.ShortId, GameInstall.GuildRank.NextRank());
        }

        private void OnDemoteButtonClicked()
        {
            GuildRank prevRank = GameInstall.GuildRank.PreviousRank();
            // When PreviousRank yields None there is no lower rank, and no request is sent.
            if (prevRank != GuildRank.None)
            {
                ClientContext.Default().GuildManager.SetRank(GameInstall.ShortId, prevRank);
            }
        }

        private void OnKickButtonClicked()
        {
            ClientContext.Default().GuildManager.RemoveMember(GameInstall.ShortId);
        }
    }
}
