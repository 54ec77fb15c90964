/*
 * Loading splash for Pvp games that shows both team names with an intro animation and stays up for
 * at least MinimumShowTime. Creating a Pvp game hides the general loading screen, fills both
 * sides, starts the timer and plays the intro, while a Pve game destroys the splash on game
 * creation or join. Once the timer runs, FixedUpdate adds physics time to it. When the base class
 * reports HasLoaded after the minimum time, FixedUpdate starts a coroutine that fades the canvas
 * group and then destroys the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GalnoVex;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;
using MeldaRa.ClientModels;

namespace GalnoVex
{
    public class PvpSplashController : LoadingSplashController
    {
        [SerializeField]
        private float MinimumShowTime;

        //Left ("Ally's") UI
        [SerializeField]
        private GameObject AllyPlayer;
        [SerializeField]
        private Text AllyGuildName;
        [SerializeField]
        private Text AllyGuildRank;

        //Right ("Enemy's") UI
        [SerializeField]
        private GameObject EnemyPlayer;
        [SerializeField]
        private Text EnemyGuildName;
        [SerializeField]
        private Text EnemyGuildRank;

        [SerializeField]
        private GameObject LoadingGo;

        [SerializeField]
        private Animator Animator;

        [SerializeField]
        private CanvasGroup CanvasGroup;

        private float ElapsedTime;

        private bool UpdateTime;
        /// <summary>
        /// Set when the fade starts, so FixedUpdate starts only one fade coroutine.
        /// </summary>
        private bool IsDestroying;

        protected override void OnGameCreated()
        {
            if (ClientContext.Default().ClientGame.GameType == GameType.Pve)
            {
                Destroy(gameObject);
                return;
            }

            CanvasGroup.alpha = 1f;

            LoadingHelper.Instance.HideNewLoadingScreen();

            SetupTeam(ClientContext.Default().ClientGame.GetPlayerTeam(), true);
            SetupTeam(ClientContext.Default().ClientGame.GetOpponentTeam(), false);

            ElapsedTime = 0f;
            UpdateTime = true;

            LoadingGo.SetActive(false);

            Animator.Play("PvpSplashIntro");
        }



        protected override void OnJoinGame(double gameStartTime, GameState gameState)
        {
            // The base call runs first, so the join step counts toward loading before a Pve game
            // destroys the splash.
            base.OnJoinGame(gameStartTime, gameState);

            if (ClientContext.Default().ClientGame.GameType == GameType.Pve)
            {
                Destroy(gameObject);
                return;
            }
        }

        void SetupTeam(ClientTeam team, bool isAllyTeam)
        {
            if (isAllyTeam)
            {
                AllyGuildName.text = string.Format("{0}", team.Name.ToUpper());
                // For both sides, the rank text is hidden and the parent object of the name is
                // shown.
                AllyGuildRank.gameObject.SetActive(false);

                AllyGuildName.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                EnemyGuildName.text = string.Format("{0}", team.Name.ToUpper());
                EnemyGuildRank.gameObject.SetActive(false);

                EnemyGuildName.transform.parent.gameObject.SetActive(true);
            }
        }

        void FixedUpdate()
        {
            if (UpdateTime)
            {
                if (!IsDestroying)
                {
                    ElapsedTime += Time.fixedDeltaTime;

                    if (HasLoaded && ElapsedTime > MinimumShowTime)
                    {
                        IsDestroying = true;
                        StartCoroutine(HideSplashCo());
                    }
                }
            }
        }

        IEnumerator HideSplashCo()
        {
            while (CanvasGroup.alpha > 0f)
            {
                // Alpha drops by 2 × fixedDeltaTime on each physics step; with a 0.02 s step that
                // is 0.04, so full opacity is gone after 25 steps, about half a second.
                CanvasGroup.alpha -= Time.fixedDeltaTime * 2f;
                yield return new WaitForFixedUpdate();
            }

            Destroy(gameObject);
        }
    }
}
