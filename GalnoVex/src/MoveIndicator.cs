/*
 * Drives the local player's turn timer bar and its title. Awake registers the singleton and
 * subscribes to turn and chain bonus events on the shared ClientContext, and OnDestroy
 * unsubscribes from them. Turn updates for other players are ignored; otherwise the trigger sets
 * the window length, fill, text and alignment. Each FixedUpdate then advances the fill by elapsed
 * time over window length, shrinks the bar horizontally, switches between active and wait sprites
 * and rebuilds the title with a solo or PvP suffix.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class MoveIndicator : MonoBehaviour
	{
		#region Singleton
		public static MoveIndicator Instance;
		#endregion
		
		#region Inspector
		[SerializeField] private Image filledTimerImage;
		[SerializeField] private ParticleSystem FillBarParticles;
		[SerializeField] private Text Title;
		[SerializeField] private Sprite ActiveSprite;
		[SerializeField] private Sprite WaitSprite;
		#endregion
		
		#region Turn Window
		private MeldaRa.PlayerTurnState PlayerTurnState;
		private MeldaRa.ChainBonusStage ChainBonusStage;
		/// <summary>
		/// Fraction of the window elapsed; it keeps growing past 1 if no new update arrives, while
		/// the bar scale stays clamped at 0.
		/// </summary>
		private double WindowFilled;
		/// <summary>
		/// Window duration taken from TurnStateEnd minus TurnStateStart and treated as seconds by
		/// UpdateBar; 0 means no timed window, which shows the wait sprite.
		/// </summary>
		private double WindowLength;
		private TextAnchor WindowAlign = TextAnchor.MiddleCenter;
		private string WindowText;
		#endregion
		
		/// <summary>
		/// Set by the first reconnect-time turn update, so later updates while DidReconnect stays
		/// true don't restart the window.
		/// </summary>
		private bool hasHandledReconnection;
		
		private void Awake()
		{
			Instance = this;
			ClientContext.Default().TurnStateHandler.OnTurnUpdate += TurnUpdate;
			
			MeldaRa.ClientModels.ServerGameEvents sge = ClientContext.Default().ServerGameEvents;
			sge.OnChainBonusUpdate += OnChainBonusUpdate;
		}
		
		private void OnDestroy()
		{
			ClientContext.Default().TurnStateHandler.OnTurnUpdate -= TurnUpdate;
			ClientContext.Default().ServerGameEvents.OnChainBonusUpdate -= OnChainBonusUpdate;
		}
		
		private void FixedUpdate()
		{
			UpdateBar();
		}
		
		public MeldaRa.PlayerTurnState GetPlayerTurnState()
		{
			return PlayerTurnState;
		}
		
		private void OnChainBonusUpdate(MeldaRa.ChainBonusUpdate chainBonusUpdate)
		{
			ChainBonusStage = chainBonusUpdate.ChainBonusStage;
		}
		
		private void TurnUpdate(MeldaRa.TurnUpdate update)
		{
			// Checks the handler's current update rather than the argument; only the main player's
			// turns change the bar.
			if (ClientContext.Default().TurnStateHandler.CurrentTurnUpdate.PlayerId != ClientContext.Default().ClientGame.GetMainPlayer().Id)
			{
				return;
			}
			
			PlayerTurnState = update.PlayerTurnState;
			
			// Duration is set before attributes, and the reconnect handling runs last so its
			// window overrides both.
			UpdateWindowDuration(update);
			UpdateWindowAttributes(update);
			
			if (ClientContext.Default().GameManager.DidReconnect)
			{
				HandleReconnect(update);
			}
		}
		
		private void HandleReconnect(MeldaRa.TurnUpdate update)
		{
			if (!hasHandledReconnection)
			{
				hasHandledReconnection = true;
				if (PlayerTurnState == MeldaRa.PlayerTurnState.WaitMove ||
					PlayerTurnState == MeldaRa.PlayerTurnState.SwapWindow)
				{
					WindowText = "MAKE A MOVE";
					WindowAlign = TextAnchor.MiddleCenter;
					// Restarts the full window from zero, e.g. start 100 and end 110 give a 10
					// second bar.
					WindowLength = update.TurnStateEnd - update.TurnStateStart;
					WindowFilled = 0;
				}
			}
		}
		
		private void UpdateWindowAttributes(MeldaRa.TurnUpdate update)
		{
			switch (update.TurnStateTrigger)
			{
			case MeldaRa.TurnStateTrigger.TurnOver:
			case MeldaRa.TurnStateTrigger.BoardUpdating:
			case MeldaRa.TurnStateTrigger.ReadyClickTimedout:
			case MeldaRa.TurnStateTrigger.MoveClickTimedout:
			case MeldaRa.TurnStateTrigger.ChainBonusActivated:
			case MeldaRa.TurnStateTrigger.ChainBonusResultNotice:
			case MeldaRa.TurnStateTrigger.WaitingForMatchResults:
				WindowText = "WAIT";
				WindowAlign = TextAnchor.MiddleCenter;
				break;
				
			case MeldaRa.TurnStateTrigger.ReadyClick:
			case MeldaRa.TurnStateTrigger.ReadyClickSuccess:
			case MeldaRa.TurnStateTrigger.NewMove:
			case MeldaRa.TurnStateTrigger.NewSwap:
				WindowText = "MAKE A MOVE";
				WindowAlign = TextAnchor.MiddleCenter;
				break;
			}
		}
		
		private void UpdateWindowDuration(MeldaRa.TurnUpdate update)
		{
			// Only ReadyClick, ReadyClickSuccess, NewMove and NewSwap open a timed window; the
			// other listed triggers zero it, and ChainBonusResultNotice or any unlisted trigger
			// keeps the current one.
			switch (update.TurnStateTrigger)
			{
			case MeldaRa.TurnStateTrigger.TurnOver:
				WindowLength = 0;
				WindowFilled = 0;
				break;
				
			case MeldaRa.TurnStateTrigger.ReadyClickTimedout:
				WindowLength = 0;
				WindowFilled = 0;
				break;
				
			case MeldaRa.TurnStateTrigger.ReadyClick:
			case MeldaRa.TurnStateTrigger.ReadyClickSuccess:
			case MeldaRa.TurnStateTrigger.NewMove:
			case MeldaRa.TurnStateTrigger.NewSwap:
				WindowLength = update.TurnStateEnd - update.TurnStateStart;
				WindowFilled = 0;
				break;
				
			case MeldaRa.TurnStateTrigger.WaitingForMatchResults:
				WindowLength = 0;
				WindowFilled = 0;
				break;
				
			case MeldaRa.TurnStateTrigger.BoardUpdating:
				WindowLength = 0;
				WindowFilled = 0;
				break;
				
			case MeldaRa.TurnStateTrigger.ChainBonusActivated:
				WindowLength = 0;
				WindowFilled = 0;
				break;
			}
		}
		
		private void UpdateBar()
		{
			// Particles show only while a window is being filled.
			FillBarParticles.gameObject.SetActive(WindowFilled > 0);
			
			if (WindowLength > 0)
			{
				// Scale uses the fill before it is advanced; e.g. a 10 s window with 0.02 s steps
				// adds 0.002 per step and empties after 500 steps.
				filledTimerImage.transform.localScale = new Vector2(
					Mathf.Clamp01(1f - (float)WindowFilled),
					filledTimerImage.transform.localScale.y);
				WindowFilled += UnityEngine.Time.fixedDeltaTime / WindowLength;
				filledTimerImage.sprite = ActiveSprite;
			}
			else
			{
				filledTimerImage.sprite = WaitSprite;
				WindowFilled = 0;
				filledTimerImage.transform.localScale = new Vector2(
					Mathf.Clamp01(1f - (float)WindowFilled),
					filledTimerImage.transform.localScale.y);
			}
			
			Title.alignment = WindowAlign;
			string ChainBonusText = string.Empty;
			// Without a client game the title gets no suffix.
			if (ClientContext.Default().ClientGame != null)
			{
				if (ClientContext.Default().ClientGame.GameType == MeldaRa.GameType.Solo)
				{
					ChainBonusText = ChainBonusStage != MeldaRa.ChainBonusStage.None ? "TURBO MODE" : string.Empty;
				}
				else
				{
					if (ClientContext.Default().TurnStateHandler.PvpTurnPhase == MeldaRa.PvpTurnPhase.FightBegan)
					{
						ChainBonusText = "VAULT BEING ATTACKED";
					}
					else
					{
						ChainBonusText = string.Empty;
					}
				}
			}
			// The title is the window text, a space and the suffix, so an empty suffix leaves a
			// trailing space.
			Title.text = string.Format("{0} {1}", WindowText, ChainBonusText);
		}
	}
}
