/*
 * Turns each server batch of tile updates into board activities for the board the batch names.
 * Awake subscribes UpdateTiles to the tile update event and OnDisable removes it. Each batch goes
 * from UpdateTiles to ApplyTileUpdates, which asks BreakListUpByActions for runs of equal actions
 * and queues one activity per run on that board's activity queue. Initialize must supply the chain
 * and display controllers before the first batch arrives, since ApplyTileUpdates uses both.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GalnoVex
{
	public class TileUpdateController : MonoBehaviour
	{
		#region Member Variables
		private TileChainController tileChainController;
		private BoardDisplayController boardDisplayController;
		#endregion
		
		#region Singleton
		public static TileUpdateController Instance;
		#endregion
		
		/// <summary>
		/// Both references are stored as given and used without null checks, so this must run
		/// before any tile update is handled.
		/// </summary>
		public void Initialize(TileChainController tileChainController, BoardDisplayController boardDisplayController)
		{
			this.tileChainController = tileChainController;
			this.boardDisplayController = boardDisplayController;	
		}
		
		/// <summary>
		/// Splits a server batch into runs of the same action and queues one activity per run,
		/// keeping the server's order.
		/// </summary>
		private void ApplyTileUpdates(MeldaRa.TileUpdates tileUpdates)
		{
			TileChainContainer tileChainContainer = null;
			if (ClientContext.Default().ClientGame.EntityIsPlayer(tileUpdates.GameEntityId))
			{
				// Only player entities feed the chain controller. For others the container stays
				// null and is passed as null to destroy activities.
				tileChainContainer = tileChainController.TilesUpdated(tileUpdates);
			}
			
			List<List<MeldaRa.TileUpdate>> segmentedListsByAction = BreakListUpByActions(tileUpdates.Updates);
			
			// The board is chosen by the batch's BoardId. SwapController blocks swaps on a board
			// while this same queue holds any activity, so queued work here also holds off player
			// input.
			BoardDisplay boardDisplay = boardDisplayController.GetBoardDisplayById(tileUpdates.BoardId);
			BoardActivityQueue boardActivityQueue = boardDisplay.TheBoardActivityQueue;
			
			foreach (List<MeldaRa.TileUpdate> updateList in segmentedListsByAction)
			{
				// Every item in a run shares one action, so the first item stands for the whole
				// run. An action with no case below, such as None, queues nothing and its updates
				// are dropped.
				switch (updateList[0].action)
				{
					case MeldaRa.TileUpdate.Action.Move:
					{
						MoveTilesBoardActivity moveTilesActivity = new MoveTilesBoardActivity(updateList, boardDisplay);
						boardActivityQueue.AddActivity(moveTilesActivity);
						
						break;
					}
					case MeldaRa.TileUpdate.Action.Add:
					{
						CreateTilesBoardActivity createTilesActivity = new CreateTilesBoardActivity(updateList, boardDisplay);
						boardActivityQueue.AddActivity(createTilesActivity);
						break;
					}
					case MeldaRa.TileUpdate.Action.Remove:
					{
						// Destroy activities are the only kind that receive the entity id and the
						// chain container.
						DestroyTilesBoardActivity destroyTilesActivity = new DestroyTilesBoardActivity(tileUpdates.GameEntityId, updateList, boardDisplay, tileChainContainer);
						
						boardActivityQueue.AddActivity(destroyTilesActivity);
						break;
					}
					case MeldaRa.TileUpdate.Action.ChangeBmType:
					{
						ChangeTileBmTypeActivity changeTileBmTypeActivity = new ChangeTileBmTypeActivity(updateList, boardDisplay);
						boardActivityQueue.AddActivity(changeTileBmTypeActivity);
						break;
					}
					case MeldaRa.TileUpdate.Action.SetAsBasicTile:
					{
						ChangeTileTypeActivity changeTileTypeActivity = new ChangeTileTypeActivity(updateList, boardDisplay);
						boardActivityQueue.AddActivity(changeTileTypeActivity);
						
						break;
					}
					
					case MeldaRa.TileUpdate.Action.SetBlind:
					{
						UpdateBlindedActivity updateBlindedActivity = new UpdateBlindedActivity(updateList, boardDisplay);
						boardActivityQueue.AddActivity(updateBlindedActivity);
						break;
					}
					case MeldaRa.TileUpdate.Action.SetAsSpecialTile:
					{
						SetAsSpecialTileActivity setAsSpecialTileActivity = new SetAsSpecialTileActivity(updateList, boardDisplay);
						boardActivityQueue.AddActivity(setAsSpecialTileActivity);
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Groups consecutive updates only: Move, Move, Create, Move gives three lists. An empty
		/// input gives no lists, so updateList[0] is never read on an empty run.
		/// </summary>
		private List<List<MeldaRa.TileUpdate>> BreakListUpByActions(List<MeldaRa.TileUpdate> masterList)
		{
			List<List<MeldaRa.TileUpdate>> breakdownList = new List<List<MeldaRa.TileUpdate>>();
			// Seeding with None makes the first item open the first run whenever its action is
			// anything other than None.
			MeldaRa.TileUpdate.Action lastAction = MeldaRa.TileUpdate.Action.None;
			
			foreach (var item in masterList)
			{
				if (item.action != lastAction)
				{
					breakdownList.Add(new List<MeldaRa.TileUpdate>());
					lastAction = item.action;
				}
				
				// The item always joins the newest run, which is the one just opened or the one
				// its equal predecessor is in.
				breakdownList[breakdownList.Count - 1].Add(item);
			}
			
			return breakdownList;
		}
		
		#region Event Handlers
		private void Awake()
		{
			Instance = this;
			
			MeldaRa.ClientModels.ServerGameEvents sge = ClientContext.Default().ServerGameEvents;
			sge.onTileUpdates += UpdateTiles;
		}
		
		private void OnDisable()
		{
			MeldaRa.ClientModels.ServerGameEvents sge = ClientContext.Default().ServerGameEvents;
			sge.onTileUpdates -= UpdateTiles;
		}
			
		private void UpdateTiles(MeldaRa.TileUpdates updates)
		{	
			ApplyTileUpdates(updates);
		}
		#endregion
	}
}
