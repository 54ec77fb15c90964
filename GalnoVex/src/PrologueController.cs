/*
 * Plays the prologue as a series of story segments, then hands off to the tutorial battle.
 * Segments are the children of StorySegmentsTransform, read once in Awake, and StoryIndex points
 * at the current one. Enabling the object resets the index and fades in from black. After that,
 * advancing moves one segment at a time, either by the button or by the five-second auto-advance.
 * Each segment's flags decide which fades run and how long to wait between them. Completion,
 * reached by advancing past the last segment or by Skip, runs once. It loads the tutorial scene
 * behind a loading screen, records that the prologue was viewed and destroys this object after two
 * seconds.
 */
using Action = System.Action;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GalnoVex
{
    public class PrologueController : MonoBehaviour
    {
        #region Static
        /// <summary>
        /// Assigned in Awake; PrologueStorySegment.Awake reads EnteredName through it.
        /// </summary>
        public static PrologueController Instance;
        public static Action CompleteAction { get; private set; }
        #endregion

        [SerializeField]
        private MusicClip SongToPlayAtComplete;

        [SerializeField]
        private Transform StorySegmentsTransform;

        [SerializeField]
        private CanvasGroup BlackScreenCanvasGroup = null;

        [SerializeField]
        private Button SkipButton = null;

        [SerializeField]
        private Button AdvanceButton = null;

        /// <summary>
        /// Kept so a pending auto-advance can be cancelled when the player advances or skips.
        /// </summary>
        private Coroutine AutoAdvanceCoroutine;

        /// <summary>
        /// The two fade handles let each fade stop the opposite one, so they never fight over the
        /// black screen's alpha.
        /// </summary>
        private Coroutine FadeBlackInCoroutine;

        private Coroutine FadeBlackOutCoroutine;

        private ControlHubHomeController HomeController;

        private int StoryIndex = 0;

        /// <summary>
        /// Guards against both Skip and the final advance triggering a second scene load.
        /// </summary>
        private bool IsCompleting = false;

        [HideInInspector]
        public string EnteredName = string.Empty;

        /// <summary>
        /// Hierarchy order of the children is story order.
        /// </summary>
        private List<PrologueStorySegment> StorySegments = new List<PrologueStorySegment>();

        #region MonoBehaviour

        private void Awake()
        {
            Instance = this;
            HomeController = FindObjectOfType<ControlHubHomeController>();
            AdvanceButton.onClick.AddListener(OnAdvanceButtonClicked);
            SkipButton.onClick.AddListener(OnSkipButtonClicked);
            for (int i = 0; i < StorySegmentsTransform.childCount; i++)
            {
                StorySegments.Add(StorySegmentsTransform.GetChild(i).GetComponent<PrologueStorySegment>());
            }
        }

        private void OnEnable()
        {
            // Every enable restarts from the first segment.
            StoryIndex = 0;
            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.PlayMusic(MusicClip.MainTheme, false);
            }
            BeginPrologue();
        }

        #endregion

        public void Show(Action completeAction)
        {
            // Set before activation, so segments that wake after this point substitute the stored
            // nickname into their text.
            EnteredName = GameInstalls.Current.Nickname;
            CompleteAction = completeAction;
            gameObject.SetActive(true);
        }

        #region Private
        private void OnAdvanceButtonClicked()
        {
            // Cancels the timer so an auto-advance cannot fire a second advance after this one.
            if (AutoAdvanceCoroutine != null)
            {
                StopCoroutine(AutoAdvanceCoroutine);
            }

            StartCoroutine(AdvanceToNextStorySegmentCo());
        }

        private IEnumerator AdvanceToNextStorySegmentCo()
        {
            // Hidden for the whole transition, so clicks cannot start overlapping advances.
            AdvanceButton.gameObject.SetActive(false);
            var oldSegment = StorySegments[StoryIndex];
            if (oldSegment.FadeTextOut)
            {
                oldSegment.FadeElementOut(oldSegment.Text, 0.5f);
            }

            if (oldSegment.FadeOfficersOut)
            {
                // Covers the staggered fade-out. The last of n officers starts at (n-1)×0.1 s and
                // runs 0.25 s, ending at n×0.1+0.15 s. With 4 officers this is 0.55 s: 0.05 s here
                // plus the 0.5 s below.
                float waitAmount = (oldSegment.ChiefOfficers.childCount * 0.1f) + 0.15f;
                oldSegment.FadeCheifOfficersOut();
                yield return new WaitForSeconds(waitAmount - 0.5f);
            }

            // Also the length of the 0.5 s text fade-out.
            yield return new WaitForSeconds(0.5f);

            if (oldSegment.FadeToBlack)
            {
                FadeBlackInCoroutine = StartCoroutine(FadeToBlackCo());
                // Matches the 1 s fade to black before the segment is swapped.
                yield return new WaitForSeconds(1f);
            }
            oldSegment.gameObject.SetActive(false);
            StoryIndex++;
            if (StoryIndex > StorySegments.Count - 1)
            {
                // Past the last segment, that segment is switched back on and stays shown while
                // completion starts.
                oldSegment.gameObject.SetActive(true);
                OnCompletedPrologue();
            }
            else
            {
                var segment = StorySegments[StoryIndex];
                segment.gameObject.SetActive(true);

                if (segment.FadeFromBlack)
                {
                    FadeBlackOutCoroutine = StartCoroutine(FadeFromBlackCo());
                    // Waits out the 1 s fade from black before the text fades in.
                    yield return new WaitForSeconds(1f);
                }

                if (segment.FadeTextIn)
                {
                    segment.FadeElementIn(segment.Text, 0.5f);
                    yield return new WaitForSeconds(0.5f);
                }
                // The button returns only after the incoming fades finish.
                AdvanceButton.gameObject.SetActive(true);
                if (segment.ShouldAutoAdvance)
                {
                    if (AutoAdvanceCoroutine != null)
                    {
                        StopCoroutine(AutoAdvanceCoroutine);
                    }
                    AutoAdvanceCoroutine = StartCoroutine(AutoAdvanceCo());
                }
            }

        }

        private void OnSkipButtonClicked()
        {
            if (AutoAdvanceCoroutine != null)
            {
                StopCoroutine(AutoAdvanceCoroutine);
            }
            AdvanceButton.gameObject.SetActive(false);
            OnCompletedPrologue();
        }

        private void BeginPrologue()
        {
            StartCoroutine(BeginPrologueCo());
        }

        private IEnumerator BeginPrologueCo()
        {
            AdvanceButton.gameObject.SetActive(false);
            BlackScreenCanvasGroup.gameObject.SetActive(true);
            float duration = 1f;
            // Alpha drops by fixedDeltaTime per fixed step, so the fade takes about one second.
            // With a 0.02 s step that is 50 steps of 0.02.
            float speed = Time.fixedDeltaTime / duration;
            StorySegments[StoryIndex].gameObject.SetActive(true);

            while (BlackScreenCanvasGroup.alpha > 0)
            {
                BlackScreenCanvasGroup.alpha -= speed;
                yield return new WaitForFixedUpdate();
            }
            BlackScreenCanvasGroup.gameObject.SetActive(false);
            StorySegments[StoryIndex].FadeElementIn(StorySegments[StoryIndex].Text, 0.5f);
            yield return new WaitForSeconds(0.5f);
            AdvanceButton.gameObject.SetActive(true);
            SkipButton.gameObject.SetActive(true);
            // The first segment always auto-advances, whatever its ShouldAutoAdvance flag says.
            AutoAdvanceCoroutine = StartCoroutine(AutoAdvanceCo());
        }

        private IEnumerator AutoAdvanceCo()
        {
            yield return new WaitForSeconds(5f);
            // After five seconds, it advances exactly as a click would.
            OnAdvanceButtonClicked();
        }

        private void OnCompletedPrologue()
        {
            if (IsCompleting)
            {
                return;
            }
            IsCompleting = true;
            if (SongToPlayAtComplete != MusicClip.None)
            {
                AudioManager.Instance.PlayMusic(SongToPlayAtComplete, false);
            }

            // The screen goes fully black at once to cover the scene change.
            BlackScreenCanvasGroup.alpha = 1f;
            var ao = SceneManager.LoadSceneAsync(SceneName.TutorialBattle.ToString());
            // The loading screen stays up until the async load reports done.
            LoadingHelper.Instance.ShowNewLoadingScreenUntil(0.5f, () => ao.isDone);
            UserPrefs.SetBool(UserPrefKey.PrologueViewed, true);
            // The two-second delay leaves time for the loading screen to take over before this
            // object goes.
            Destroy(gameObject, 2f);
        }

        private IEnumerator FadeToBlackCo()
        {
            // Stops any fade from black still running, so only this fade changes the alpha.
            if (FadeBlackOutCoroutine != null)
            {
                StopCoroutine(FadeBlackOutCoroutine);
            }
            BlackScreenCanvasGroup.gameObject.SetActive(true);
            float duration = 1f;
            float speed = Time.fixedDeltaTime / duration;

            while (BlackScreenCanvasGroup.alpha < 1)
            {
                BlackScreenCanvasGroup.alpha += speed;
                yield return new WaitForFixedUpdate();
            }
        }

        private IEnumerator FadeFromBlackCo()
        {
            // Stops any fade to black still running before this fade lowers the alpha.
            if (FadeBlackInCoroutine != null)
            {
                StopCoroutine(FadeBlackInCoroutine);
            }
            float duration = 1f;
            float speed = Time.fixedDeltaTime / duration;

            while (BlackScreenCanvasGroup.alpha > 0)
            {
                BlackScreenCanvasGroup.alpha -= speed;
                yield return new WaitForFixedUpdate();
            }
            BlackScreenCanvasGroup.gameObject.SetActive(false);
        }
        #endregion
    }
}
