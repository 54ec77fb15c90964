using System;
using System.Collections;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// The full-screen covers between scenes: a black fade and the loading screen, each a
    /// CanvasGroup whose alpha is faded over time. Either can be set up in the scene; one not set
    /// is made plain (no art) on Awake.
    /// </summary>
    public class LoadingHelper : MonoBehaviour
    {
        public static LoadingHelper Instance { get; private set; }

        [SerializeField]
        private CanvasGroup BlackScreen;

        [SerializeField]
        private CanvasGroup LoadingScreen;

        private Coroutine LoadingScreenFade;

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            if (BlackScreen == null)
            {
                BlackScreen = MakeCover("BlackScreen");
            }

            if (LoadingScreen == null)
            {
                LoadingScreen = MakeCover("LoadingScreen");
            }
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        private CanvasGroup MakeCover(string name)
        {
            var cover = new GameObject(name);
            cover.transform.SetParent(transform, false);
            cover.SetActive(false);
            var canvasGroup = cover.AddComponent<CanvasGroup>();
            canvasGroup.alpha = 0f;
            return canvasGroup;
        }

        /// <summary>
        /// Fades to black over duration, runs callback while the screen is black, then fades back.
        /// </summary>
        public void FadeBlack(float duration, Action callback)
        {
            StartCoroutine(FadeBlackCo(duration, callback));
        }

        private IEnumerator FadeBlackCo(float duration, Action callback)
        {
            yield return Fade(BlackScreen, 1f, duration);
            if (callback != null)
            {
                callback();
            }

            yield return Fade(BlackScreen, 0f, duration);
        }

        /// <summary>
        /// Fades the loading screen in over fadeTime, then runs callback (if any); it stays up
        /// until HideNewLoadingScreen.
        /// </summary>
        public void ShowNewLoadingScreen(float fadeTime, Action callback)
        {
            FadeLoadingScreen(ShowLoadingScreenCo(fadeTime, callback, null));
        }

        /// <summary>
        /// Fades the loading screen in over fadeTime and out again once isDone holds.
        /// </summary>
        public void ShowNewLoadingScreenUntil(float fadeTime, Func<bool> isDone)
        {
            FadeLoadingScreen(ShowLoadingScreenCo(fadeTime, null, isDone));
        }

        public void HideNewLoadingScreen(float fadeTime = 0.25f)
        {
            FadeLoadingScreen(Fade(LoadingScreen, 0f, fadeTime));
        }

        private void FadeLoadingScreen(IEnumerator fade)
        {
            if (LoadingScreenFade != null)
            {
                StopCoroutine(LoadingScreenFade);
            }

            LoadingScreenFade = StartCoroutine(fade);
        }

        private IEnumerator ShowLoadingScreenCo(float fadeTime, Action callback, Func<bool> isDone)
        {
            yield return Fade(LoadingScreen, 1f, fadeTime);
            if (callback != null)
            {
                callback();
            }

            if (isDone != null)
            {
                yield return new WaitUntil(isDone);
                yield return Fade(LoadingScreen, 0f, fadeTime);
            }
        }

        /// <summary>
        /// Moves the cover's alpha to target over duration; the cover is active while it shows.
        /// </summary>
        private static IEnumerator Fade(CanvasGroup cover, float target, float duration)
        {
            cover.gameObject.SetActive(true);
            float start = cover.alpha;
            for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
            {
                cover.alpha = Mathf.Lerp(start, target, elapsed / duration);
                yield return null;
            }

            cover.alpha = target;
            cover.gameObject.SetActive(target > 0f);
        }
    }
}
