/*
 * Relation values are bits that combine, so Friend | Neutral is 5; StarRating numbers differ from
 * star counts.
 */
using System;

namespace MeldaRa {
	[Serializable]
	[Flags]
	public enum RelationType {
		Friend = 1,
		Enemy = 2,
		Neutral = 4
	}

	[Serializable]
	public enum SlotControllerType {
		PlayerControlled,
		AiControlled
	}

	[Serializable]
	public enum StarRating {
		Three,
		Four,
		Five,
		One,
		Two
	}
}
