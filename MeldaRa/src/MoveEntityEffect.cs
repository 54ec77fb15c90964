/*
 * Serializable effect data describing how an entity is moved, whom it targets and the chance that
 * the move happens.
 */
using System;

namespace MeldaRa {

    [Serializable]
    public class MoveEntityEffect : BaseEffect {
        public enum Type {
            HorizontallyAwayFromPlayer,
            ToRandomCorner,
            RandomGlobal,
            RandomSameBoard,
            PullToPlayer
        }

        public Type type;
        public EffectTarget EffectTarget;
        public double MoveChance;

        public MoveEntityEffect() {
        }
    }
}
