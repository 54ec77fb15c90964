/*
 * Shows one token per allowed leader-card use and greys them as uses are spent. On join it creates
 * the tokens and colours them from the deck's used count. Each main-player played event recolours
 * them the same way, and the controller can also push its own local count through
 * UpdateTokensFromClient.
 */
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class ExecutiveCounterTokens : MonoBehaviour
    {
        public static ExecutiveCounterTokens Instance;

        [SerializeField] private GameObject TokenPrefab;
        
        private List<GameObject> Tokens = new List<GameObject>();

        /// <summary>
        /// Allowed uses for the game type minus the deck's used count; not clamped, so it can go
        /// negative.
        /// </summary>
        public int ExecutiveUsesRemaining()
        {
            var deckData = ClientContext.Default().GameManager.BattleDeckData;
            return ExecutiveUsesAllowed() - deckData.ExecutiveUsedCount();
        }

        public void UpdateTokensFromClient(int tokensLeft)
        {
            UpdateTokensRemaining(tokensLeft);
        }

        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {
            ClientContext.Default().ServerGameEvents.onJoin += OnJoin;
            ClientContext.Default().ServerGameEvents.onExecutiveCardPlayed += OnExecutiveCardPlayed;
        }

        private void OnDisable()
        {
            ClientContext.Default().ServerGameEvents.onJoin -= OnJoin;
            ClientContext.Default().ServerGameEvents.onExecutiveCardPlayed -= OnExecutiveCardPlayed;
        }

        private void OnJoin(double gameStartTime, GameState gameState)
        {
            // The tokens must exist before recolouring; on an empty list the update changes
            // nothing.
            CreateTokens();
            UpdateTokensRemaining(ExecutiveUsesRemaining());
        }

        private void OnExecutiveCardPlayed(int playerId, ClientCard card)
        {
            if (ClientContext.Default().ClientGame.IsMainPlayer(playerId))
            {
                // The controller also recolours on this same event from its local count, so the
                // final colours come from whichever handler runs last.
                UpdateTokensRemaining(ExecutiveUsesRemaining());
            }
        }

        private int ExecutiveUsesAllowed()
        {
            return ClientContext.Default().ClientGame.GameType == GameType.Pve
                ? Defaults.PveExecUses
                : Defaults.PvpExecUses;
        }

        private void CreateTokens()
        {
            // The allowance is read on each loop pass; the token count ends up equal to it.
            for (var i = 0; i < ExecutiveUsesAllowed(); i++)
            {
                var token = Instantiate(TokenPrefab);
                token.transform.SetParent(this.transform);
                token.transform.localScale = Vector3.one;
                token.SetActive(true);
                Tokens.Add(token);
            }
        }

        /// <summary>
        /// Greys tokens from the end of the list: with 3 tokens and 1 use left, the first stays
        /// white and the last two turn grey.
        /// </summary>
        private void UpdateTokensRemaining(int usesLeft)
        {
            for (int i = 0; i < Tokens.Count; i++)
            {
                var done = usesLeft < i + 1;
                // Index Count − 1 − i walks from the last token backwards; a usesLeft of zero or
                // below greys every token, and one at or above the count leaves all of them white.
                Tokens[Tokens.Count - 1 - i].GetComponent<Image>().color = done ? Color.grey : Color.white;
            }
        }
    }
}
