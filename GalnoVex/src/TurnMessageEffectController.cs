/*
 * Pooled turn banner: DoEffect plays the particles and sets the message text. Awake and StopEffect
 * stop the particles, and return to the pool also clears them, so a reused banner starts empty.
 * The duration comes from the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class TurnMessageEffectController : EffectPoolObject
	{
		[SerializeField]
		private ParticleSystem particles;

		[SerializeField]
		private Text text;

		[SerializeField]
		private float effectDuration;

		public void DoEffect(string message)
		{
			particles.Play(withChildren: true);
			text.text = message;
		}

		public override void StopEffect()
		{
			particles.Stop(withChildren: true);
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

		private void Awake()
		{
			StopEffect();
		}
	}
}
