/*
 * Applies each turn update from the server to the local game model, then tells listeners what
 * happened. Update copies turn timing, board and turn state onto the player and records which
 * board that player is on. It also sets the board's monster and phase, and in PvP games the team's
 * key tile count. It then raises a phase-change event if the PvP phase differs, then the general
 * turn update event, and last one event chosen by the update's trigger. GetAssignedBoards reads
 * the player-to-board map that Update builds.
 */
using System.Linq;

namespace GalnoVex
{
    using System.Collections.Generic;
    using MeldaRa;
    using MeldaRa.ClientModels;

    public class TurnStateHandler
    {
        public delegate void OnTurnUpdateEvent(TurnUpdate turnUpdate);

        public delegate void OnStartPreGameEvent();

        public delegate void OnStartTurnEvent(ClientPlayer player);

        public delegate void OnEndTurnEvent(ClientPlayer player);

        public delegate void OnStartMonsterWindowEvent();

        public delegate void OnStartPlayerEffectWindowEvent();

        public delegate void OnStartSwapWindowEvent();

        public delegate void OnExecMoveEvent();

        public delegate void OnBonusMoveEvent(int playerId);

        public delegate void OnMoveEvent();

        public delegate void OnEndMonsterActionsEvent();

        public delegate void OnPvpTurnPhaseChangeEvent();

        public OnTurnUpdateEvent OnTurnUpdate = (a) => { };

        public OnStartPreGameEvent OnStartPreGame = () => { };

        public OnStartTurnEvent OnStartTurn = (a) => { };

        public OnEndTurnEvent OnEndTurn = (a) => { };

        public OnStartMonsterWindowEvent OnStartMonsterWindow = () => { };

        public OnStartPlayerEffectWindowEvent OnStartPlayerEffectWindow = () => { };

        public OnStartSwapWindowEvent OnStartSwapWindow = () => { };

        public OnExecMoveEvent OnExecMove = () => { };

        public OnBonusMoveEvent OnBonusMove = (a) => { };

        public OnMoveEvent OnMove = () => { };

        public OnEndMonsterActionsEvent OnEndMonsterActions = () => { };

        public OnPvpTurnPhaseChangeEvent OnPvpTurnPhaseChange = () => { };

        public TurnStateHandler(ClientContext clientContext)
        {
            PlayerBoards = new Dictionary<int, int>();
            ClientContext = clientContext;
            PvpTurnPhase = PvpTurnPhase.None;
        }

        public TurnUpdate CurrentTurnUpdate { get; private set; }

        public PvpTurnPhase PvpTurnPhase { get; private set; }

        private ClientContext ClientContext { get; set; }

        /// <summary>
        /// Maps player id to board id; the latest update for a player decides its entry.
        /// </summary>
        private Dictionary<int, int> PlayerBoards { get; set; }

        public List<ClientBoard> GetAssignedBoards()
        {
            List<ClientBoard> assignedBoards = new List<ClientBoard>();
            // Returns one board per recorded player, so two players on the same board give that
            // board twice. First throws InvalidOperationException if a recorded id has no matching
            // board in the game.
            foreach (var boardId in PlayerBoards.Values)
            {
                assignedBoards.Add(ClientContext.ClientGame.ClientBoards.First(b => b.Id == boardId));
            }
            return assignedBoards;
        }

        public void Update(TurnUpdate turnUpdate)
        {
            CurrentTurnUpdate = turnUpdate;
            // The player and board are looked up by the ids in the update. All model changes
            // happen before any event fires, so handlers see the new state.
            var player = ClientContext.ClientGame.GetPlayerById(turnUpdate.PlayerId);
            player.TurnStateStart = turnUpdate.TurnStateStart;
            player.TurnStateEnd = turnUpdate.TurnStateEnd;
            player.BoardId = turnUpdate.BoardId;
            player.PlayerTurnState = turnUpdate.PlayerTurnState;

            // player board mapping needs to be set to support async pvp
            PlayerBoards[player.Id] = player.BoardId;

            var board = ClientContext.ClientGame.GetBoardById(turnUpdate.BoardId);
            board.MonsterId = turnUpdate.BoardMonsterId;
            board.PvpTurnPhase = turnUpdate.PvpTurnPhase;

            // Key tiles are written to the player's team only in PvP games.
            if (ClientContext.ClientGame.GameType == GameType.Pvp)
            {
                var playerTeam = ClientContext.ClientGame.GetPlayerTeam(player.Id);
                playerTeam.KeyTilesMatched = turnUpdate.KeyTilesMatched;
            }

            // The property is updated before the event fires, so handlers read the new phase. The
            // event fires only on a real change: starting from None, the first update with another
            // phase raises it, and a repeat of that phase does not.
            if (PvpTurnPhase != turnUpdate.PvpTurnPhase)
            {
                PvpTurnPhase = turnUpdate.PvpTurnPhase;
                OnPvpTurnPhaseChange();
            }

            PvpTurnPhase = turnUpdate.PvpTurnPhase;

            OnTurnUpdate(turnUpdate);
            // At most one trigger event is raised per update, after OnTurnUpdate; None raises
            // nothing further.
            switch (turnUpdate.TurnStateTrigger)
            {
                case TurnStateTrigger.StartPreGame:
                    OnStartPreGame();
                    break;
                case TurnStateTrigger.StartTurn:
                    OnStartTurn(player);
                    break;
                case TurnStateTrigger.EndTurn:
                    OnEndTurn(player);
                    break;
                case TurnStateTrigger.StartMonsterWindow:
                    OnStartMonsterWindow();
                    break;
                case TurnStateTrigger.StartPlayerEffectWindow:
                    OnStartPlayerEffectWindow();
                    break;
                case TurnStateTrigger.StartSwapWindow:
                    OnStartSwapWindow();
                    break;
                // Only BonusMove and the start and end turn events receive the player, here as its
                // id.
                case TurnStateTrigger.BonusMove:
                    OnBonusMove(player.Id);
                    break;
                case TurnStateTrigger.ExecMove:
                    OnExecMove();
                    break;
                case TurnStateTrigger.Move:
                    OnMove();
                    break;
                case TurnStateTrigger.EndMonsterActions:
                    OnEndMonsterActions();
                    break;
                case TurnStateTrigger.None:
                    break;
            }
        }
    }
}
