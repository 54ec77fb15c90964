/*
 * Plays, stops and clears a particle effect for the pool. It can also make the effect keep a
 * steady real-time speed when the game's time scale changes. That option is set by one flag, which
 * decides both whether Awake gathers the child particle systems and whether TimeChanged adjusts
 * them.
 */
using UnityEngine;

namespace GalnoVex
{
    public class GenericEffectController : EffectPoolObject
    {
        [SerializeField]
        private ParticleSystem particles;

        [SerializeField]
        private float effectDuration;

        [SerializeField]
        private bool ignoreTimescale;

        /// <summary>
        /// Filled only when ignoreTimescale is set; TimeChanged checks the same flag before reading
        /// it.
        /// </summary>
        private ParticleSystem[] allParticles;

        public override void TimeChanged()
        {
            // TimeChanged does nothing unless ignoreTimescale is set, so effects without it follow
            // the game's time scale.
            if (ignoreTimescale)
            {
                for (int i = 0; i < allParticles.Length; i++)
                {
                    ParticleSystem.MainModule main = allParticles[i].main;
                    // Scales simulation against the time scale, e.g. 0.5 time scale gives 2x
                    // simulation speed; a time scale of 0 switches to unscaled time at normal speed.
                    bool paused = Time.timeScale <= 0f;
                    main.useUnscaledTime = paused;
                    main.simulationSpeed = paused ? 1f : 1 / Time.timeScale;
                }
            }
        }

        public override void PlayEffect()
        {
            particles.Play(true);
        }

        public override void StopEffect()
        {
            particles.Stop(true);
        }

        public override float EffectDuration()
        {
            return effectDuration;
        }

        public override void OnReturnedToPool()
        {
            particles.Clear(true);
            particles.Stop(true);
        }

        private void Awake()
        {
            if(ignoreTimescale)
            {
                // Includes the main particle system and every child, so each one gets the
                // time-scale adjustment.
                allParticles = GetComponentsInChildren<ParticleSystem>();
            }
            StopEffect();
        }
    }
}
