/*
 * Keeps the main player's move counter in movesText in step with server events. A turn start
 * resets the count to the game type's per-turn moves plus one for each extra-move buff on the main
 * board. Each turn over takes one off, and an extra-move buff added mid-turn adds one more. While
 * a chain bonus is active, the text shows "-" instead of a number.
 */
using MeldaRa;
using MeldaRa.ClientModels;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class BoardMovesController : MonoBehaviour
    {
        [SerializeField]
        private Text movesText;

        /// <summary>
        /// AddToMoves keeps this from going below 0; SetMoves writes it without clamping.
        /// </summary>
        private int currentMoves;
        private bool IsChainBonusActive;

        private void OnEnable()
        {
            ClientContext.Default().ServerGameEvents.onGameCreated += OnGameCreated;
            ClientContext.Default().ServerGameEvents.onTurnOver += TurnOver;
            ClientContext.Default().ServerGameEvents.onBuffAdded += OnBuffAdded;
            ClientContext.Default().TurnStateHandler.OnStartTurn += StartTurn;
            ClientContext.Default().ServerGameEvents.OnChainBonusUpdate += OnChainBonusUpdate;
        }

        private void OnDisable()
        {
            ClientContext.Default().ServerGameEvents.onGameCreated -= OnGameCreated;
            ClientContext.Default().ServerGameEvents.onTurnOver -= TurnOver;
            ClientContext.Default().ServerGameEvents.onBuffAdded -= OnBuffAdded;
            ClientContext.Default().TurnStateHandler.OnStartTurn -= StartTurn;
            ClientContext.Default().ServerGameEvents.OnChainBonusUpdate -= OnChainBonusUpdate;
        }

        /// <summary>
        /// The count is primed here, but the text stays "-" until the main player's first turn
        /// starts.
        /// </summary>
        private void OnGameCreated()
        {
            currentMoves = ClientContext.Default().ClientGame.GameType == GameType.Pve ? MeldaRa.Defaults.PveMovesPerTurn : MeldaRa.Defaults.PvpMovesPerTurn;
            movesText.text = "-";
        }

        private void StartTurn(ClientPlayer player)
        {
            if (ClientContext.Default().ClientGame.IsMainPlayer(player.Id))
            {
                // Example: two extra-move buffs on the main board in PvE give PveMovesPerTurn + 2.
                var bonusMoves = GetBonusMoves();
                var totalMoveCount = bonusMoves + (ClientContext.Default().ClientGame.GameType == GameType.Pve ? MeldaRa.Defaults.PveMovesPerTurn : MeldaRa.Defaults.PvpMovesPerTurn);
                SetMoves(totalMoveCount);
            }
        }

        /// <summary>
        /// Only extra-move buffs on the main player's board count; buffs for other boards leave the
        /// counter alone.
        /// </summary>
        private void OnBuffAdded(ClientBuff buff)
        {
            var boardId = ClientContext.Default().ClientGame.GetMainPlayerBoard().Id;
            if (buff.BuffType == BuffType.ExtraMoveBuff && buff.BoardId == boardId)
            {
                AddBonusMove();
            }
        }

        private int GetBonusMoves()
        {
            var mainPlayer = ClientContext.Default().ClientGame.GetMainPlayer();
            var mainClientTeam = ClientContext.Default().ClientGame.GetPlayerTeam(mainPlayer.Id);
            var boardId = ClientContext.Default().ClientGame.GetMainPlayerBoard().Id;
            // Counts the team's buffs, filtered to extra-move buffs on the main player's board, so
            // buffs on teammates' boards add no moves.
            return ClientContext.Default().ClientGame.GetTeamBuffs(mainClientTeam.Id).Count(b => b.BuffType == BuffType.ExtraMoveBuff && b.BoardId == boardId);
        }

        private void AddBonusMove()
        {
            // While a chain bonus runs, a new buff neither plays the effect nor changes the count.
            if (!IsChainBonusActive)
            {
                ParticleEffectsController.instance.PlayExtraBoardMoveEffect(movesText.transform.position);
                AddToMoves(1);
            }
        }

        private void TurnOver(int playerId)
        {
            if (ClientContext.Default().ClientGame.IsMainPlayer(playerId))
            {
                if (ClientContext.Default().ClientGame.GameType == GameType.Pvp)
                {
                    // After phase Two nothing is counted down; "-" is shown and the count waits
                    // for the next SetMoves.
                    if (ClientContext.Default().TurnStateHandler.PvpTurnPhase == PvpTurnPhase.Two)
                    {
                        movesText.text = "-";
                        return;
                    }
                }
                else
                {
                    if (IsChainBonusActive)
                    {
                        //Don't show the moves for the chain bonus mode
                        return;
                    }
                }

                // Reached in PvP phase One and in non-PvP turns outside a chain bonus. Example:
                // with 1 move left the count becomes 0, and a further turn over keeps it at 0.
                AddToMoves(-1);
            }
        }

        private void OnChainBonusUpdate(ChainBonusUpdate chainBonusUpdate)
        {
            // Every stage other than Activated clears the flag.
            if (chainBonusUpdate.ChainBonusStage == ChainBonusStage.Activated)
            {
                IsChainBonusActive = true;
                movesText.text = "-";
            }
            else
            {
                IsChainBonusActive = false;
            }
        }

        private void AddToMoves(int amount)
        {
            currentMoves += amount;
            currentMoves = Mathf.Max(currentMoves, 0);
            movesText.text = $"{currentMoves}";
        }

        private void SetMoves(int amount)
        {
            currentMoves = amount;
            movesText.text = $"{currentMoves}";
        }
    }
}
