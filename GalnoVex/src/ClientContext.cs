/*
 * Holds one client session: its Client component and the managers that talk through it, stored by
 * id in a static registry. Create attaches a Client to a new GameObject and registers the context,
 * and Default returns or lazily creates the "default" one. InitializeGlobal builds the session
 * managers, passing this context to each. InitializeGame builds the per-game objects and then
 * fires OnGameInitialized once. Error and exception log messages are forwarded as throttled error
 * events through the default context's Client.
 */
using UnityEngine;
using MeldaRa;
using System.Collections.Generic;
using MeldaRa.Ecs;
using MeldaRa.ClientModels;

namespace GalnoVex
{
	public class ClientContext
	{
		/// <summary>
		/// Minimum seconds between forwarded error reports.
		/// </summary>
		private const float MinimumErrorLogInterval = 1f;

		private float TimeOfLastErrorLog;

		public delegate void OnGameInitializedEvent();
		/// <summary>
		/// Starts as a no-op so it can be invoked without a null check, and is reset after firing
		/// so each subscriber runs once.
		/// </summary>
		public OnGameInitializedEvent OnGameInitialized = () => {};

		private static Dictionary<string, ClientContext> Contexts = new Dictionary<string, ClientContext>();
		private static string DefaultId = "default";

		/// <summary>
		/// Does not set Id or Client or register the context; Create does that.
		/// </summary>
		public ClientContext()
		{
			GameTimer = new GameTimer(GameTimer.Mode.GameActive);
			ConnectionScope = new ConnectionScope();
		}

		public string Id { get; private set; }
		public Client Client { get; private set; }
		public ClientGame ClientGame { get; private set; }
		
		public GameUpdateHandler GameUpdateHandler { get; private set; }
		public GameManager GameManager { get; private set; }
		public ServerGameEvents ServerGameEvents { get; private set; }	
		public GameTimer GameTimer { get; private set; }	
		public ServerGameApi ServerGameApi { get; private set; }	
		public QuestManager QuestManager { get; private set; }
		public PlayerDataManager PlayerDataManager { get; private set; }
		public PlayerMessageManager PlayerMessageManager { get; private set; }
		public GuildManager GuildManager { get; private set; }
		public TradeManager TradeManager { get; private set; }
		public CheatManager CheatManager { get; private set; }
		public CardManager CardManager { get; private set; }
		public LobbyManager LobbyManager { get; private set; }
		public UpdateManager UpdateManager { get; private set; }
		public TurnStateHandler TurnStateHandler { get; private set; }
		public EntityManager EntityManager { get; private set; }
		public GameInstalls GameInstalls { get; private set; }
		public ConnectionScope ConnectionScope { get; private set; }
		public GameScope GameScope { get; private set; }


		/// <summary>
		/// Removes the log handler that InitializeGlobal adds.
		/// </summary>
		~ClientContext()
		{
			Application.logMessageReceived -= LogMessageReceived;
		}

		public static bool HasDefault()
		{
			return Contexts.ContainsKey(DefaultId);
		}

		public static ClientContext Default()
		{
			if (Contexts.ContainsKey(DefaultId))
			{
				return Contexts[DefaultId];
			}

			return Create(DefaultId);
		}

		/// <summary>
		/// A null or empty id gets a new Guid, and a context with an existing id replaces the
		/// registered one. The GameObject name uses the raw id argument, so Create() yields
		/// "Client-".
		/// </summary>
		public static ClientContext Create(string id = null)
		{
			ClientContext clientContext = new ClientContext();

			if (string.IsNullOrEmpty(id))
			{
				clientContext.Id = System.Guid.NewGuid().ToString();
			}
			else
			{
				clientContext.Id = id;
			}

			GameObject go = new GameObject("Client-" + id);
			clientContext.Client = go.AddComponent<Client>();

			Contexts[clientContext.Id] = clientContext;
			return clientContext;
		}

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for an unknown id.
		/// </summary>
		public static ClientContext Get(string id)
		{
			return Contexts[id];
		}

		public void SetClientGame(ClientGame clientGame) {
			ClientGame = clientGame;
		}

		public void SetGameInstalls(GameInstalls gameInstalls)
		{
			GameInstalls = gameInstalls;
		}

		/// <summary>
		/// Replaces the objects of any previous game, then runs and clears the pending
		/// OnGameInitialized subscribers.
		/// </summary>
		public void InitializeGame()
		{
			GameScope = new GameScope();
			ServerGameEvents = new ServerGameEvents();
			GameUpdateHandler = new GameUpdateHandler(this);
			GameManager = new GameManager(this);
			ServerGameApi = new ServerGameApi(this);
			TurnStateHandler = new TurnStateHandler(this);

			OnGameInitialized();
			OnGameInitialized = ()=>{ };
		}

		public void InitializeGlobal()
		{
			// The dev panel's IAP choice, set on the scope before the login, carries over.
			ConnectionScope = new ConnectionScope { ForceIapInvalidation = ConnectionScope.ForceIapInvalidation };
			// CardManager and EntityManager send requests from their constructors, so Client must
			// already be set by Create.
			UpdateManager = new UpdateManager(this);
			QuestManager = new QuestManager(this);
			PlayerMessageManager = new PlayerMessageManager(this);
			PlayerDataManager = new PlayerDataManager(this);
			GuildManager = new GuildManager(this);
			TradeManager = new TradeManager(this);
			CheatManager = new CheatManager(this);
			CardManager = new CardManager(this);
			LobbyManager = new LobbyManager(this);
			EntityManager = new EntityManager(this);
			Application.logMessageReceived += LogMessageReceived;
		}

		private void LogMessageReceived(string message, string stackTrace, LogType type)
		{		
			if (type == LogType.Exception || type == LogType.Error)
			{
				// With a 1-second interval, an error at 10.0 is sent, one at 10.5 is dropped and
				// one at 11.2 is sent. Because the stored time starts at 0, errors in the first
				// second are dropped.
				if (Time.time > TimeOfLastErrorLog + MinimumErrorLogInterval)
				{
					TimeOfLastErrorLog = Time.time;
					// Reports go through the default context, creating it if absent, whichever
					// context received the log.
					ClientContext.Default().Client.LogErrorEvent(message, stackTrace);
				}
			}
		}
	}
}
