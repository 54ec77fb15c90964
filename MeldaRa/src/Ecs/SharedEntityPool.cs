/*
 * Keeps a flat list of shared entities together with an id counter, both serialized by protobuf.
 * CreateEntity issues ids and hooks OnComponentAdded, which attaches companion components when
 * certain components are added. Lookups filter the list by id, component type or feature category.
 * Entity flags drive IsDirty, UnsetDirty and the modified-only copy, while AddStaticEntities fills
 * gaps by id from another pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ProtoBuf;

namespace MeldaRa.Ecs
{
	[Serializable]
	[ProtoContract]
	public class SharedEntityPool
	{
		[ProtoMember(1)] public int NextEntityId = 1;
		[ProtoMember(2)] public List<SharedEntity> Entities = new List<SharedEntity>();

		/// <summary>
		/// The counter is kept even though unmodified entities are dropped, so ids created from the
		/// copy still continue past every id already issued.
		/// </summary>
		public SharedEntityPool CopyWithModifiedEntities()
		{
			var copy = new SharedEntityPool();
			copy.NextEntityId = this.NextEntityId;
			copy.Entities = this.Entities.Where(e => e.Modified).ToList();

			return copy;
		}

		/// <summary>
		/// Existing entries win: with ids {1,3} here and {1,2} in staticPool, only a clone of 2 is
		/// added; NextEntityId is not advanced.
		/// </summary>
		public void AddStaticEntities(SharedEntityPool staticPool)
		{
			foreach (SharedEntity staticEntity in staticPool.Entities)
			{
				if (!this.Entities.Any(e => e.Id == staticEntity.Id))
				{
					this.Entities.Add(staticEntity.Clone());
				}
			}
		}

		public void RemoveEntity(int entityId)
		{
			this.Entities.RemoveAll(e => e.Id == entityId);
		}

		public SharedEntity GetEntity(long id)
		{
			return this.Entities.FirstOrDefault(entity => entity.Id == id);
		}

		public List<SharedEntity> GetEntities<T>()
		{
			return this.Entities.Where(entity => entity.HasComponent(typeof(T))).ToList();
		}

		public List<SharedEntity> GetEntities(Type t)
		{
			return this.Entities.Where(entity => entity.HasComponent(t)).ToList();
		}

		public List<SharedEntity> GetEntitiesByFeature(FeatureCategory featureCategory)
		{
			return this.Entities.Where(entity => entity.FeatureCategory == featureCategory).ToList();
		}

		public SharedEntity GetEntity<T>()
		{
			return this.Entities.FirstOrDefault(entity => entity.HasComponent(typeof(T)));
		}

		public bool IsDirty()
		{
			return this.Entities.Any(e => e.IsDirty);
		}

		public void UnsetDirty()
		{
			this.Entities.Where(e => e.IsDirty).ToList().ForEach(e => e.UnsetDirty());
		}

		public SharedEntity CreateEntity(string name, FeatureCategory featureCategory)
		{
			SharedEntity entity = new SharedEntity();
			entity.Name = name;
			entity.FeatureCategory = featureCategory;
			this.AddEntity(entity);
			entity.Id = this.NextEntityId;
			this.NextEntityId++;
			// Ids start at 1 and rise by one per call; only entities made here get this callback,
			// so entities passed to AddEntity or UpdateEntity keep whatever handler they already
			// had.
			entity.OnComponentAdded = new SharedEntity.OnComponentAddedEvent(this.OnComponentAdded);
			return entity;
		}

		public void AddEntity(SharedEntity entity)
		{
			this.Entities.Add(entity);
		}

		/// <summary>
		/// Every entry with the same id is removed before appending, so the entity moves to the end
		/// of the list and is added even when no match existed.
		/// </summary>
		public void UpdateEntity(SharedEntity entity)
		{
			this.Entities.RemoveAll(e => e.Id == entity.Id);
			this.Entities.Add(entity);
		}

		private void OnComponentAdded(SharedEntity entity, IComponent component)
		{
			if (component.GetType() == typeof(NewPlayerObjective))
			{
				entity.AddComponent(new Sequence());
				entity.AddComponent(new ObjectiveType());
				entity.AddComponent(new CompletionCount());
				entity.AddComponent(new ItemReward());
			}
			else if (component.GetType() == typeof(TestFeature))
			{
				entity.AddComponent(new Sequence());
				entity.AddComponent(new ObjectiveType());
				entity.AddComponent(new CompletionCount());
			}
			else if (component.GetType() == typeof(Gacha))
			{
				entity.AddComponent(new TimePeriod());
			}
			else if (component.GetType() == typeof(GachaStep))
			{
				entity.AddComponent(new CurrencyPrice());
				entity.AddComponent(new GachaStepReward());
				entity.AddComponent(new AttachedTo());
				entity.AddComponent(new Sequence());
				entity.AddComponent(new CompletionCount());
			}
		}
	}
}
