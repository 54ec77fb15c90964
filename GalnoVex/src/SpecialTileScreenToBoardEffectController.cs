/*
 * Pooled particle effect: it plays the system with all children, reports a duration set in the
 * inspector, and on return clears then stops the particles so a reused instance starts empty.
 */
using UnityEngine;

namespace GalnoVex
{
	public class SpecialTileScreenToBoardEffectController : EffectPoolObject
	{
		[SerializeField]
		private ParticleSystem particles;

		[SerializeField]
		private float effectDuration;

		public override void PlayEffect()
		{
			particles.Play(withChildren: true);
		}

		public override float EffectDuration()
		{
			return effectDuration;
		}

		public override void OnReturnedToPool()
		{
			particles.Clear(withChildren: true);
			particles.Stop(withChildren: true);
		}
	}
}
