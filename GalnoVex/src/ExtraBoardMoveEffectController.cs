/*
 * Plays particles and a floating text label together for a pooled board event. The label's local
 * position is recorded in Awake and restored before each DoEffect. This matters because the text's
 * float coroutine moves the label, and without the reset each reuse would start where the last one
 * stopped.
 */
using UnityEngine;

namespace GalnoVex
{
    public class ExtraBoardMoveEffectController : EffectPoolObject
    {
        [SerializeField]
        private ParticleSystem Particles;

        [SerializeField]
        private BoardTextEffectController BoardTextEffect;

        [SerializeField]
        private float effectDuration;

        private Vector3 textStartPosition;

        public void DoEffect(string text)
        {
            BoardTextEffect.transform.localPosition = textStartPosition;
            BoardTextEffect.DoEffect(text, Vector2.up);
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

        public override void OnReturnedToPool()
        {
            Particles.Clear(true);
            Particles.Stop(true);
        }

        private void Awake()
        {
            StopEffect();
            // Must run after BoardTextEffect is assigned in the inspector; this is the spot each
            // DoEffect snaps back to.
            textStartPosition = BoardTextEffect.transform.localPosition;
        }

    }
}
