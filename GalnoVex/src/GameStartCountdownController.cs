/*
 * Shows a countdown to the game start time taken from the server's join event, then fades out and
 * destroys its object. Awake subscribes to the join event and shows the default delay. A join in
 * the waiting state calls ShowCountdown, which stores the start time and sets HasStartedCountdown.
 * From then on, FixedUpdate recomputes the remaining seconds against the client game timer on each
 * physics step, and once they reach zero it fades the canvas group instead. A join in any other
 * state destroys the object at once.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GameStartCountdownController : MonoBehaviour
    {
        [SerializeField]
        private GameObject TimerGo;

        [SerializeField]
        private Text TimerText;

        [SerializeField]
        private CanvasGroup CanvasGroup;

        private double GameStartTime;

        private bool HasFinishedCountdown;
        private bool HasStartedCountdown;

        private string LastTimerText = string.Empty;

        private void Awake()
        {
            ClientContext.Default().ServerGameEvents.onJoin += OnJoinGame;
            TimerText.text = string.Format("{0:0}", Defaults.GameStartDelay);
        }

        private void OnDestroy()
        {
            ClientContext.Default().ServerGameEvents.onJoin -= OnJoinGame;
        }

        private void OnJoinGame(double gameStartTime, GameState gameState)
        {
            if (gameState == GameState.Waiting)
            {
                ShowCountdown(gameStartTime);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        public void ShowCountdown(double gameStartTime)
        {
            GameStartTime = gameStartTime;

            TimerGo.SetActive(true);

            // Remaining seconds are capped at the default delay, so a start time 12 s away with a
            // delay of 10 first shows 10.
            float countdownTime = (float)(GameStartTime - ClientContext.Default().GameTimer.Seconds());
            countdownTime = Mathf.Min(countdownTime, (float)Defaults.GameStartDelay);
            TimerText.text = string.Format("{0:0}", Mathf.RoundToInt(countdownTime));

            HasStartedCountdown = true;
        }

        private void FixedUpdate()
        {
            if (!HasStartedCountdown)
            {
                return;
            }
            if (!HasFinishedCountdown)
            {
                float countdownTime = (float)(GameStartTime - ClientContext.Default().GameTimer.Seconds());
                countdownTime = Mathf.Max(countdownTime, 0f);
                TimerText.text = string.Format("{0:0}", Mathf.RoundToInt(countdownTime));
                // LastTimerText starts empty, so the first tick always plays a click; after that a
                // click plays only when the shown number changes.
                if (LastTimerText != TimerText.text)
                {
                    LastTimerText = TimerText.text;
                    AudioManager.Instance.PlayEffect(SoundEffect.GenericMenuClick);
                }

                if (countdownTime <= 0f)
                {
                    HasFinishedCountdown = true;
                }
            }
            else
            {
                // Removing 3 × fixedDeltaTime per step empties a fully opaque group after about a
                // third of a second of fixed time.
                CanvasGroup.alpha -= Time.fixedDeltaTime * 3f;
                if (CanvasGroup.alpha <= 0f)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
