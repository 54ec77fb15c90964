/*
 * Queries gacha entities and their attached step entities from the shared entity pool, keeping no
 * state beyond the two component types used as pool keys. A step belongs to a gacha through the
 * entity id in its AttachedTo, and steps are ordered by Sequence.Number. The current step is the
 * first step in that order whose completion count is still zero, or the last step when none is.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MeldaRa.Ecs
{
    public class GachaSystem : SharedEntitySystem
    {
        public Type IdType = typeof(Gacha);
        /// <summary>
        /// GetGachaStepsForEntity looks steps up with this field, while GetGachaStepEntities uses
        /// typeof(GachaStep) directly, so reassigning the field changes only the former.
        /// </summary>
        public Type GachaStepIdType = typeof(GachaStep);

        public GachaSystem(SharedEntityPool playerEntityPool)
            : base(playerEntityPool) {}

        public override void Start() {}

        public List<SharedEntity> GetEntities() {
            return EntityPool.GetEntities(IdType);
        }

        public SharedEntity GetGacha(long entityId) {
            return EntityPool.GetEntity(entityId);
        }

        public List<SharedEntity> GetGachaStepsForEntity(long entityId) {
            var gachaSteps = EntityPool.GetEntities(GachaStepIdType);

            // Unlike GetGachaStepEntities, this does not check HasAttachedTo and returns steps in
            // pool order, unsorted.
            return gachaSteps.Where(s => s.AttachedTo.EntityId == entityId).ToList();
        }

        public Dictionary<string, List<SharedEntity>> GetGachasByPromoId() {
            var gachasByPromoId = new Dictionary<string, List<SharedEntity>>();

            foreach (var gacha in GetEntities()) {
                // Gachas that share a PromoId share one list, kept in pool order; a null PromoId
                // makes the dictionary lookup throw.
                string promoId = gacha.Gacha.PromoId;

                if (!gachasByPromoId.ContainsKey(promoId)) {
                    gachasByPromoId[promoId] = new List<SharedEntity>();
                }

                gachasByPromoId[promoId].Add(gacha);
            }

            return gachasByPromoId;
        }

        public SharedEntity GetCurrentStepForGacha(long gachaEntityId) {
            var currentStepIndex = GetCurrentGachaStepIndex(gachaEntityId);
            var steps = GetGachaStepsForEntity(gachaEntityId);

            // Finds the step that carries the computed number; First throws if no step in the list
            // has it.
            return steps.First(s => s.Sequence.Number == currentStepIndex);
        }

        /// <summary>
        /// The current step is the lowest-numbered step never completed. Once every step is
        /// complete, the highest-numbered step is repeated. For example, if steps 1 and 2 are
        /// done and step 3 is not, this gives 3. If there are no steps, Last throws.
        /// </summary>
        public int GetCurrentGachaStepIndex(long gachaEntityId) {
            var gachaSteps  = GetGachaStepEntities(gachaEntityId);
            var currentStep = GetNextUncompletedGacha(gachaSteps) ?? gachaSteps.Last();

            return currentStep.Sequence.Number;
        }

        /// <summary>
        /// Sorting here keeps the result right even for an unsorted list; null means every step has
        /// a nonzero completion count.
        /// </summary>
        SharedEntity GetNextUncompletedGacha(List<SharedEntity> gachaStepEntities) {
            return gachaStepEntities
                .OrderBy(e => e.Sequence.Number)
                .FirstOrDefault(step => step.CompletionCount.Value == 0);
        }

        /// <summary>
        /// Skips steps with no AttachedTo before reading the id, and sorts by sequence number so
        /// that Last in GetCurrentGachaStepIndex is the highest-numbered step.
        /// </summary>
        List<SharedEntity> GetGachaStepEntities(long gachaEntityId) {
            return EntityPool
                .GetEntities(typeof(GachaStep))
                .Where(s => s.HasAttachedTo() && s.AttachedTo.EntityId == gachaEntityId)
                .OrderBy(gs => gs.Sequence.Number)
                .ToList();
        }
    }
}
