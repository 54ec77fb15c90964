/*
 * Drives startup as a chain of callbacks. Cluster info loads first and then shows the start
 * screen. A click there connects to the server and logs in. Static data is downloaded once, client
 * context is initialised, and the arrival of player data raises OnGameLoaded. A later Connect call
 * raises OnGameReload and closes the connection, and the same chain runs again from the reconnect.
 */
using UnityEngine;
using System.Collections.Generic;
using MeldaRa;

namespace GalnoVex
{
	public class GameLoader : MonoBehaviour
	{
		public static GameLoader Instance;

		public float MessageDelay;

		public delegate void OnGameLoadedEvent();

		public delegate void OnGameReloadEvent();

		/// <summary>
		/// Initialised with empty delegates so that Invoke never meets a null delegate when nothing
		/// has subscribed.
		/// </summary>
		public OnGameLoadedEvent OnGameLoaded = delegate {};

		public OnGameReloadEvent OnGameReload = delegate {};

		[SerializeField]
		StartScreenView StartScreenView;

		[SerializeField]
		GameObject FocusHandler;

		bool AssetBundlesLoaded;

		bool LoginWithFacebook;

		/// <summary>
		/// Counts Connect calls. At 0 the call loads installs and connects directly; any later call
		/// reloads by disconnecting first.
		/// </summary>
		int ConnectCount;

		GameInstalls GameInstalls;

		void Awake()
		{
			AnalyticsClient.Init ();

			Instance = this;
			DontDestroyOnLoad(gameObject);

			UnityEngine.SceneManagement.SceneManager.sceneUnloaded += OnSceneUnloaded;
			AnalyticsClient.GameLoading ("GameLoadStart");
		}

		void OnDestroy()
		{
			UnityEngine.SceneManagement.SceneManager.sceneUnloaded -= OnSceneUnloaded;
			Instance = null;
		}

		public void LoadClusterInfo()
		{
			AnalyticsClient.GameLoading ("LoadClusterInfo");
			ClusterInfoService.Instance.OnClusterInfoLoaded = OnClusterInfoLoaded;
			ClusterInfoService.Instance.OnClusterInfoLoadError = OnClusterInfoLoadError;
			ClusterInfoService.Instance.LoadClusterInfo ();
		}



		void OnClusterInfoLoaded()
		{
			AnalyticsClient.GameLoading ("ClusterInfoLoaded");
			Debug.Log ("CurrentEnv " + PlayerSettings.GetAppEnv());
			StartScreenView.OnStart += OnStartScreenClicked;
			StartScreenView.Show ();
		}

		void OnStartScreenClicked()
		{
			AnalyticsClient.GameLoading ("StartSceneClicked");
			StartScreenView.OnStart -= OnStartScreenClicked;
			StartScreenView.Hide ();

			Connect ();
		}



		public void Connect(bool loginWithFacebook = false)
		{
			LoginWithFacebook = loginWithFacebook;

			AnalyticsClient.GameLoading (string.Format ("Connect-{0}-{1}", ConnectCount, LoginWithFacebook));
			// On a reconnect, subscribers are told through OnGameReload, and connecting resumes in
			// OnConnectionClosed once the old connection has closed.
			if (ConnectCount >= 1) {
				
				OnGameReload.Invoke ();
				ClientContext.Default ().Client.OnConnectionClosed += OnConnectionClosed;
				ClientContext.Default ().Client.Disconnect ();

			} else {

				// Installs are loaded only on the first connect. Reconnects reuse this stored
				// value in OnConnected.
				GameInstalls = GameInstalls.Load ();

				ClientContext.Default ().Client.OnConnected = OnConnected;
				ClientContext.Default ().Client.Connect ();
			}

			// Incremented after the branch, so the first call sees 0 and OnPlayerData later sees
			// 1.
			ConnectCount += 1;
		}

		void OnConnectionClosed ()
		{
			AnalyticsClient.GameLoading ("ConnectionClosed");
			// Unsubscribe before reconnecting so that a later close does not start yet another
			// connect.
			ClientContext.Default ().Client.OnConnectionClosed -= OnConnectionClosed;
			ClientContext.Default ().Client.OnConnected = OnConnected;
			ClientContext.Default ().Client.Connect ();
		}

