/*
 * Exercises SharedEntityPool and the systems built on it: new-player objectives, gachas and their
 * steps, change tracking, and the copying of static entities. Each test makes a fresh pool and
 * builds entities the same way the pool does, through CreateEntity plus components. It then hands
 * the pool to a system, either directly or through SharedSystemPool. Objectives and gacha steps
 * are chosen by Sequence number and completion count, so the tests set those fields and watch
 * which entity a system returns. The objective-completed event is static, so it is unsubscribed in
 * a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.Ecs;
using Xunit;

namespace GalnoVex.Tests
{
    /// <summary>
    /// Entity pools and the systems over them, with entities made as the pool makes them.
    /// </summary>
    [Collection("StaticState")]
    public class EcsTests
    {
        /// <summary>
        /// Once NewPlayerObjective is added, the entity's sequence, objective type and completion
        /// count can be reached, and this helper fills them in. The required value is the number of
        /// matching actions needed to complete the objective.
        /// </summary>
        static SharedEntity Objective(SharedEntityPool pool, int number, ObjectiveType.Type type, int required = 1)
        {
            var entity = pool.CreateEntity("Objective " + number, FeatureCategory.NewPlayerObjectives);
            entity.AddComponent(new NewPlayerObjective { Title = "Objective " + number });
            entity.GetSequence().Number = number;
            entity.GetObjectiveType().type = type;
            entity.GetCompletionCount().Required = required;
            return entity;
        }

        /// <summary>
        /// AttachedTo links the step to its gacha by entity id, which is how the gacha system finds
        /// the gacha's steps.
        /// </summary>
        static SharedEntity Step(SharedEntityPool pool, SharedEntity gacha, int number)
        {
            var step = pool.CreateEntity("Step " + number, FeatureCategory.Gacha);
            step.AddComponent(new GachaStep());
            step.AttachedTo.EntityId = gacha.Id;
            step.Sequence.Number = number;
            return step;
        }

        [Fact]
        public void ObjectiveChainAdvancesOnClientActionsAndGivesItsRewardOnce()
        {
            var pool = new SharedEntityPool();
            // This objective is created before the first one, yet the first is served first, so
            // objectives are ordered by Sequence.Number rather than by creation order.
            var second = Objective(pool, 2, ObjectiveType.Type.BuyGacha);
            var first = Objective(pool, 1, ObjectiveType.Type.ClientAction, 2);
            first.GetItemReward().ItemType = ItemType.Gems;
            first.GetItemReward().Quantity = 50;
            var objectives = new SharedSystemPool(pool).NewPlayerObjectiveSystem;
            var completed = new List<SharedEntity>();
            // Keeping the delegate in a variable lets the finally block remove that same instance.
            // A new lambda there would not unsubscribe it.
            NewPlayerObjectiveSystem.OnNewPlayerObjectiveCompletedEvent onCompleted = completed.Add;
            NewPlayerObjectiveSystem.OnNewPlayerObjectiveCompleted += onCompleted;
            try
            {
                // This is one action of the two required, so the objective is returned but stays
                // incomplete.
                Assert.Same(first, objectives.ClientAction());
                Assert.False(first.GetNewPlayerObjective().IsCompleted);
                Assert.Same(first, objectives.ClientAction());
                Assert.Equal(new[] { first }, completed);
                // With the first objective done, the next one wants a gacha purchase, so a client
                // action matches nothing.
                Assert.Null(objectives.ClientAction());
                Assert.Same(second, objectives.GetNextObjective());
                Assert.Same(second, objectives.FindObjectiveEntity(ObjectiveType.Type.BuyGacha));

                // Clearing the dirty flag first shows that marking the reward as given is what
                // makes the pool dirty again.
                pool.UnsetDirty();
                Assert.False(objectives.IsItemRewardGiven(first.Id));
                var reward = objectives.GetItemReward(first.Id).ToPlayerItemDef();
                // The reward's item type and quantity come through as a Currency item def.
                Assert.Equal((PlayerItemType.Currency, ItemType.Gems, 50), (reward.PlayerItemType, reward.ItemType, reward.Quantity));
                objectives.SetRewardItemGiven(first.Id);
                Assert.True(objectives.IsItemRewardGiven(first.Id));
                Assert.True(pool.IsDirty());

                // Buying a gacha completes the second objective, which needs one purchase, and
                // leaves no objective pending.
                Assert.Same(second, objectives.BuyGacha());
                Assert.Equal(new[] { first, second }, completed);
                Assert.Null(objectives.GetNextObjective());
            }
            finally
            {
                NewPlayerObjectiveSystem.OnNewPlayerObjectiveCompleted -= onCompleted;
            }
        }

        [Fact]
        public void DeckScoreObjectiveCountsOnlyADeckThatReachesItsScore()
        {
            var pool = new SharedEntityPool();
            var objective = Objective(pool, 1, ObjectiveType.Type.AttainDeckScore);
            // 0.5 is more than a new empty DeckData scores, so the attempt is refused and the
            // count stays at 0.
            objective.AddComponent(new DeckScoreComponent { Score = 0.5f });
            var objectives = new NewPlayerObjectiveSystem(pool);

            Assert.Null(objectives.AttainDeckScore(new DeckData()));
            Assert.Equal(0, objective.GetCompletionCount().Value);
            // With the required score at 0, the empty deck is enough.
            objective.GetDeckScoreComponent().Score = 0;
            Assert.Same(objective, objectives.AttainDeckScore(new DeckData()));
            Assert.True(objective.GetNewPlayerObjective().IsCompleted);
        }

        [Fact]
        public void StoryBattleObjectiveCountsOnlyItsEncounter()
        {
            var pool = new SharedEntityPool();
            var objective = Objective(pool, 1, ObjectiveType.Type.WinStoryBattle);
            // The encounter name on the objective is compared with the name of the battle that was
            // won.
            objective.AddComponent(new EncounterDef { EncounterName = "B1-C1-Z1-2" });
            var objectives = new NewPlayerObjectiveSystem(pool);

            Assert.Null(objectives.WinStoryBattle("B1-C1-Z1-1"));
            Assert.Same(objective, objectives.WinStoryBattle("B1-C1-Z1-2"));
            Assert.True(objective.GetNewPlayerObjective().IsCompleted);
        }

        [Fact]
        public void GachaStepsRunInSequenceAndRepeatTheLast()
        {
            var pool = new SharedEntityPool();
            var gacha = pool.CreateEntity("Gacha", FeatureCategory.Gacha);
            gacha.AddComponent(new Gacha { PromoId = "spring" });
            var other = pool.CreateEntity("Other", FeatureCategory.Gacha);
            other.AddComponent(new Gacha { PromoId = "spring" });
            var steps = new[] { Step(pool, gacha, 1), Step(pool, gacha, 2), Step(pool, gacha, 3) };
            var gachas = new SharedSystemPool(pool).GachaSystem;

            // Both gachas share the promo id, and they come back together under it in creation
            // order.
            Assert.Equal(new[] { gacha, other }, gachas.GetGachasByPromoId()["spring"]);
            Assert.NotNull(gacha.TimePeriod);
            Assert.Same(steps[0], gachas.GetCurrentStepForGacha(gacha.Id));
            steps[0].CompletionCount.Value = 1;
            // Once step 1 is finished, the current index moves on to 2.
            Assert.Equal(2, gachas.GetCurrentGachaStepIndex(gacha.Id));

            // Each step the server answers for comes back through UpdateEntity, which moves it to
            // the end of the pool.
            foreach (var step in new[] { steps[2], steps[1], steps[0] })
            {
                step.CompletionCount.Value = 1;
                pool.UpdateEntity(step);
            }
            // All steps are done and the pool now holds them in the order 3, 2, 1, yet step 3 is
            // still current. Steps are therefore ranked by Sequence.Number, and the last one
            // repeats once all are complete.
            Assert.Same(steps[2], gachas.GetCurrentStepForGacha(gacha.Id));
            // The other gacha has no steps attached to it.
            Assert.Empty(gachas.GetGachaStepsForEntity(other.Id));
        }

        [Fact]
        public void PoolAddsUpdatesAndRemovesEntitiesAndTracksChanges()
        {
            var pool = new SharedEntityPool();
            var a = pool.CreateEntity("a", FeatureCategory.Test);
            var b = pool.CreateEntity("b", FeatureCategory.Test);
            // Ids start at 1 and count up, and creating entities does not by itself make the pool
            // dirty.
            Assert.Equal((1, 2), (a.Id, b.Id));
            Assert.False(pool.IsDirty());

            b.AddComponent(new Group { Name = "g" });
            b.SetDirty();
            Assert.True(pool.IsDirty());
            Assert.Same(b, pool.GetEntity<Group>());
            // Only b was marked, so the copy holds just b, and NextEntityId carries the next free
            // id, which is 3.
            var changes = pool.CopyWithModifiedEntities();
            Assert.Equal(new[] { b }, changes.Entities);
            Assert.Equal(3, changes.NextEntityId);
            pool.UnsetDirty();
            Assert.False(pool.IsDirty());
            // Unsetting the dirty flag does not clear the list of modified entities, so b is still
            // listed.
            Assert.Equal(new[] { b }, pool.CopyWithModifiedEntities().Entities);

            var fromServer = new SharedEntity { Id = a.Id, Name = "a2" };
            pool.UpdateEntity(fromServer);
            // UpdateEntity replaces the entity that has the same id and places the new one at the
            // end of the list.
            Assert.Equal(new[] { b, fromServer }, pool.Entities);
            pool.RemoveEntity(b.Id);
            Assert.Null(pool.GetEntity(b.Id));
            // Removing b, which has id 2, does not give its id back, so creation continues at 3.
            Assert.Equal(3, pool.CreateEntity("c", FeatureCategory.Test).Id);
        }

        [Fact]
        public void StaticEntitiesAreCopiedInOnlyWhereThePoolLacksThem()
        {
            var staticPool = new SharedEntityPool();
            var shared = Objective(staticPool, 1, ObjectiveType.Type.ClientAction, 3);
            var mine = staticPool.CreateEntity("mine", FeatureCategory.Test);
            var pool = new SharedEntityPool();
            var own = new SharedEntity { Id = mine.Id, Name = "own" };
            // The pool already holds an entity with mine's id, and AddStaticEntities must not
            // overwrite it.
            pool.AddEntity(own);

            pool.AddStaticEntities(staticPool);
            var copy = pool.GetEntity(shared.Id);
            // Only the missing objective is added, and it goes after the pool's own entity.
            Assert.Equal(new[] { own, copy }, pool.Entities);
            Assert.NotSame(shared, copy);
            Assert.Equal(3, copy.GetCompletionCount().Required);
            // The copy is independent of the static entity: changing its completion count leaves
            // the static entity's count at 0.
            copy.GetCompletionCount().Value = 2;
            Assert.Equal(0, shared.GetCompletionCount().Value);
        }
    }
}
