/*
 * One tutorial particle step: when enabled, it plays its sound unless that is None, then activates
 * each listed object after its own delay and optionally destroys it later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex {
    public class TutorialParticles : MonoBehaviour
    {
        public GameObject[] GameObjects;
        public float[] Delays;
        public float[] RemoveDelay;
        public SoundEffect SoundEffect;

        private void OnEnable()
        {
            Play();
        }

        private void Play()
        {
            if (SoundEffect != SoundEffect.None)
            {
                AudioManager.Instance.PlayEffect(SoundEffect);
            }

            for (int i = 0; i < GameObjects.Length; i++)
            {
                // Delays and RemoveDelay are read at the same index as GameObjects, so both must
                // be at least as long.
                StartCoroutine(PlayDelayedCo(GameObjects[i], Delays[i], RemoveDelay[i]));
            }
        }

        private IEnumerator PlayDelayedCo(GameObject go, float delay, float removeDelay)
        {
            yield return new WaitForSeconds(delay);
            go.SetActive(true);

            // A removeDelay of zero or less leaves the object active.
            if (removeDelay > 0)
            {
                yield return new WaitForSeconds(removeDelay);
                Destroy(go);
            }
        }

        private void Awake()
        {
            // Awake runs before the first OnEnable, so every object starts hidden until its delay
            // passes.
            for (int i = 0; i < GameObjects.Length; i++)
            {
                GameObjects[i].SetActive(false);
            }
        }
    }
}
