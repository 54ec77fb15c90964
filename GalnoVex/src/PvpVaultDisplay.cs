/*
 * Keeps this object only in games that are not Pve. On the next join event after being enabled, it
 * removes its handler so later joins are ignored, and it destroys the object when the game type is
 * Pve.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class PvpVaultDisplay : MonoBehaviour
    {
        private void OnEnable()
        {
            ClientContext.Default().ServerGameEvents.onJoin += OnGameJoined;
        }


        private void OnGameJoined(double GameStartTime, GameState gameState)
        {
            ClientContext.Default().ServerGameEvents.onJoin -= OnGameJoined;

            if (ClientContext.Default().ClientGame.GameType == GameType.Pve)
            {
                Destroy(gameObject);
                return;
            }
        }
    }
}