		void OnConnected()
		{
			AnalyticsClient.GameLoading (string.Format ("Connected-{0}-{1}", ConnectCount, LoginWithFacebook));
			ClientContext.Default ().SetGameInstalls (GameInstalls);
			AccountsController.Instance.OnLoggedIn = OnLoggedIn;

			if (LoginWithFacebook) {
				AccountsController.Instance.LoginWithFacebook ();
			} else {
				AccountsController.Instance.Login ();
			}
		}

		void OnLoggedIn()
		{
            AnalyticsClient.GameLoading("LoggedIn");

			// Static data is downloaded only once. After a reconnect, AssetBundlesLoaded is true
			// and initialisation runs directly.
			if (AssetBundlesLoaded) {
				InitializeClientContext ();
			} else {
				Catalogs.Instance.OnStaticDataLoaded = OnStaticDataLoaded;
				StaticDataRetriever.Instance.DownloadStaticData ();
			}
		}

		void OnStaticDataLoaded()
		{
			AnalyticsClient.GameLoading ("StaticDataLoaded");
			AssetBundlesLoaded = true;
			LargeGameObjectBundle largeObjectBundle = InstantiateLargeObjectsForStartScene ();
			RemoveLargeGORef (largeObjectBundle);
			InitializeClientContext ();
			CardImageMaskHandler.Setup ();
			StaticDataRetriever.Instance.AssetLoadScreenView.Hide ();

		}

		void RemoveLargeGORef(LargeGameObjectBundle bundle)
		{
			if (!Application.isEditor) {
				bundle = null;
			}
		}

		void InitializeClientContext()
		{
			AnalyticsClient.GameLoading ("InitClientContext");
			PlayerItems.Instance.SetCurrentOwnerId (GalnoVex.GameInstalls.Current.Id);
			PlayerItems.Instance.OnDebug = OnPlayerItemDebug;
			ClientContext.Default ().InitializeGlobal ();
			ClientContext.Default ().InitializeGame ();
			ClientContext.Default ().PlayerDataManager.OnPlayerData += OnPlayerData;

			new ServerWrapper (ClientContext.Default ());
            LocalNotificationController.Instance.Init();
		}

		void OnPlayerData(PlayerData playerData)
		{
			AnalyticsClient.GameLoading ("PlayerDataLoaded");
			ClientContext.Default ().PlayerDataManager.OnPlayerData -= OnPlayerData;

			// ConnectCount is 1 only after the first connection, so the focus handler is created
			// once. Its Awake subscribes to OnGameLoaded before the Invoke below, so it sees this
			// first load.
			if (ConnectCount == 1) {
				
				FocusHandler = new GameObject ();
				FocusHandler.name = "FocusHandler";
				FocusHandler.AddComponent<AppFocusStateHandler> ();
			}

			OnGameLoaded.Invoke ();
		}

		void OnClusterInfoLoadError()
		{
			GameLoadErrorHandler.Instance.HandleError (GameLoadErrorType.Connect, "Unable not connect to server.", true);
		}

		void OnPlayerItemDebug(string msg)
		{
		}

		void OnSceneUnloaded(UnityEngine.SceneManagement.Scene scene)
		{
			// Leaving either battle scene rebuilds the per-game client state.
			if (scene.name == SceneName.Battle.ToString () || scene.name == SceneName.BattlePvp.ToString()) {
				Debug.Log ("Battle Scene unloaded, reinitialize client context for game");
				ClientContext.Default ().InitializeGame ();
			}
		}

		LargeGameObjectBundle InstantiateLargeObjectsForStartScene()
		{
			LargeGameObjectBundle bundle = Catalogs.GetLargeGameObjectBundle ();
			// Only the objects listed for the Start scene are instantiated.
			List<GameObject> list = bundle.GetObjectsByScene (SceneName.Start);
			for (int i=0;i<list.Count;i++) {
				GameObject.Instantiate (list [i]);
			}
			return bundle;
		}
	}
}
