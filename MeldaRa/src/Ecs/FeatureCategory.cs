/*
 * Serializable feature categories, where None is 0 and so is the default value.
 */
using System;
using MeldaRa.Ecs;

namespace MeldaRa.Ecs {
    [Serializable]
    public enum FeatureCategory {
		None,
        NewPlayerObjectives,
		Test,
        Gacha
    }
}
