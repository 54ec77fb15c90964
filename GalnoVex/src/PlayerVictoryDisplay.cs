/*
 * Fills one player's panel on the victory screen: Setup stores the player, picks the avatar and
 * nickname, swaps the background for the non-main player in Unreal games, and shows a battle score
 * when stats for that player exist. The add-friend button sends a friend request for the stored
 * player and listens for a single response, showing a failure popup unless the result is success.
 */
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class PlayerVictoryDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image AvatarImage;

        [SerializeField]
        private Text NicknameText;

        [SerializeField]
        private GameObject AddFriendParent;

        [SerializeField]
        private Button AddFriendButton;

        [SerializeField]
        private Image BgImage;

        [SerializeField]
        private Sprite BlueBackgroundSprite;

        [SerializeField]
        private GameObject BattleScoreGo;

        [SerializeField]
        private Text BattleScoreText;

        public ClientPlayer ClientPlayer { get; private set; }

        public void Setup(ClientPlayer player, GameType gameType)
        {
            ClientPlayer = player;

            // This will change the first player's bg to the second player's colors
            if(gameType == GameType.Unreal && !ClientContext.Default().ClientGame.IsMainPlayer(player))
            {
                BgImage.sprite = BlueBackgroundSprite;
            }

            // When a connected player portrait id is set, both the avatar and the nickname come
            // from the connected player instead of the player's own portrait and nickname.
            AvatarImage.sprite = CatalogImages.GetCardImage(!string.IsNullOrEmpty(player.ConnectedPlayerPortraitId) ? player.ConnectedPlayerPortrait() : player.Portrait(), ImageVariant.VictoryIcon);
            NicknameText.text = (!string.IsNullOrEmpty(player.ConnectedPlayerPortraitId) ? player.ConnectedPlayerNickname : player.Nickname).TruncateToDefaultLength().ToUpper();

            var battlePlayerStats = BattlePlayerStatsController.GetBattlePlayerStats();
            // Stats are matched by entity id; with no match the score block is hidden entirely.
            var battleStats = battlePlayerStats.FirstOrDefault(x => x.GameEntityId == player.Id);

            BattleScoreGo.SetActive(battleStats != null);

            if (battleStats != null)
            {
                // The winner is the entry with the most points; OrderBy is stable, so with a tie
                // the last tied entry in the original list wins, e.g. points [5, 9, 9] picks the
                // third.
                var battleWinningPlayerStats = battlePlayerStats.OrderBy(x => x.Points).Last();
                var battleIsWinner = battleWinningPlayerStats.GameEntityId == player.Id;

                BattleScoreText.color = battleIsWinner ? new Color(0, 0.70f, 0) : Color.white;
                BattleScoreText.text = string.Format("BATTLE SCORE\n{0}", battleStats.Points);
            }
        }

        private void Awake()
        {
            AddFriendButton.onClick.AddListener(OnAddFriendButtonClicked);
        }

        private void OnAddFriendButtonClicked()
        {
            // Subscribing before sending means the response cannot arrive unobserved; the handler
            // removes itself on the first response it gets.
            ClientContext.Default().PlayerMessageManager.OnPlayerMessageResponse += OnPlayerMessageResponse;
            ClientContext.Default().PlayerMessageManager.SendFriendRequest(ClientPlayer.ShortId, string.Empty);
        }

        private void OnPlayerMessageResponse(PlayerMessageResponse response)
        {
            ClientContext.Default().PlayerMessageManager.OnPlayerMessageResponse -= OnPlayerMessageResponse;

            // We do nothing for now on success, since nothing was really added to our friendlist yet
            if (response.PlayerMessageResult != PlayerMessageResult.Success)
            {
                PopupManager.Instance.CreatePopup("Failed", "Failed to add friend, please try again", null, false);
            }
        }
    }
}
