/*
 * Drives the executive card: EnableButton makes it clickable and shows its surrounding particles,
 * and a click plays the executive effect, briefly shows a billboard, deals 160 damage to the enemy
 * and ends the tutorial.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex {
    public class TutorialExecutiveCard : MonoBehaviour
    {
        public static TutorialExecutiveCard Instance;

        public Button Button;
        public Image Image;
        public GameObject Billboard;
        public GameObject ExecToken;
        public GameObject CardSurroundingParticles;
        public GameObject DialogueGameObject;

        private void Awake()
        {
            Instance = this;

            Button.onClick.AddListener(() =>
            {
                AudioManager.Instance.PlayEffect(SoundEffect.BattleExecCardActivated);
                TutorialParticleController.Instance.PlayExecutiveEffect();
                // Started on TutorialController, so this coroutine belongs to that object. The
                // wait is in scaled time, and because EndTutorial slows time to 0.2 in the same
                // click, the billboard stays up longer in real time.
                TutorialController.Instance.StartCoroutine(ShowBillboardCo());
                CardSurroundingParticles.SetActive(false);
                ExecToken.gameObject.SetActive(false);
                DialogueGameObject.gameObject.SetActive(false);
                TutorialEnemyController.Instance.RemoveHealth(160);
                TutorialDialogueController.Instance.EndTutorial();
            });
        }

        private IEnumerator ShowBillboardCo()
        {
            Billboard.gameObject.SetActive(true);
            yield return new WaitForSeconds(1.7f);
            Billboard.gameObject.SetActive(false);
        }

        public void EnableButton()
        {
            Button.enabled = true;
            Image.raycastTarget = true;
            CardSurroundingParticles.SetActive(true);
        }
    }
}
