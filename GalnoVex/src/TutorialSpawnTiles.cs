/*
 * Fades a set of tile images in when enabled, each after its own delay and at its own local
 * position. Delays and Positions may be shorter than Images; a missing entry means no delay or the
 * origin.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex {
    public class TutorialSpawnTiles : MonoBehaviour
    {
        public Image[] Images;
        public float[] Delays;
        public List<Vector3> Positions;

        private void OnEnable()
        {
            Play();
        }

        private void Play()
        {
            for (int i = 0; i < Images.Length; i++)
            {
                StartCoroutine(PlayDelayedCo(i));
            }
        }

        private IEnumerator PlayDelayedCo(int index)
        {
            Image image = Images[index];

            float delay = 0f;
            if (index < Delays.Length)
            {
                delay = Delays[index];
            }

            Vector3 position = Vector3.zero;
            if (index < Positions.Count)
            {
                position = Positions[index];
            }

            yield return new WaitForSeconds(delay);

            // Alpha rises by fixedDeltaTime / 0.25 per fixed step, so the fade lasts about 0.25 s;
            // at 0.02 that is 0.08 per step, or 13 steps.
            float speed = Time.fixedDeltaTime / 0.25f;

            image.transform.localPosition = position;

            while (image.color.a < 1f)
            {
                image.color += new Color(0f, 0f, 0f, speed);
                yield return new WaitForFixedUpdate();
            }
        }

        private void Awake()
        {
            for (int i = 0; i < Images.Length; i++)
            {
                // Alpha is cleared only here, so on a later enable, images already at full alpha
                // are placed but not faded again.
                Images[i].color = new Color(1f, 1f, 1f, 0f);
            }
        }
    }
}
