/*
 * One story page of the prologue. It holds its text and a group of officer images, plus flags that
 * PrologueController reads to decide which fades to run. On Awake it loads the body for its
 * tutorial section and puts the player's entered name in place of the name token. It hides the
 * text if it is meant to fade in, and starts the officer fade-in if flagged. Fades run as
 * coroutines on this object that step alpha once per fixed update.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
    public class PrologueStorySegment : MonoBehaviour
    {
        public TutorialSection TutorialSection;
        public bool FadeTextIn;
        public bool FadeTextOut;
        /// <summary>
        /// TextParent and Text both receive the same string in Awake.
        /// </summary>
        public Text TextParent;
        public Text Text;
        public bool FadeOfficersIn;
        public bool FadeOfficersOut;
        public bool FadeToBlack;
        public bool FadeFromBlack;

        public Transform ChiefOfficers;

        public bool ShouldAutoAdvance;

        public void FadeCheifOfficersIn()
        {
            StartCoroutine(FadeCheifOfficersInCo());
        }

        private IEnumerator FadeCheifOfficersInCo()
        {
            yield return new WaitForSeconds(2f);
            // Officers go from the last child to the first, 0.1 s apart, each fading in over 0.25
            // s, after a 2 s delay.
            for (var i = ChiefOfficers.childCount - 1; i >= 0; i--)
            {
                var image = ChiefOfficers.GetChild(i).GetComponent<Image>();
                FadeElementIn(image, 0.25f);
                yield return new WaitForSeconds(0.1f);
            }
        }

        public void FadeCheifOfficersOut()
        {
            StartCoroutine(FadeCheifOfficersOutCo());
        }

        private IEnumerator FadeCheifOfficersOutCo()
        {
            // Same order and spacing as the fade-in, with no initial delay;
            // PrologueController.AdvanceToNextStorySegmentCo times its wait on this.
            for (var i = ChiefOfficers.childCount - 1; i >= 0; i--)
            {
                var image = ChiefOfficers.GetChild(i).GetComponent<Image>();
                FadeElementOut(image, 0.25f);
                yield return new WaitForSeconds(0.1f);
            }
        }

        public void FadeElementIn(MaskableGraphic element, float duration)
        {
            StartCoroutine(FadeElementInCo(element, duration));
        }

        private IEnumerator FadeElementInCo(MaskableGraphic element, float duration)
        {
            // Alpha rises by fixedDeltaTime/duration per fixed step. For 0.5 s with a 0.02 s step,
            // that is 0.04 per step, or 25 steps. The loop ends once alpha reaches 1.
            float speed = Time.fixedDeltaTime / duration;
            while (element.color.a < 1)
            {
                element.color += new Color(0, 0, 0, speed);
                yield return new WaitForFixedUpdate();
            }
        }

        public void FadeElementOut(MaskableGraphic element, float duration)
        {
            StartCoroutine(FadeElementOutCo(element, duration));
        }

        private IEnumerator FadeElementOutCo(MaskableGraphic element, float duration)
        {
            // Mirror of the fade-in, stepping alpha down until it reaches 0.
            float speed = Time.fixedDeltaTime / duration;
            while (element.color.a > 0)
            {
                element.color -= new Color(0, 0, 0, speed);
                yield return new WaitForFixedUpdate();
            }
        }

        private void Awake()
        {
            if (FadeTextIn)
            {
                // Starts transparent so the later fade-in has something to reveal.
                Text.color = new Color(Text.color.r, Text.color.g, Text.color.b, 0);
            }

            var s = TutorialHelper.GetTutorialBody(TutorialSection);
            // Depends on PrologueController.Instance having been set by its Awake before this
            // segment wakes.
            s = s.Replace("<PLAYER NAME>", PrologueController.Instance.EnteredName);
            TextParent.text = s;
            Text.text = s;
            if (FadeOfficersIn)
            {
                FadeCheifOfficersIn();
            }
        }
    }
}
