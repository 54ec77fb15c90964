/*
 * Shows one player's portrait, nickname and AI marker in a match, and plays an ability text effect
 * when that player plays a card. The component waits for the boards-created event and destroys
 * itself if the game type differs from the one it is set up for. Otherwise it subscribes to player
 * state and card events, and the boardsMatched flag lets OnEnable choose between the two kinds of
 * subscription after re-enabling. PlayerDisplayController calls Setup to bind it to a player id,
 * and each event handler acts only when the event's player id matches that id.
 */
using MeldaRa;
using MeldaRa.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class PlayerDisplay : MonoBehaviour
    {
        [SerializeField] GameType GameDisplayType;
        [SerializeField] PlayerDisplayType DisplayType;
        [SerializeField] Image AvatarImage;
        [SerializeField] Text NicknameText;
        [SerializeField] Text DesignationText;
        [SerializeField] Color PlayerColor;
        [SerializeField] Image AiImage;
        [SerializeField] DeckStatsWheelDisplay DeckStatsWheelDisplay;

        /// <summary>
        /// Stays 0 until Setup runs; handlers and lookups compare event player ids against it.
        /// </summary>
        public int GameEntityId { get; private set; }

        private bool boardsMatched;

        public void PlayerActivatedAbility(int playerId, string abilityName)
        {
            // The text effect is offset half a unit up and a quarter unit left of this display's
            // transform.
            ParticleEffectsController.instance.PlayAbilityPlayedTextEffect(transform, abilityName, PlayerColor, Vector2.up * 0.5f + Vector2.left * 0.25f);
        }

        public void UpdateDeckStatsColorWheel(DeckData deckData)
        {
            DeckStatsWheelDisplay.gameObject.SetActive(true);
            DeckStatsWheelDisplay.UpdateStats(deckData);
        }

        private void OnEnable()
        {
            // Until boards are created this only waits for them. The game event handlers are added
            // once the game type is known to match.
            if (boardsMatched)
            {
                ClientContext.Default().ServerGameEvents.onPlayerStateChange += OnPlayerStateChange;
                ClientContext.Default().ServerGameEvents.onExecutiveCardPlayed += ExecutiveCardPlayed;
                ClientContext.Default().ServerGameEvents.onCardPlayed += OnCardPlayed;
                return;
            }
            ClientContext.Default().ServerGameEvents.onBoardsCreated += BoardsCreated;
        }
        private void OnDisable()
        {
            // onBoardsCreated is removed here as well, so BoardsCreated never runs while disabled.
            ClientContext.Default().ServerGameEvents.onBoardsCreated -= BoardsCreated;
            ClientContext.Default().ServerGameEvents.onPlayerStateChange -= OnPlayerStateChange;
            ClientContext.Default().ServerGameEvents.onExecutiveCardPlayed -= ExecutiveCardPlayed;
            ClientContext.Default().ServerGameEvents.onCardPlayed -= OnCardPlayed;
        }

        private void BoardsCreated(List<ClientBoard> boards)
        {
            // Removed first, so the handler runs once whether the object is kept or destroyed.
            ClientContext.Default().ServerGameEvents.onBoardsCreated -= BoardsCreated;

            if (ClientContext.Default().ClientGame.GameType != GameDisplayType)
            {
                Destroy(gameObject);
                return;
            }

            boardsMatched = true;
            ClientContext.Default().ServerGameEvents.onPlayerStateChange += OnPlayerStateChange;
            ClientContext.Default().ServerGameEvents.onExecutiveCardPlayed += ExecutiveCardPlayed;
            ClientContext.Default().ServerGameEvents.onCardPlayed += OnCardPlayed;
        }

        public void Setup(ClientPlayer clientPlayer)
        {
            // Called with zero points for this player's id before the id is stored.
            BattlePlayerStatsController.AddPlayerPoints(clientPlayer.Id, 0f);

            GameEntityId = clientPlayer.Id;

            // When ConnectedPlayerPortraitId is set, the connected player's portrait and nickname
            // are used; otherwise the player's own are used.
            AvatarImage.sprite = CatalogImages.GetCardImage(!string.IsNullOrEmpty(clientPlayer.ConnectedPlayerPortraitId) ? clientPlayer.ConnectedPlayerPortrait() : clientPlayer.Portrait());
            NicknameText.text = !string.IsNullOrEmpty(clientPlayer.ConnectedPlayerPortraitId) ? clientPlayer.ConnectedPlayerNickname.TruncateToDefaultLength().ToUpper() : clientPlayer.Nickname.TruncateToDefaultLength().ToUpper();

            // The AI marker shows for any state other than Join.
            AiImage.gameObject.SetActive(clientPlayer.PlayerGameState != PlayerGameState.Join);
        }

        private void OnPlayerStateChange(int playerId, PlayerGameState playerGameState, string shortId)
        {
            ClientPlayer player = ClientContext.Default().ClientGame.GetPlayerById(playerId);
            if (GameEntityId == playerId)
            {
                AiImage.gameObject.SetActive(playerGameState != PlayerGameState.Join);
                // Unlike Setup, this always uses the connected player's portrait and nickname.
                AvatarImage.sprite = CatalogImages.GetCardImage(player.ConnectedPlayerPortrait());
                NicknameText.text = player.ConnectedPlayerNickname.TruncateToDefaultLength().ToUpper();

                // The ally join alert is raised only for players other than the main player.
                if (!(ClientContext.Default().ClientGame.IsMainPlayer(playerId)))
                {
                    AllyJoinAlertController.Instance.PlayerGameStateChanged(this, player.Id, player.ConnectedPlayerNickname, player.ConnectedPlayerPortrait(), playerGameState);
                }
            }
        }

        private void ExecutiveCardPlayed(int playerId, ClientCard card)
        {
            // Only other players' card plays show a text effect. ExecutiveCardPlayed reads the
            // name from the executive abilities and OnCardPlayed from the card abilities, both by
            // the card's AbilityId.
            if (!ClientContext.Default().ClientGame.IsMainPlayer(playerId))
            {
                if (GameEntityId == playerId)
                {
                    ExecutiveAbility ability = StaticData.GetExecutiveAbilityById(card.AbilityId);
                    PlayerActivatedAbility(playerId, ability.name);
                }
            }
        }
        private void OnCardPlayed(int playerId, ClientCard card)
        {
            if (!ClientContext.Default().ClientGame.IsMainPlayer(playerId))
            {
                if (playerId == GameEntityId)
                {
                    CardAbility ability = StaticData.GetCardAbilityById(card.AbilityId);
                    PlayerActivatedAbility(playerId, ability.name);
                }
            }
        }
    }
}
