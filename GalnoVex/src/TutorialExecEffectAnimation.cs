/*
 * Plays the executive effect's particle systems and shows each damage text with a fixed "40"
 * label; Instance lets TutorialParticleController start it.
 */
using UnityEngine;

namespace GalnoVex {
    public class TutorialExecEffectAnimation : MonoBehaviour
    {
        public static TutorialExecEffectAnimation Instance;

        public ParticleSystem[] particles;
        public BoardTextEffectController[] damageTexts;

        public void Play() 
        {
            foreach (ParticleSystem particle in particles) 
            {
                particle.Play();
            }

            foreach (BoardTextEffectController damageText in damageTexts) 
            {
                damageText.gameObject.SetActive(true);
                damageText.DoEffect("40", Vector2.up);
            }
        }

        private void Awake() 
        {
            Instance = this;
        }
    }
}
