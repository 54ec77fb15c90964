/*
 * Shows one team's collected keys in a PvP match. The component waits for the server join event
 * and destroys itself in other game types. Otherwise it builds one KeyDisplay per key needed to
 * win, then redraws them on every turn update from the team's matched key count. DisplayType
 * chooses whether the player's or the opponent's team is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.ClientModels;

namespace GalnoVex
{
    public class KeyController : MonoBehaviour
    {
        [SerializeField]
        private TeamDisplayType DisplayType;

        [SerializeField]
        private KeyDisplay KeyDisplay;

        private List<KeyDisplay> KeyDisplays = new List<KeyDisplay>();

        private void OnEnable()
        {
            var sge = ClientContext.Default().ServerGameEvents;
            sge.onJoin += OnJoin;
        }

        private void OnDisable()
        {
            var sge = ClientContext.Default().ServerGameEvents;
            sge.onJoin -= OnJoin;
        }

        private void OnDestroy()
        {
            ClientContext.Default().TurnStateHandler.OnTurnUpdate -= OnTurnUpdate;
        }

        private void OnJoin(double gameStartTime, GameState gameState)
        {
            var sge = ClientContext.Default().ServerGameEvents;
            // Unsubscribed on the first call, so the setup below runs once per subscription. The
            // turn-update subscription made here is removed in OnDestroy.
            sge.onJoin -= OnJoin;

            if (ClientContext.Default().ClientGame.GameType != GameType.Pvp)
            {
                Destroy(gameObject);
                return;
            }

            ClientContext.Default().TurnStateHandler.OnTurnUpdate += OnTurnUpdate;

            for (var i = 0; i < Defaults.PvpPhaseOneMatchesToWin; i++)
            {
                var keyDisplay = Instantiate(KeyDisplay);
                // SetParent keeps the world transform by default, which can change the local
                // scale, so the scale is reset to one afterwards. Awake on the new copy has
                // already run inside Instantiate, so Empty can set its image.
                keyDisplay.transform.SetParent(transform);
                keyDisplay.transform.localScale = Vector3.one;
                keyDisplay.Empty();
                KeyDisplays.Add(keyDisplay);
            }
        }

        private void OnTurnUpdate(TurnUpdate update)
        {
            ClientTeam team = null;
            if (DisplayType == TeamDisplayType.PlayerTeam)
            {
                team = ClientContext.Default().ClientGame.GetPlayerTeam();
            }
            else if (DisplayType == TeamDisplayType.OpponentTeam)
            {
                team = ClientContext.Default().ClientGame.GetOpponentTeam();
            }
            UpdateTeamKeys(team);
        }

        private void UpdateTeamKeys(ClientTeam team)
        {
            for (var i = 0; i < KeyDisplays.Count; i++)
            {
                // Example: with three displays and two keys matched, displays 0 and 1 are marked
                // collected and each is moved to the front. That leaves 1, 0, 2 in sibling order.
                if (i < team.KeyTilesMatched)
                {
                    KeyDisplays[i].Collected();
                    KeyDisplays[i].transform.SetAsFirstSibling();
                }
                else
                {
                    KeyDisplays[i].Empty();

                }
            }
        }
    }
}
