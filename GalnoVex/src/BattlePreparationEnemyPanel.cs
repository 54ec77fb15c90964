/*
 * Rebuilds the enemy list for an encounter. Earlier entries are destroyed, then one item is
 * created per monster id in each wave, in wave order. Each item is placed beside the template
 * prefab; ids with no monster data are skipped.
 */
using System.Collections.Generic;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
	public class BattlePreparationEnemyPanel : MonoBehaviour
	{
		[SerializeField] private BattlePreparationEnemyItem EnemyItemPrefab;

		/// <summary>
		/// Items made by the last PopulateEnemies call, destroyed at the start of the next one.
		/// </summary>
		private List<BattlePreparationEnemyItem> activeItems = new List<BattlePreparationEnemyItem>();

		public void PopulateEnemies(int encounterLevel, List<WaveData> waveData)
		{
			RemoveEnemies();

			BattlePreparationEnemyItem enemyItem = null;
			for (var i = 0; i < waveData.Count; i++)
			{
				foreach (var monsterId in waveData[i].MonsterIds)
				{
					var monsterData = StaticData.GetMonsterById(monsterId);
					if (monsterData == null)
						continue;

					enemyItem = Instantiate(EnemyItemPrefab);

					// The template may sit inactive in the hierarchy, so each copy is switched on
					// and parented to the template's own parent.
					enemyItem.gameObject.SetActive(true);
					enemyItem.transform.SetParent(EnemyItemPrefab.transform.parent);
					// SetParent keeps the world transform by default, which can change the local
					// scale, so the scale is reset after reparenting.
					enemyItem.transform.localScale = Vector3.one;
					enemyItem.Setup(encounterLevel, waveData[i].Number, monsterData);
					activeItems.Add(enemyItem);
				}
			}
		}

		private void RemoveEnemies()
		{
			foreach (var item in activeItems)
			{
				Destroy(item.gameObject);
			}

			activeItems.Clear();
		}
	}
}
