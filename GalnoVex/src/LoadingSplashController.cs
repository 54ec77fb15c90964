/*
 * Base for loading splashes that wait for a set of loading steps before reporting that loading is
 * done. ShowLoading fills a list with every LoadingState value. The board-created and join events
 * each remove one value, and when the list is empty OnLoaded runs, which by default sets HasLoaded
 * for subclasses to read. OnGameCreated and OnJoinGame are virtual hooks for subclasses to
 * override.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    public abstract class LoadingSplashController : MonoBehaviour
    {
        protected bool HasLoaded;
        private List<LoadingState> LoadingStates = new List<LoadingState>();

        protected virtual void Start()
        {
            ClientContext.Default().ServerGameEvents.onJoin += OnJoinGame;
            ClientContext.Default().ServerGameEvents.onGameCreated += OnGameCreated;

            BoardDisplayController.Instance.onBoardCreated += OnBoardCreated;

            ShowLoading();
        }

        private void OnDisable()
        {
            ClientContext.Default().ServerGameEvents.onJoin -= OnJoinGame;
            ClientContext.Default().ServerGameEvents.onGameCreated -= OnGameCreated;

            BoardDisplayController.Instance.onBoardCreated -= OnBoardCreated;
        }

        protected virtual void ShowLoading()
        {
            gameObject.SetActive(true);

            LoadingStates.Clear();
            foreach (LoadingState loadingState in Enum.GetValues(typeof(LoadingState)))
            {
                LoadingStates.Add(loadingState);
            }
        }

        private void Loaded(LoadingState loadingState)
        {
            // Remove does nothing for a value that is already gone, so an event repeated after the
            // list is empty still passes the count check and calls OnLoaded again.
            LoadingStates.Remove(loadingState);
            if (LoadingStates.Count == 0)
            {
                OnLoaded();
            }
        }

        protected virtual void OnLoaded()
        {
            HasLoaded = true;
        }

        private void OnBoardCreated()
        {
            Loaded(LoadingState.CreatingBoards);
        }

        protected virtual void OnJoinGame(double gameStartTime, MeldaRa.GameState gameState)
        {
            Loaded(LoadingState.JoiningGame);
        }

        protected virtual void OnGameCreated()
        {
        }
    }
}
