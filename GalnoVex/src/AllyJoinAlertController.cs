/*
 * Shows one alert at a time when a player connects, disconnects or abandons the game. Later events
 * wait in a first-in, first-out queue of deferred coroutine starts. PlayerGameStateChanged either
 * starts ShowCo at once or queues it, and each ShowCo starts the next queued alert when its
 * display time ends, so the queue drains in order. The panel is placed over the player's display
 * and mirrored horizontally for players on the other team. Awake must run before any alert,
 * because it records the scales that the mirroring starts from.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using MeldaRa;

namespace GalnoVex
{

    public class AllyJoinAlertController : MonoBehaviour
    {
        public static AllyJoinAlertController Instance;

        [SerializeField] private CanvasGroup CanvasGroup;
        [SerializeField] private Image AvatarImage;
        [SerializeField] private Text MessageText;
        [SerializeField] private float ShowDuration;
        [SerializeField] private GameObject Panel;

        private bool isShowing;
        private Vector3 StartPanelScale;
        private Vector3 StartMessageTextScale;

        private Queue<Action> queue = new Queue<Action>();

        public void PlayerGameStateChanged(PlayerDisplay playerDisplay, int gameEntityId, string nickname, CardImage portrait, PlayerGameState playerGameState)
        {
            // An alert starts at once only when nothing is queued and nothing is showing; checking
            // both keeps a new event from jumping ahead of older queued ones.
            if (queue.Count == 0 && !isShowing)
            {
                StartCoroutine(ShowCo(nickname, gameEntityId, portrait, playerGameState, playerDisplay));
            }
            else
            {
                // The lambda captures this call's arguments, so the deferred alert shows the state
                // as it was reported.
                Action action = () =>
                {
                    StartCoroutine(ShowCo(nickname, gameEntityId, portrait, playerGameState, playerDisplay));
                };
                queue.Enqueue(action);
            }
        }

        private IEnumerator ShowCo(string nickname, int gameEntityId, CardImage portrait, PlayerGameState gameState, PlayerDisplay playerDisplay)
        {
            isShowing = true;
            // Compares the player's team id with the local player's team id; when they differ, the
            // x scales below are negated.
            bool allyTeam = ClientContext.Default().ClientGame.GetPlayerTeam(gameEntityId).Id == ClientContext.Default().ClientGame.GetPlayerTeam().Id;
            Panel.transform.position = playerDisplay.transform.position;
            // Negating x mirrors the panel; for example, a start scale of (1,1,1) becomes (-1,1,1)
            // for a player on the other team.
            Panel.transform.localScale = new Vector3(allyTeam ? StartPanelScale.x : -StartPanelScale.x, StartPanelScale.y, StartPanelScale.z);
            MessageText.transform.localScale = new Vector3(allyTeam ? StartMessageTextScale.x : -StartMessageTextScale.x, StartMessageTextScale.y, StartMessageTextScale.z);

            AvatarImage.sprite = CatalogImages.GetCardImage(portrait, ImageVariant.Card);
            // Any other state keeps the message text from the previous alert.
            if (gameState == PlayerGameState.Connected)
            {
                MessageText.text = string.Format("{0} has joined to help!", nickname);
            }
            else if (gameState == PlayerGameState.Disconnected)
            {
                MessageText.text = string.Format("{0} has disconnected!", nickname);
            }
            else if (gameState == PlayerGameState.Abandoned)
            {
                MessageText.text = string.Format("{0} has abandoned you!", nickname);
            }

            CanvasGroup.alpha = 1f;
            yield return new WaitForSeconds(ShowDuration);
            CanvasGroup.alpha = 0f;
            isShowing = false;

            // Running the queued action starts a new ShowCo, which sets isShowing again, and the
            // chain stops once the queue is empty.
            if (queue.Count > 0)
            {
                Action action = queue.Dequeue();
                action();
            }
        }

        private void Awake()
        {
            Instance = this;
            StartPanelScale = Panel.transform.localScale;
            StartMessageTextScale = MessageText.transform.localScale;
        }
    }
}
