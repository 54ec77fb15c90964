/*
 * Keeps the main player's leader-card displays in step with server events. A deck update rebuilds
 * them, a click sends a play request, and the server's played event counts down uses and animates
 * the display that was clicked. Chain-bonus stages grey out the whole set or restore it. Two use
 * counts exist side by side: UsesRemaining is kept here from join and each played event, while the
 * click and re-enable guards read ExecutiveCounterTokens, which derives uses from the battle deck.
 * The click must come before the played event, because the event animates whichever display the
 * click stored.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// Builds a display for each filled deck slot of the main player and handles activation
    /// requests, turbo-mode blocking and use counting.
    /// </summary>
    public class ExecutiveCardsController : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so it holds the most recently awoken controller, and nothing shown
        /// here clears it.
        /// </summary>
        public static ExecutiveCardsController Instance;

        [SerializeField] private ExecutiveCardDisplay cardDisplayPrefab;        
        [SerializeField] private Transform contentTransform;

        /// <summary>
        /// Set when a chain bonus is activated and cleared by the next Matching stage, so only a
        /// Matching that follows an activation restores the cards.
        /// </summary>
        private bool InTurboMode;
        /// <summary>
        /// Local count, reset to the full allowance on join and lowered by each main-player played
        /// event; it only feeds the counter tokens and never gates clicks.
        /// </summary>
        private int UsesRemaining;

        private List<ExecutiveCardDisplay> cardDisplays = new List<ExecutiveCardDisplay>();

        private ExecutiveCardDisplay CurrentExecutiveCardDisplayPlayed;

        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {
            // Each += has a matching -= in OnDisable, so a disabled controller receives no events
            // and re-enabling does not register a handler twice.
            ClientContext.Default().ServerGameEvents.onJoin += JoinGame;
            ClientContext.Default().ServerGameEvents.onExecutiveCardPlayed += OnExecutiveCardPlayed;
            ClientContext.Default().ServerGameEvents.onExecutiveCardError += OnExecutiveCardError;
            ClientContext.Default().TurnStateHandler.OnStartTurn += TurnStartHandler;
            ClientContext.Default().ServerGameEvents.OnChainBonusUpdate += OnChainBonus;
            ClientContext.Default().ServerGameEvents.onDeckUpdated += OnDeckUpdated;
        }

        private void OnDisable()
        {
            ClientContext.Default().ServerGameEvents.onJoin -= JoinGame;
            ClientContext.Default().ServerGameEvents.onExecutiveCardPlayed -= OnExecutiveCardPlayed;
            ClientContext.Default().ServerGameEvents.onExecutiveCardError -= OnExecutiveCardError;
            ClientContext.Default().TurnStateHandler.OnStartTurn -= TurnStartHandler;
            ClientContext.Default().ServerGameEvents.OnChainBonusUpdate -= OnChainBonus;
            ClientContext.Default().ServerGameEvents.onDeckUpdated -= OnDeckUpdated;
        }

        private void TurnStartHandler(ClientPlayer player)
        {
            // Re-enabling while uses remain does not override turbo mode; a turn starting during
            // turbo will re-enable cards turbo disabled.
            if (ClientContext.Default().ClientGame.IsMainPlayer(player))
            {
                if (ExecutiveCounterTokens.Instance.ExecutiveUsesRemaining() > 0)
                {
                    foreach (var cardDisplay in cardDisplays)
                    {
                        cardDisplay.EnableCard();
                    }
                }
            }
        }

        private void OnChainBonus(ChainBonusUpdate chainBonusUpdate)
        {
            if (chainBonusUpdate.ChainBonusStage == ChainBonusStage.Activated)
            {
                // Every display is greyed, including unused ones; EnableCard later restores only
                // those whose HasBeenUsed flag is still false.
                InTurboMode = true;
                foreach (var cardDisplay in cardDisplays)
                {
                    cardDisplay.DisableCard();
                }
            }
            else if (InTurboMode && chainBonusUpdate.ChainBonusStage == ChainBonusStage.Matching)
            {
                // A Matching stage while not in turbo mode does nothing here.
                InTurboMode = false;
                // Uses the deck-derived count; with none left, every card stays grey after turbo
                // ends.
                if (ExecutiveCounterTokens.Instance.ExecutiveUsesRemaining() > 0)
                {
                    foreach (var cardDisplay in cardDisplays)
                    {
                        cardDisplay.EnableCard();
                    }
                }
            }
        }

        private void OnExecutiveCardPlayed(int playerId, ClientCard clientCard)
        {
            // Points are added for every player's played event, before the main-player check.
            BattlePlayerStatsController.AddPlayerPoints(playerId, ClientDefaults.BattlePointsForExecutivePlayed);

            if (ClientContext.Default().ClientGame.IsMainPlayer(playerId))
            {
                // A local count, clamped so extra played events never push it below zero, drives
                // the counter tokens without waiting for deck data.
                UsesRemaining = Mathf.Max(UsesRemaining-1, 0);
                ExecutiveCounterTokens.Instance.UpdateTokensFromClient(UsesRemaining);
                
                // Runs only for the main player; CurrentExecutiveCardDisplayPlayed must have been
                // set by a click on this client before the event arrives.
                GameController.Instance.WaitForBoardEffectDuration(0.5f);
                CurrentExecutiveCardDisplayPlayed.CardWasActivated();
            }
        }

        private void OnExecutiveCardError()
        {
            AudioManager.Instance.PlayEffect(SoundEffect.GenericMenuClickInvalid);
        }

        private void JoinGame(double gameStartTime, GameState gameState)
        {
            // The same allowance ExecutiveCounterTokens uses; it starts full even if the deck
            // already records uses.
            UsesRemaining = ClientContext.Default().ClientGame.GameType == GameType.Pve
                ? Defaults.PveExecUses
                : Defaults.PvpExecUses;
        }

        private void OnDeckUpdated(int gameEntityId, DeckData deckData)
        {
            if (ClientContext.Default().ClientGame.IsMainPlayer(gameEntityId))
            {
                // Rebuilds from the GameManager's battle deck rather than the event's deckData
                // argument.
                CreateExecutiveCards(ClientContext.Default().GameManager.BattleDeckData);
            }
        }

        private void CreateExecutiveCards(DeckData deckData)
        {
            // Old displays are destroyed first, so each deck update leaves exactly one display per
            // slot that holds a leader card.
            foreach (var cardDisplay in cardDisplays)
            {
                Destroy(cardDisplay.gameObject);
            }
            cardDisplays.Clear();

            foreach (var slot in deckData.Slots)
            {
                if (deckData.HasExecutiveCardInSlot(slot.Id))
                {
                    // Cloned beside the prefab under its parent and switched on, so the prefab
                    // serves as the template.
                    var cardDisplay = Instantiate(cardDisplayPrefab, cardDisplayPrefab.transform.parent);
                    cardDisplay.gameObject.SetActive(true);
                    // Replaces the display's default no-op handler, so taps that pass the popup
                    // check reach OnExecutiveCardClicked.
                    cardDisplay.onClickedCard = OnExecutiveCardClicked;
                    cardDisplay.Setup(slot.Id, deckData);
                    cardDisplays.Add(cardDisplay);
                }
            }
        }

        private void OnExecutiveCardClicked(ExecutiveCardDisplay cardDisplay)
        {
            // Checks the deck-derived count from ExecutiveCounterTokens, not UsesRemaining; with
            // none left the click sends no request and plays no sound.
            if (ExecutiveCounterTokens.Instance.ExecutiveUsesRemaining() > 0)
            {
                // Remembered so the server's played event can animate the card that was clicked; a
                // rejected request leaves it set.
                CurrentExecutiveCardDisplayPlayed = cardDisplay;
                ClientContext.Default().ServerGameApi.PlayExecutiveCard(cardDisplay.ClientCard);
            }
        }
    }
}
