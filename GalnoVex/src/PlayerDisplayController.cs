/*
 * Binds the scene's player displays to the players of the current game and routes deck and damage
 * events to them. Two lists hold the displays, one used for Pve and one for Pvp. On game creation,
 * slot 0 gets the main player and the following slots get the rest of the main player's team; in
 * Pvp, slots from 3 get the opposing team. Later deck updates and player damage events are matched
 * to a display by GameEntityId. Awake stores the component in the static Instance for other code
 * to reach.
 */
using MeldaRa;
using MeldaRa.ClientModels;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GalnoVex
{
    public class PlayerDisplayController : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; with several instances, the last to wake is kept.
        /// </summary>
        public static PlayerDisplayController Instance;

        [SerializeField]
        private List<PlayerDisplay> PvePlayerDisplays;
        [SerializeField]
        private List<PlayerDisplay> PvpPlayerDisplays;
        
        /// <summary>
        /// Searches only the list for the current game type and returns null when no display there
        /// has the id; displays not yet set up have id 0.
        /// </summary>
        public PlayerDisplay GetPlayerDisplayById(int gameEntityId)
        {
            if (ClientContext.Default().ClientGame.GameType == GameType.Pve)
            {
                return PvePlayerDisplays.FirstOrDefault(display => display.GameEntityId == gameEntityId);

            }
            return PvpPlayerDisplays.FirstOrDefault(display => display.GameEntityId == gameEntityId);
        }

        private void OnEnable()
        {
            ClientContext.Default().ServerGameEvents.onGameCreated += OnGameCreated;
            ClientContext.Default().ServerGameEvents.onDeckUpdated += OnDeckUpdated;
            ClientContext.Default().ServerGameEvents.onDamageResult += OnDamageResult;
        }

        private void OnDisable()
        {
            ClientContext.Default().ServerGameEvents.onGameCreated -= OnGameCreated;
            ClientContext.Default().ServerGameEvents.onDeckUpdated -= OnDeckUpdated;
            ClientContext.Default().ServerGameEvents.onDamageResult -= OnDamageResult;
        }

        private void OnDamageResult(DamageResult damageResult)
        {
            if (damageResult.targetType == DamageTargetType.Player && damageResult.DamageType != DamageType.None)
            {
                PlayerDisplay playerDisplay = GetPlayerDisplayById(damageResult.targetId);
                ClientTeam playerTeam = ClientContext.Default().ClientGame.GetPlayerTeam(damageResult.targetId);
                // The effect's strength is the damage dealt relative to the base health of the
                // target's team health pool.
                var percentDamage = (damageResult.totalDamage / playerTeam.HealthPool.BaseHealth);

                ParticleEffectsController.instance.PlayPlayerTookDamageEffect(percentDamage, playerDisplay.transform.position);
            }
        }

        private void OnGameCreated()
        {
            if (ClientContext.Default().ClientGame.GameType == GameType.Pve)
            {
                PvePlayerDisplays[0].Setup(ClientContext.Default().ClientGame.GetMainPlayer());
            }
            else if (ClientContext.Default().ClientGame.GameType == GameType.Pvp)
            {
                PvpPlayerDisplays[0].Setup(ClientContext.Default().ClientGame.GetMainPlayer());
            }
            // Ally slots start at 1 because slot 0 already holds the main player, who is skipped
            // in the loop; a team of main player A and allies B and C fills slots 0, 1 and 2.
            int i = 1;
            foreach (var player in ClientContext.Default().ClientGame.GetPlayerTeam().Players)
            {
                if (ClientContext.Default().ClientGame.IsMainPlayer(player.Id))
                {
                    continue;
                }
                if (ClientContext.Default().ClientGame.GameType == GameType.Pve)
                {
                    PvePlayerDisplays[i++].Setup(player);
                }
                else if (ClientContext.Default().ClientGame.GameType == GameType.Pvp)
                {
                    PvpPlayerDisplays[i++].Setup(player);
                }
            }
            // Opposing players fill Pvp slots from 3 upward, so two opponents use slots 3 and 4;
            // in Pve no opponents are bound.
            i = 3;
            if (ClientContext.Default().ClientGame.GameType == GameType.Pvp)
            {
                foreach (var opponentPlayer in ClientContext.Default().ClientGame.GetOpponentTeam().Players)
                {
                    PvpPlayerDisplays[i++].Setup(opponentPlayer);
                }
            }
        }

        private void Awake()
        {
            Instance = this;
        }

        private void OnDeckUpdated(int gameEntityId, DeckData deckData)
        {
            // Displays are looked up in the list for the current game type, and an id with no
            // match is ignored.
            if (ClientContext.Default().ClientGame.GameType == GameType.Pve)
            {
                PlayerDisplay playerDisplay = PvePlayerDisplays.FirstOrDefault(x => x.GameEntityId == gameEntityId);
                if (playerDisplay != null)
                {
                    playerDisplay.UpdateDeckStatsColorWheel(deckData);
                }
            }
            else if (ClientContext.Default().ClientGame.GameType == GameType.Pvp)
            {
                PlayerDisplay playerDisplay = PvpPlayerDisplays.FirstOrDefault(x => x.GameEntityId == gameEntityId);
                if (playerDisplay != null)
                {
                    playerDisplay.UpdateDeckStatsColorWheel(deckData);
                }
            }
        }
    }
}
