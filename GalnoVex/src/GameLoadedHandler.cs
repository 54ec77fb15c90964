/*
 * Picks the first screen once the game has loaded. With a saved current game id, it makes sure the
 * chat scene is loaded additively and opens that game directly. Otherwise it shows the prologue if
 * it was never viewed, then fades to black and loads the home scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using MeldaRa;
using Action = System.Action;

namespace GalnoVex
{
    public class GameLoadedHandler : MonoBehaviour
	{
		[SerializeField]
		GameObject StartScreenPrefab;

		[SerializeField]
		PrologueController PrologueController;

		void Awake()
		{
			GameLoader.Instance.OnGameLoaded += OnGameLoaded;
		}

		void OnGameLoaded()
		{
            if (GameInstalls.Current.CurrentGameId > 0)
			{
				// Check first so a second copy of the chat scene is not loaded.
				if (FindObjectOfType<ChatController>() == null)
				{
					SceneLoader.Instance.LoadScene(SceneName.Chat, LoadSceneMode.Additive);
				}

				GameController.LoadGameById(GameInstalls.Current.CurrentGameId);
				return;
			}


			Action showHome = () =>
			{
				if (FindObjectOfType<ChatController>() == null)
				{
					SceneLoader.Instance.LoadScene(SceneName.Chat, LoadSceneMode.Additive);
				}

				LoadingHelper.Instance.FadeBlack(1, () =>
				{
					SceneLoader.Instance.LoadScene(SceneName.Home);
				});
			};

			if (!UserPrefs.GetBool(UserPrefKey.PrologueViewed))
			{
				PrologueController.Show(showHome);
			}
			else
			{
				showHome();
			}
		}
	}
}
