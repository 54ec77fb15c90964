/*
 * Pooled effect that shows a text label alongside a particle system; DoEffect starts it, and
 * OnReturnedToPool clears and stops the particles.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class ParticleTextEffectController : EffectPoolObject
    {
        [SerializeField]
        private ParticleSystem Particles;
        [SerializeField]
        private Text Text;
        [SerializeField]
        private float effectDuration;

        /// <summary>
        /// Stops the particles on creation, so an instance stays idle until DoEffect.
        /// </summary>
        private void Awake()
        {
            StopEffect();
        }

        public void DoEffect(string text)
        {
            Text.text = text;
            Particles.Play(true);
        }

        public override void StopEffect()
        {
            Particles.Stop(true);
        }

        public override float EffectDuration()
        {
            return effectDuration;
        }

        /// <summary>
        /// Clear removes live particles and Stop halts emission, children included.
        /// </summary>
        public override void OnReturnedToPool()
        {
            Particles.Clear(true);
            Particles.Stop(true);
        }
    }
}
