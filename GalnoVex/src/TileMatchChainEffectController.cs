/*
 * Pooled chain effect that plays its particles and one sound through AudioManager and reports two
 * seconds. Awake stops the particles so a new instance shows nothing until PlayEffect, and return
 * to the pool clears them.
 */
using UnityEngine;

namespace GalnoVex
{
	public class TileMatchChainEffectController : EffectPoolObject
	{
		[SerializeField]
		private ParticleSystem particles;

		[SerializeField]
		private AudioClip audioClip;

		public void PlayEffect(int chainCount)
		{
			particles.Play(withChildren: true);
			AudioManager.Instance.PlayAudioClip(audioClip);
		}

		public override float EffectDuration()
		{
			return 2f;
		}

		public override void OnReturnedToPool()
		{
			particles.Clear(withChildren: true);
			particles.Stop(withChildren: true);
		}

		private void Awake()
		{
			particles.Stop(withChildren: true);
		}
	}
}
