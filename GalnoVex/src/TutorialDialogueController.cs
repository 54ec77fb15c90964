/*
 * Steps the tutorial through a sequence of dialogue panels, one per click of the advance button,
 * and fires each panel's configured side effects on the other tutorial singletons. Panels are
 * gathered from the children of DialoguesTransform in Awake, and Start shows the first. The
 * current panel index starts at -1, meaning nothing is shown, and advancing past the last panel
 * ends the tutorial with a slow-motion finish. CanAdvance gates every advance; a panel that waits
 * for a board event clears it and flags TutorialBoard to expect that event.
 */
using MeldaRa;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class TutorialDialogueController : MonoBehaviour
    {
        /// <summary>
        /// Static handle for the other tutorial scripts; the last instance to run Awake sets it.
        /// </summary>
        public static TutorialDialogueController Instance;

        [SerializeField]
        private Button AdvanceButton;
        [SerializeField]
        private Transform DialoguesTransform;

        /// <summary>
        /// Filled in Awake in hierarchy order; a child without a TutorialDialogue adds a null
        /// entry.
        /// </summary>
        private List<TutorialDialogue> Dialogues = new List<TutorialDialogue>();
        private int JennyDialogueIndex = -1;
        public bool CanAdvance;

        public void PlayDamageNumbers()
        {
            // Uses the panel currently shown, so the index must be at least 0. The enemy loses
            // only the first display's amount, while every display shows its own number.
            TutorialDialogue dialogue = Dialogues[JennyDialogueIndex];
            if (dialogue.DamageNumbers.Length > 0)
            {
                TutorialEnemyController.Instance.RemoveHealth(dialogue.DamageNumbers[0].DamageAmount);
            }

            foreach (TutorialDamageNumberDisplay display in dialogue.DamageNumbers)
            {
                display.DamageEffect.gameObject.SetActive(true);
                display.DamageEffect.DoEffect(display.DamageAmount.ToString(), Vector2.up);
            }
        }

        public void HideDialogueInstant()
        {
            if (JennyDialogueIndex > -1 && JennyDialogueIndex < Dialogues.Count)
            {
                TutorialDialogue dialogue = Dialogues[JennyDialogueIndex];
                dialogue.gameObject.SetActive(false);
            }
        }

        public void AdvanceParticlesInstant()
        {
            // Looks one panel ahead without moving the index, so the next panel's particle step
            // can start before AdvanceText runs; at the last panel it does nothing.
            int nextIndex = JennyDialogueIndex + 1;
            if (nextIndex >= Dialogues.Count)
                return;

            TutorialDialogue nextItem = Dialogues[nextIndex];
            if (nextItem.AdvanceParticlesInstant)
            {
                TutorialParticleController.Instance.PlayNext();
            }
        }

        private IEnumerator DoObjectDisplayCo(TutorialObjectDisplay display)
        {
            yield return new WaitForSeconds(display.Delay);

            // The GameObject check also catches an object destroyed during the wait, since
            // destroyed Unity objects compare equal to null.
            if (display != null && display.GameObject != null)
            {
                display.GameObject.SetActive(display.State);
            }
        }

        public void EndTutorial()
        {
            CanAdvance = false;
            Instance.HideDialogueInstant();
            StartCoroutine(GameEndedCo());
        }

        private IEnumerator GameEndedCo()
        {
            // For slow motion, timeScale and fixedDeltaTime both drop to a fifth, which keeps the
            // number of fixed steps per real second unchanged. WaitForSeconds counts scaled time,
            // so each 0.2 s wait lasts about one real second. The saved step (e.g. 0.02, lowered
            // to 0.004) is restored before the prologue action completes.
            float oldFixedDeltaTime = Time.fixedDeltaTime;
            Time.fixedDeltaTime = oldFixedDeltaTime * 0.2f;
            Time.timeScale = 0.2f;
            ParticleEffectsController.instance.TimeChanged();
            yield return new WaitForSeconds(0.2f);
            ParticleEffectsController.instance.PlayGameEndedEffect(true);
            yield return new WaitForSeconds(0.2f);
            Time.timeScale = 1;
            Time.fixedDeltaTime = oldFixedDeltaTime;
            ParticleEffectsController.instance.TimeChanged();
            PrologueController.CompleteAction();
        }

        public void AdvanceText()
        {
            // The first call comes from Start, so the first panel appears only if CanAdvance is
            // already true.
            if (CanAdvance)
            {
                if (JennyDialogueIndex > -1)
                {
                    TutorialDialogue item = Dialogues[JennyDialogueIndex];
                    item.gameObject.SetActive(false);
                }

                JennyDialogueIndex += 1;

                // Reaching Count, e.g. index 5 with five panels, ends the tutorial instead of
                // showing a panel.
                if (JennyDialogueIndex > Dialogues.Count - 1)
                {
                    EndTutorial();
                }
                else
                {
                    TutorialDialogue dialog = Dialogues[JennyDialogueIndex];

                    if (dialog.ShowTextDelay > 0)
                    {
                        StartCoroutine(ShowTextDelayCo(dialog.ShowTextDelay, dialog));
                    }
                    else
                    {
                        if (dialog.EnableExecButton)
                        {
                            TutorialExecutiveCard.Instance.EnableButton();
                        }

                        if (dialog.AdvanceParticles)
                        {
                            TutorialParticleController.Instance.PlayNext();
                        }

                        dialog.gameObject.SetActive(true);
                    }                    

                    // Checked at once even when the text is delayed, so the lock and the event
                    // flag are set before the panel appears.
                    if (dialog.WaitingOnEventToProceed)
                    {
                        CanAdvance = false;
                        TutorialBoard.Instance.ReadyForEvent = true;
                    }

                    // From here on the effects run immediately whatever ShowTextDelay is; only the
                    // text, exec button and particle advance wait for it.
                    TutorialParticleController.Instance.FillManaBar(dialog.FillManaBarAmount);

                    if (dialog.SwitchToNewBoard)
                    {
                        TutorialParticleController.Instance.SwitchToNewBoard();
                    }

                    if (dialog.PlayStaffCardToBoard)
                    {
                        TutorialParticleController.Instance.PlayStaffCardToBoard();
                    }

                    if (dialog.ClearParticles)
                    {
                        TutorialParticleController.Instance.ClearParticles();
                    }

                    if (dialog.AdvanceBoard)
                    {
                        TutorialController.Instance.LoadNextBoard();
                    }

                    if (dialog.GameObjectDisplays != null)
                    {
                        foreach (TutorialObjectDisplay display in dialog.GameObjectDisplays) {
                            StartCoroutine(DoObjectDisplayCo(display));
                        }
                    }

                    TutorialController.Instance.MovesLeftText.text = dialog.MovesLeft.ToString();
                }
            }
        }

        /// <summary>
        /// Delayed form of the immediate branch in AdvanceText; here the panel is activated before
        /// the button and particle steps.
        /// </summary>
        private IEnumerator ShowTextDelayCo(float delay, TutorialDialogue dialog)
        {
            yield return new WaitForSeconds(delay);
            dialog.gameObject.SetActive(true);

            if (dialog.EnableExecButton)
            {
                TutorialExecutiveCard.Instance.EnableButton();
            }

            if (dialog.AdvanceParticles)
            {
                TutorialParticleController.Instance.PlayNext();
            }
        }

        private void OnAdvanceButtonClicked()
        {
            AdvanceText();
        }

        private void Awake()
        {
            Instance = this;

            AdvanceButton.onClick.AddListener(OnAdvanceButtonClicked);

            for (int i = 0; i < DialoguesTransform.childCount; i++)
            {
                Dialogues.Add(DialoguesTransform.GetChild(i).GetComponent<TutorialDialogue>());
            }
        }

        private void Start()
        {
            AdvanceText();
        }
    }
}
