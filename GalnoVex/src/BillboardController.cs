/*
 * Plays billboard animations one at a time. Server events for the main player's executive cards,
 * monster abilities on the main player's board, and calls to OnCardActivated each become a queued
 * action on the north or south display. IsPlayingAnimationEffect is set when an action starts and
 * cleared by a display's OnEffectEnded; the running coroutine polls it each frame before starting
 * the next action. Awake publishes the static Instance and subscribes to both displays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;

namespace GalnoVex
{
	public class BillboardController : MonoBehaviour
	{
		public static BillboardController Instance;

		[SerializeField]
		private BillboardDisplay NorthBillboardDisplay;

		[SerializeField]
		private BillboardDisplay SouthBillboardDisplay;

		private bool IsPlayingAnimationEffect;

		private Queue<Action> Queue = new Queue<Action>();

		/// <summary>
		/// Only the main player's activations are queued, and SuperDice tiles are skipped. The
		/// display is picked now and captured by the delegate.
		/// </summary>
		public void OnCardActivated(int gameEntityId, Ability ability)
		{
			if (ClientContext.Default().ClientGame.IsMainPlayer(gameEntityId))
			{
				BillboardDisplay billboardDisplay = GetBillboardDisplay(gameEntityId);
				if (ability.TileImage != TileImage.SuperDice)
				{
					Action action = delegate
					{
						billboardDisplay.DoCardActivatedEffect(gameEntityId, ability);
					};
					PlayAction(action);
				}
			}
		}

		/// <summary>
		/// A coroutine is started only when idle; otherwise the running chain dequeues this action
		/// later.
		/// </summary>
		private void PlayAction(Action action)
		{
			Queue.Enqueue(action);
			if (!IsPlayingAnimationEffect)
			{
				StartCoroutine(PlayQueueActionsCo());
			}
		}

		/// <summary>
		/// Example: two actions are queued while idle. The first plays at once; when OnEffectEnded
		/// clears the flag, Count is 1, so a new run starts and sets the flag again before its
		/// first yield.
		/// </summary>
		private IEnumerator PlayQueueActionsCo()
		{
			IsPlayingAnimationEffect = true;
			Queue.Dequeue()();
			while (IsPlayingAnimationEffect)
			{
				yield return null;
			}
			if (Queue.Count > 0)
			{
				StartCoroutine(PlayQueueActionsCo());
			}
			else
			{
				IsPlayingAnimationEffect = false;
			}
		}

		/// <summary>
		/// Ally players get the south display; every other id, including ids that are not players,
		/// gets the north one.
		/// </summary>
		private BillboardDisplay GetBillboardDisplay(int playerId)
		{
			BillboardDisplay result = NorthBillboardDisplay;
			if (IsAllyTeam(playerId))
			{
				result = SouthBillboardDisplay;
			}
			return result;
		}

		private void Awake()
		{
			Instance = this;
			NorthBillboardDisplay.OnEffectEnded += OnEffectEnded;
			SouthBillboardDisplay.OnEffectEnded += OnEffectEnded;
		}

		private void OnEnable()
		{
			ClientContext.Default().ServerGameEvents.onExecutiveCardPlayed += OnExecutiveCardPlayed;
			ClientContext.Default().ServerGameEvents.onMonsterAbilityUsed += OnMonsterAbilityUsed;
		}

		private void OnDisable()
		{
			ClientContext.Default().ServerGameEvents.onExecutiveCardPlayed -= OnExecutiveCardPlayed;
			ClientContext.Default().ServerGameEvents.onMonsterAbilityUsed -= OnMonsterAbilityUsed;
		}

		private void OnEffectEnded()
		{
			IsPlayingAnimationEffect = false;
		}

		/// <summary>
		/// Acts only when the current turn's board is the main player's board and the event's
		/// monster is that board's monster. The display is looked up with the monster id, which
		/// IsAllyTeam maps to false whenever EntityIsPlayer rejects it.
		/// </summary>
		private void OnMonsterAbilityUsed(int monsterId, string abilityId)
		{
			int boardId = ClientContext.Default().TurnStateHandler.CurrentTurnUpdate.BoardId;
			if (boardId != ClientContext.Default().ClientGame.GetMainPlayer().BoardId)
			{
				return;
			}
			int boardMonsterId = ClientContext.Default().ClientGame.GetBoardById(boardId).MonsterId;
			ClientMonster monsterById = ClientContext.Default().ClientGame.GetMonsterById(monsterId);
			if (monsterById == null || boardMonsterId != monsterById.Id)
			{
				return;
			}
			MonsterData monsterData = StaticData.GetMonsterById(boardMonsterId);
			MonsterAbility monsterAbilityById = StaticData.GetMonsterAbilityById(abilityId);
			Action action = delegate
			{
				BillboardDisplay billboardDisplay = GetBillboardDisplay(boardMonsterId);
				billboardDisplay.DoMonsterAbilityEffect(monsterData, monsterAbilityById);
			};
			PlayAction(action);
		}

		private void OnExecutiveCardPlayed(int playerId, ClientCard clientCard)
		{
			if (ClientContext.Default().ClientGame.IsMainPlayer(playerId))
			{
				Action action = delegate
				{
					BillboardDisplay billboardDisplay = GetBillboardDisplay(playerId);
					billboardDisplay.DoExecutiveCardActivatedEffect(playerId, clientCard.GetAbility());
				};
				PlayAction(action);
			}
		}

		/// <summary>
		/// Ids that are not players count as not allied.
		/// </summary>
		private bool IsAllyTeam(int playerId)
		{
			if (ClientContext.Default().ClientGame.EntityIsPlayer(playerId))
			{
				return ClientContext.Default().ClientGame.GetPlayerTeam(playerId).Id == ClientContext.Default().ClientGame.GetPlayerTeam().Id;
			}
			return false;
		}
	}
}
