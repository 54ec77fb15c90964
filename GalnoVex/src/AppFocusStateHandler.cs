/*
 * Reconnects the client when the app regains focus after the first game load. Before that load,
 * focus changes are ignored.
 */
using UnityEngine;

namespace GalnoVex
{
	public class AppFocusStateHandler : MonoBehaviour
	{
		bool GameLoaded = false; // GameLoaded, dont need to handle focus before game is loaded.
		public AppFocusStateHandler ()
		{
		}

		void Awake()
		{
			DontDestroyOnLoad (gameObject);
			GameLoader.Instance.OnGameLoaded += OnGameLoaded;
		}

		public void OnGameLoaded()
		{
			GameLoaded = true;
		}

		void OnApplicationFocus(bool hasFocus)
		{
			if (hasFocus && GameLoaded) {
				// GameLoader has already counted one connection, so Connect takes its reload path:
				// it disconnects, then reconnects with the non-Facebook login.
				if (!ClientContext.Default ().Client.HasConnection ()) {
					GameLoader.Instance.Connect (false);
				}
			}
		}
	}
}
