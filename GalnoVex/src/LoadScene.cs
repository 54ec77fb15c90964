/*
 * Loads the scene chosen in Scene through the scene loader, with the configured mode and an
 * optional callback. The load is skipped when that scene is already loaded, unless
 * LoadIfAlreadyLoaded is set.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GalnoVex
{
	public class LoadScene : MonoBehaviour
	{
		public SceneName Scene;

		[SerializeField] private LoadSceneMode LoadSceneMode;
		[SerializeField] private bool LoadIfAlreadyLoaded;

		private Action<SceneName> OnSceneLoadCallback;

		public void LoadSelectedScene()
		{
			// The lookup uses the enum's name. A scene that isn't loaded comes back invalid with
			// isLoaded false, so the load goes ahead.
			Scene scene = SceneManager.GetSceneByName(Scene.ToString());
			if (!LoadIfAlreadyLoaded && scene.isLoaded)
				return;
			SceneLoader.Instance.LoadScene(Scene, LoadSceneMode, OnSceneLoadCallback);
		}

		public void SetOnSceneLoadedCallback(Action<SceneName> callback)
		{
			this.OnSceneLoadCallback = callback;
		}
	}
}
