/*
 * Shows one slot of a game or lobby listing as a player, an AI or an empty seat, and turns a click
 * on the avatar into joining. Callers set either a GameMeta or a ClientGameLobby, then call one of
 * the Setup methods. On click, a set GameMeta takes priority and joins that PvP game if it is
 * still available. Otherwise the lobby id is passed to LobbyController's static setters, and the
 * party scene loads additively as a non-host.
 */
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;
using static GameDataSerializer;
using GalnoVex;

namespace GalnoVex
{
    public class LobbyMember : MonoBehaviour
    {
        [SerializeField]
        private Image joinButton;
        [SerializeField]
        private Button avatarImage;
        [SerializeField]
        private Text nicknameText;
        [SerializeField]
        private Image aiIconImage;

        private GameInstall SlotSetup;
        private GameMeta GameMeta;
        private ClientGameLobby ClientGameLobby;

        public void SetGameMeta(GameMeta gameMeta)
        {
            GameMeta = gameMeta;
        }

        public void SetClientGameLobby(ClientGameLobby lobby)
        {
            ClientGameLobby = lobby;
        }

        public void SetupPlayer(GameInstall gameInstall)
        {
            aiIconImage.gameObject.SetActive(false);
            nicknameText.color = Color.white;
            nicknameText.text = gameInstall.Nickname;
            avatarImage.image.sprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(gameInstall.PortraitId);
            avatarImage.interactable = false;
            joinButton.gameObject.SetActive(false);

            // Only the local player's own slot has a clickable avatar and a join button; other
            // players' slots are display only.
            if (GameInstalls.Current.ShortId == gameInstall.ShortId)
            {
                avatarImage.interactable = true;
                joinButton.gameObject.SetActive(true);
            }
        }

        public void SetupAi(GameInstall gameInstall, bool isInGame)
        {
            // Only SetupAi stores SlotSetup, which JoinGame reads for street-fight slots; a
            // player's or an empty slot joins with no slot id.
            SlotSetup = gameInstall;
            aiIconImage.gameObject.SetActive(true);
            nicknameText.color = Color.white;
            nicknameText.text = gameInstall.Nickname + " (AI)";
            avatarImage.image.sprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(gameInstall.PortraitId);
            avatarImage.interactable = true;
            // For an AI already in a game, the join button is hidden but the avatar stays
            // clickable.
            joinButton.gameObject.SetActive(!isInGame);
        }

        public void SetupEmptySlot()
        {
            aiIconImage.gameObject.SetActive(false);
            // Nickname color and avatar sprite are left as any earlier setup set them.
            nicknameText.text = string.Empty;
            avatarImage.interactable = true;
            joinButton.gameObject.SetActive(true);
        }

        void Awake()
        {
            avatarImage.onClick.AddListener(HandleOnJoinButtonClicked);
        }

        void HandleOnJoinButtonClicked()
        {
            // If neither a GameMeta nor a lobby has been set, the click does nothing.
            if (GameMeta != null)
            {
                JoinGame();
            }
            else if (ClientGameLobby != null)
            {
                JoinLobby();
            }
        }

        void JoinGame()
        {
            // An unavailable game makes the click do nothing.
            if (GameMeta.IsGameAvailable())
            {
                if (GameMeta.GameSubType == GameSubType.PVP_STREET_FIGHT && SlotSetup != null)
                {
                    ClientContext.Default().GameManager.SetSelectedPvpGameSlotId(SlotSetup.ShortId);
                }

				ClientContext.Default().GameManager.SetSelectedGameName(Defaults.DefaultPvpGameName);
				ClientContext.Default().GameManager.SetSelectedGameId(GameMeta.GameId);
				ClientContext.Default().GameManager.SetSelectedGameType(GameType.Pvp);
                GameController.LoadPvpGame(false);
            }
        }

        void JoinLobby()
        {
            // Both statics must be set before the scene loads, because LobbyController reads them
            // in its Start.
            LobbyController.SetIsHost(false);
            LobbyController.SetCurrentLobbyId(ClientGameLobby.Id);
            SceneLoader.Instance.LoadScene(SceneName.GuildNewParty, UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }
    }
}
