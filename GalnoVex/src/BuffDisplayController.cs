/*
 * Keeps a row of buff icons in step with one side of the game, chosen by TeamDisplayType. Buff
 * added or removed events, turn starts and the monster window all call UpdateBuffs. Start
 * subscribes these handlers and OnDestroy removes them.
 */
using System.Collections.Generic;
using UnityEngine;

using MeldaRa;
using MeldaRa.ClientModels;

namespace GalnoVex
{
	public class BuffDisplayController : MonoBehaviour
	{
		[SerializeField] private TeamDisplayType TeamDisplayType;

		[SerializeField] private BuffDisplay BuffDisplayPrefab;

		List<BuffDisplay> Buffs = new List<BuffDisplay>();

		void Start()
		{
			ClientContext.Default().ServerGameEvents.onBuffAdded += OnBuffAdded;
			ClientContext.Default().ServerGameEvents.onBuffRemoved += OnBuffRemoved;
			ClientContext.Default().TurnStateHandler.OnStartTurn += OnStartTurn;
			ClientContext.Default().TurnStateHandler.OnStartMonsterWindow += UpdateBuffs;
		}

		void OnDestroy()
		{
			ClientContext.Default().ServerGameEvents.onBuffAdded -= OnBuffAdded;
			ClientContext.Default().ServerGameEvents.onBuffRemoved -= OnBuffRemoved;
			ClientContext.Default().TurnStateHandler.OnStartTurn -= OnStartTurn;
			ClientContext.Default().TurnStateHandler.OnStartMonsterWindow -= UpdateBuffs;
		}

		void OnBuffAdded(ClientBuff buff)
		{
			UpdateBuffs();
		}

		void OnBuffRemoved(ClientBuff buff)
		{
			UpdateBuffs();
		}
		
		/// <summary>
		/// Reads the buff list from game state and ignores the event's buff, so every trigger gives
		/// the same result. In raid mode the opponent side shows the main board monster's buffs
		/// instead of a team's. Any other TeamDisplayType leaves the list empty, which clears all
		/// icons.
		/// </summary>
		void UpdateBuffs()
		{
			List<ClientBuff> clientBuffs = new List<ClientBuff>();

			if (TeamDisplayType == TeamDisplayType.PlayerTeam)
			{
				ClientTeam team = ClientContext.Default().ClientGame.GetPlayerTeam();
				clientBuffs = ClientContext.Default().ClientGame.GetTeamBuffs(team.Id);
			}
			else if (TeamDisplayType == TeamDisplayType.OpponentTeam)
			{
				if (ClientContext.Default().ClientGame.GameType == GameType.RaidMode)
				{
					ClientMonster monster = ClientContext.Default().ClientGame.GetMainPlayerBoardMonster();
					clientBuffs = ClientContext.Default().ClientGame.GetMonsterBuffs(monster.Id);
				}
				else
				{
					ClientTeam team = ClientContext.Default().ClientGame.GetOpponentTeam();
					clientBuffs = ClientContext.Default().ClientGame.GetTeamBuffs(team.Id);
				}
			}

			UpdateBuffs(clientBuffs);
		}

		void OnStartTurn(ClientPlayer player)
		{
			UpdateBuffs();
		}

		void UpdateBuffs(List<ClientBuff> buffs)
		{
			// Add new buffs
			foreach (var buff in buffs)
			{
				// Only these three types get icons. Other types are skipped here, but the removal
				// pass still counts them as present.
				if (buff.BuffType == BuffType.Ham ||
					buff.BuffType == BuffType.Poison ||
					buff.BuffType == BuffType.Val)
				{
					// Icons are keyed by type, so two buffs of one type share one icon, which
					// keeps the first ClientBuff it was set up with.
					if (!Buffs.Exists(x => x.clientBuff.BuffType == buff.BuffType))
					{
						// Clones into the prefab's own parent, then activates the clone and resets
						// its scale to one.
						var instance = GameObject.Instantiate(BuffDisplayPrefab, BuffDisplayPrefab.transform.parent);
						instance.gameObject.SetActive(true);
						instance.transform.localScale = Vector3.one;
						instance.Setup(buff);
						Buffs.Add(instance);
					}
				}
			}

			// Remove old buffs
			for (int i = Buffs.Count - 1; i >= 0; i--)
			{
				var buffType = Buffs[i].clientBuff.BuffType;
				bool removeIt = true;
				foreach (var buff in buffs)
				{
					if (buffType == buff.BuffType)
					{
						removeIt = false;
						break;
					}
				}

				if (removeIt)
				{
					Destroy(Buffs[i].gameObject);
					// The loop runs backwards so that RemoveAt does not shift entries not yet
					// visited.
					Buffs.RemoveAt(i);
				}
			}
		}
	}
}
