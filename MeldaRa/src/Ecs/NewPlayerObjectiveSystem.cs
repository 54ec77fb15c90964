/*
 * Tracks new-player objectives as entities in a shared pool and advances them one at a time: only
 * the uncompleted objective with the lowest sequence number, or a test entity set in advance, is
 * eligible. Each action method fetches that objective and returns null unless its objective type
 * matches the action and, for deck score and story battles, an extra condition holds. It then
 * raises the completion count and marks the objective completed once the count reaches the
 * required value. Completion fires the static OnNewPlayerObjectiveCompleted delegate once per
 * objective, and reward helpers read and set a RewardGiven flag by entity id.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace MeldaRa.Ecs
{
    public class NewPlayerObjectiveSystem : SharedEntitySystem
    {
        public Type IdType = typeof(NewPlayerObjective);

		/// <summary>
		/// Static, so every instance shares it; GetNextObjective returns it once and then clears
		/// it, so it overrides exactly one lookup.
		/// </summary>
		private static SharedEntity NextTestObjectiveEntity;

        public NewPlayerObjectiveSystem(SharedEntityPool playerEntityPool)
		: base(playerEntityPool) {}

        public override void Start() {}

		/// <summary>
		/// Takes effect for the next GetNextObjective call on any instance, whatever the pool
		/// holds.
		/// </summary>
		public void SetNextTestObjectiveEntity(SharedEntity entity){
			NextTestObjectiveEntity = entity;
		}

        /// <summary>
        /// The pattern every action method below follows: an action that does not match the current
        /// objective's type is ignored and returns null, so later objectives cannot be advanced
        /// early.
        /// </summary>
        public SharedEntity ClientAction() {
            var objective = GetNextObjective();

            if (objective == null
            ||  objective.GetObjectiveType().type != ObjectiveType.Type.ClientAction) {
                return null;
            }
                
            // Without a CompletionCount component this does nothing, and CompletionCountMet then
            // treats the objective as met, so it completes on the first matching action.
            IncrementCompletionCount(objective);

            // Example: with Required 3, a Value that has just reached 3 completes the objective,
            // while 2 waits for another call; the objective is returned either way.
            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }

            return objective;
        }

        public SharedEntity ConsumeXpPotion() {
            var objective = GetNextObjective();

            if (objective == null
                ||  objective.GetObjectiveType().type != ObjectiveType.Type.ConsumeXpPotion) {

                return null;
            }
            IncrementCompletionCount(objective);
            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }
            return objective;
        }

        public SharedEntity BuyGacha() {
            var objective = GetNextObjective();

            if (objective == null 
                ||  objective.GetObjectiveType().type != ObjectiveType.Type.BuyGacha) {
            
                return null;
            }

            IncrementCompletionCount(objective);
            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }
            return objective;
        }

        public SharedEntity BuyGold() {
            var objective = GetNextObjective();

            if (objective == null 
                ||  objective.GetObjectiveType().type != ObjectiveType.Type.BuyGold) {
            
                return null;
            }

            IncrementCompletionCount(objective);

            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }
            return objective;
        }

        public SharedEntity BuyFromGuildShop() {
            var objective = GetNextObjective();

            if (objective == null 
                ||  objective.GetObjectiveType().type != ObjectiveType.Type.BuyFromGuildShop) {
            
                return null;
            }

            IncrementCompletionCount(objective);

            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }
            return objective;
        }

        public SharedEntity UseGroupFinder() {
            var objective = GetNextObjective();

            if (objective == null 
                ||  objective.GetObjectiveType().type != ObjectiveType.Type.UseGroupFinder) {
            
                return null;
            }

            IncrementCompletionCount(objective);

            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }
            return objective;
        }

        public SharedEntity AttainDeckScore(DeckData deckData) {
            var objective = GetNextObjective();

            if (objective == null 
                ||  objective.GetObjectiveType().type != ObjectiveType.Type.AttainDeckScore) {
            
                return null;
            }

            // The deck score is checked before counting. A deck below the objective's Score
            // returns null and adds no progress; with Score 500, a deck of 480 gives null and 500
            // counts.
            if (deckData.GetDeckScore() < objective.GetDeckScoreComponent().Score) {
                return null;
            }

            IncrementCompletionCount(objective);

            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }
            return objective;
        }

        public SharedEntity CardLevelUp() {
            Console.WriteLine("CardLevelUp");
            var objective = GetNextObjective();

            if (objective == null
            ||  objective.GetObjectiveType().type != ObjectiveType.Type.LevelUpCard) {
                return null;
            }

            IncrementCompletionCount(objective);

            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }
                   
            return objective;
        }

        public SharedEntity CardEvolve() {
            var objective = GetNextObjective();

            if (objective == null
            ||  objective.GetObjectiveType().type != ObjectiveType.Type.EvolveCard) {
                return null;
            }

            IncrementCompletionCount(objective);

            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }

            return objective;
        }

		public SharedEntity WinStoryBattle(string gameName){
			var objective = GetNextObjective();

			if (objective == null
				||  objective.GetObjectiveType().type != ObjectiveType.Type.WinStoryBattle) 
			{
				return null;
			}

			// An encounter name on the objective limits it to that gameName; with no EncounterDef,
			// or a null or empty name, any story battle win counts.
			if (objective.HasEncounterDef() 
				&& !String.IsNullOrEmpty(objective.GetEncounterDef().EncounterName)
				&& objective.GetEncounterDef().EncounterName != gameName)
			{
				return null;
			}

			IncrementCompletionCount(objective);

			if (CompletionCountMet(objective)) {
				SetCompleted(objective);
			}
			return objective;
		}

        public SharedEntity JoinGuildBattle() {
            var objective = GetNextObjective();

            if (objective == null
                ||  objective.GetObjectiveType().type != ObjectiveType.Type.JoinGuildBattle) {

                return null;
            }

            IncrementCompletionCount(objective);

            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }
            return objective;
        }

        public SharedEntity JoinStoryBattle() {
            var objective = GetNextObjective();

            if (objective == null
                ||  objective.GetObjectiveType().type != ObjectiveType.Type.JoinStoryBattle) {

                return null;
            }

            IncrementCompletionCount(objective);

            if (CompletionCountMet(objective)) {
                SetCompleted(objective);
            }
            return objective;
        }

        public SharedEntity JoinEventBattle()
        {
            var objective = GetNextObjective();

            if (objective == null
                || objective.GetObjectiveType().type != ObjectiveType.Type.JoinEventBattle)
            {

                return null;
            }

            IncrementCompletionCount(objective);

            if (CompletionCountMet(objective))
            {
                SetCompleted(objective);
            }
            return objective;
        }

        public SharedEntity JoinStoryOrEventBattle()
        {
            var objective = GetNextObjective();

            if (objective == null
                || objective.GetObjectiveType().type != ObjectiveType.Type.JoinStoryOrEventBattle)
            {

                return null;
            }

            IncrementCompletionCount(objective);

            if (CompletionCountMet(objective))
            {
                SetCompleted(objective);
            }
            return objective;
        }

		/// <summary>
		/// Looks the entity up directly by id instead of through GetNextObjective, so it reaches
		/// any objective, completed or not.
		/// </summary>
		public ItemReward GetItemReward(int entityId){
			SharedEntity entity = this.EntityPool.GetEntity(entityId);
			return (ItemReward)entity.GetComponent<ItemReward>();
		}

		/// <summary>
		/// The flag is set whether or not the objective is completed; SetDirty follows the change,
		/// as after every mutation in this class.
		/// </summary>
		public void SetRewardItemGiven(int entityId){
			SharedEntity entity = this.EntityPool.GetEntity(entityId);
			NewPlayerObjective mission = (NewPlayerObjective)entity.GetComponent<NewPlayerObjective>();
			mission.RewardGiven = true;
			entity.SetDirty ();
		}

		/// <summary>
		/// Returns the flag SetRewardItemGiven sets; nothing in this class clears it.
		/// </summary>
		public bool IsItemRewardGiven(int entityId){
			SharedEntity entity = this.EntityPool.GetEntity(entityId);
			NewPlayerObjective mission = (NewPlayerObjective)entity.GetComponent<NewPlayerObjective>();
			return mission.RewardGiven;
		}

        public SharedEntity GetNextObjective() {
            // Completed objectives are filtered out first, so the result is the open objective
            // with the lowest sequence number, or null when all are done or the pool has none.
            var objective = EntityPool.GetEntities(IdType)
                                      .Where(e => !e.GetNewPlayerObjective().IsCompleted)
                                      .OrderBy(e => e.GetSequence().Number)
                                      .FirstOrDefault();

			// The pool query above runs in either case, and the finally block clears the test
			// entity even when it is the one returned, so it serves exactly one call.
			try {
				if(NextTestObjectiveEntity != null){
					return NextTestObjectiveEntity;
				}

				return objective;
			}
			finally {
				NextTestObjectiveEntity = null;
			}
        }

        /// <summary>
        /// Searches every objective, completed or not, and returns the first of the given type in
        /// pool order, or null.
        /// </summary>
        public SharedEntity FindObjectiveEntity(ObjectiveType.Type objectiveType) {
            return GetEntities().FirstOrDefault(e => e.HasObjectiveType()
                                                 &&  e.GetObjectiveType().type == objectiveType);
        }

        public List<SharedEntity> GetEntities() {
            return EntityPool.GetEntities(IdType);
        }

        void IncrementCompletionCount(SharedEntity entity) {
            Console.WriteLine("INcrement");
            if (entity.HasCompletionCount()) {
                entity.GetCompletionCount().Value++;
                entity.SetDirty();
            }
        }

        /// <summary>
        /// Example: Required 1 is met after the first increment, and Required 0 is met even before
        /// any.
        /// </summary>
        bool CompletionCountMet(SharedEntity entity) {
            return entity.HasCompletionCount()
            ? (entity.GetCompletionCount().Value >= entity.GetCompletionCount().Required ? true : false)
            : true;
        }
        
        void SetCompleted(SharedEntity entity) {
            // The guard keeps the completed event from firing twice for one objective, for example
            // when the test entity is already completed.
            if (!entity.GetNewPlayerObjective().IsCompleted) {
                entity.GetNewPlayerObjective().IsCompleted = true;
                entity.SetDirty();

                OnNewPlayerObjectiveCompleted(entity);
            }
        }

		public delegate void OnNewPlayerObjectiveCompletedEvent(SharedEntity entity);

        /// <summary>
        /// Starts as a no-op lambda so SetCompleted can invoke it without a null check; being
        /// static, handlers attached here receive completions from every instance, and assigning
        /// null would make SetCompleted throw.
        /// </summary>
        public static OnNewPlayerObjectiveCompletedEvent OnNewPlayerObjectiveCompleted = b => {};
    }
}
