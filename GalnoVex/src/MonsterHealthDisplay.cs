using UnityEngine;

namespace GalnoVex
{
	/// <summary>
	/// Health bar of one battle entity. SetEntity shows its health at once; each stats update
	/// afterwards shows a loss with the bar's trailing fill effect and any other change at once.
	/// </summary>
	public class MonsterHealthDisplay : MonoBehaviour
	{
		[SerializeField]
		private ProgressBar HealthBar;

		private int EntityId;
		private bool HasEntity;

		/// <summary>
		/// Monsters are the only entities with this display, so displayType picks nothing yet.
		/// </summary>
		public void SetEntity(HealthDisplayType displayType, int entityId)
		{
			EntityId = entityId;
			HasEntity = true;
			var monster = ClientContext.Default().ClientGame.GetMonsterById(entityId);
			HealthBar.MaxValue = monster.BaseHealth;
			HealthBar.CurrentValue = monster.Health;
		}

		private void OnEnable()
		{
			ClientContext.Default().ServerGameEvents.onStatsUpdated += OnStatsUpdated;
		}

		private void OnDisable()
		{
			ClientContext.Default().ServerGameEvents.onStatsUpdated -= OnStatsUpdated;
		}

		private void OnStatsUpdated()
		{
			if (!HasEntity)
			{
				return;
			}

			var monster = ClientContext.Default().ClientGame.GetMonsterById(EntityId);
			HealthBar.MaxValue = monster.BaseHealth;
			float lost = HealthBar.CurrentValue - monster.Health;
			if (lost > 0)
			{
				HealthBar.DoRemovedFillEffect(lost);
			}
			else
			{
				HealthBar.CurrentValue = monster.Health;
			}
		}
	}
}
