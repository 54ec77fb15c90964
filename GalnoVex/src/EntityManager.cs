/*
 * Caches shared entity pools by owner id and passes entity responses on to delegates. The
 * constructor subscribes to EntityResponse messages and requests the pool of the current install.
 * A GetEntityPool reply stores or replaces that owner's pool. Other replies update the entity in a
 * cached pool when one exists and then fire their delegate. The request methods only send
 * messages, and the answers arrive through OnBmMessage.
 */
using System;
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.ClientModels;
using MeldaRa.Ecs;

namespace GalnoVex
{
	public class EntityManager
	{
		public delegate void OnGetEntityPoolEvent(SharedEntityPool pool, string ownerId);
		/// <summary>
		/// Each delegate starts as a no-op, so it is invoked without a null check.
		/// </summary>
		public OnGetEntityPoolEvent OnGetEntityPool = (a, b) => { };

		public delegate void OnGetEntityEvent(SharedEntity entity, string ownerId);
		public OnGetEntityEvent OnGetEntity = (a, b) => { };

		public delegate void OnEntityActionEvent(EntityActionRequest actionRequest, SharedEntity entity, string ownerId);
		public OnEntityActionEvent OnEntityAction = (a, b, c) => { };

		public delegate void OnEntityEventEvent(SharedEntity entity, string ownerId);
		public OnEntityEventEvent OnEntityEvent = (a, b) => { };

		private ClientContext ClientContext { get; set; }
		private Client Client { get; set; }
		/// <summary>
		/// Keys are the OwnerId values from GetEntityPool replies.
		/// </summary>
		public Dictionary<string, SharedEntityPool> SharedEntityPools { get; private set; }

		public EntityManager(ClientContext clientContext) 
		{
			ClientContext = clientContext;
			Client = ClientContext.Client;

			Client.Subscribe(BmMessageType.EntityResponse, OnBmMessage);
			SharedEntityPools = new Dictionary<string, SharedEntityPool>();

			// Get the instance entity pool if it exists
			GetEntityPool(GameInstalls.Current.Id);
		}

		public bool HasSharedEntityPool(string id) {
			return SharedEntityPools.ContainsKey(id);
		}

		/// <summary>
		/// Wraps the cached pool in a new SharedSystemPool on each call and returns null for an
		/// unknown id.
		/// </summary>
		public SharedSystemPool GetSystemPool(string id) {
			if (SharedEntityPools.ContainsKey(id)) {
				return new SharedSystemPool(SharedEntityPools[id]);
			} else {
				return null;
			}
		}
		
		private void OnBmMessage(BmMessage bmMessage)
		{
			var entityResponse = bmMessage.EntityResponse;

			// Request types not listed below fall through with no effect.
			switch (entityResponse.EntityRequestType)
			{
			case EntityRequestType.GetEntityPool:
				// Replaces any earlier pool for this owner, and later entity updates apply to the
				// new one.
				SharedEntityPools[entityResponse.OwnerId] = entityResponse.SharedEntityPool;
				OnGetEntityPool(entityResponse.SharedEntityPool, entityResponse.OwnerId);
				break;

			case EntityRequestType.GetEntity:
				// The cache is only updated if this owner's pool has been received; the callback
				// fires either way. The same holds for the action and event cases below.
				UpdateCachedEntity(entityResponse.OwnerId, entityResponse.SharedEntity);
				OnGetEntity(entityResponse.SharedEntity, entityResponse.OwnerId);
				break;

			case EntityRequestType.EntityAction:
				UpdateCachedEntity(entityResponse.OwnerId, entityResponse.SharedEntity);
				OnEntityAction(entityResponse.EntityAction, entityResponse.SharedEntity, entityResponse.OwnerId);
				break;

			case EntityRequestType.EntityEvent:
				UpdateCachedEntity(entityResponse.OwnerId, entityResponse.SharedEntity);
				OnEntityEvent(entityResponse.SharedEntity, entityResponse.OwnerId);
				break;
			}		
		}

		private void UpdateCachedEntity(string ownerId, SharedEntity entity)
		{
			SharedEntityPool pool;
			if (SharedEntityPools.TryGetValue(ownerId, out pool))
			{
				pool.UpdateEntity(entity);
			}
		}

		/// <summary>
		/// The result comes back as an EntityAction reply, which updates the cache and fires
		/// OnEntityAction.
		/// </summary>
		public void RequestEntityAction(EntityActionRequest entityAction, int entityId, string ownerId)
		{
			var entityRequest = new EntityRequest();
			entityRequest.EntityRequestType = EntityRequestType.EntityAction;
			entityRequest.EntityId = entityId;
			entityRequest.OwnerId = ownerId;
			entityRequest.EntityAction = entityAction;

			Client.SendGameMessage(entityRequest);
		}

		public void GetEntity(int entityId, string ownerId)
		{
			var entityRequest = new EntityRequest();
			entityRequest.EntityRequestType = EntityRequestType.GetEntity;
			entityRequest.EntityId = entityId;
			entityRequest.OwnerId = ownerId;

			Client.SendGameMessage(entityRequest);
		}

		public void GetEntityPool(string ownerId)
		{
			var entityRequest = new EntityRequest();
			entityRequest.EntityRequestType = EntityRequestType.GetEntityPool;
			entityRequest.OwnerId = ownerId;

			Client.SendGameMessage(entityRequest);
		}
	}
}
