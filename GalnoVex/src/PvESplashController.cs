/*
 * Loading splash for Pve games: it destroys itself when the created game is another type, and once
 * every loading step is done it hides the loading screen and destroys itself without setting
 * HasLoaded.
 */
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    public class PveSplashController : LoadingSplashController
    {
        [SerializeField]
        private CanvasGroup CanvasGroup;

        protected override void OnGameCreated()
        {
            if (ClientContext.Default().ClientGame.GameType != GameType.Pve)
            {
                Destroy(gameObject);
                return;
            }
            CanvasGroup.alpha = 1f;
        }

        protected override void OnLoaded()
        {
            LoadingHelper.Instance.HideNewLoadingScreen();
            Destroy(gameObject);
        }
    }
}
