/*
 * Plays the envelope-opening effect. A scene particle system is moved and played, then after 0.3 s
 * all child renderers fade out over half a second of fixed steps.
 */
using System.Collections;
using UnityEngine;

namespace GalnoVex
{
	public class GachaEnvelopeAnimationDisplay : MonoBehaviour
	{
		public void PlayEnvelopeOpenEffects()
		{
			StartCoroutine(FadeCo());
		}

		private IEnumerator FadeCo()
		{
			ParticleSystem envelopeParticles = GameObject.Find("GachaTransitionEffect").GetComponent<ParticleSystem>();
			// The effect sits higher (y 520) when this object's name contains "Three", otherwise
			// at y 120.
			envelopeParticles.transform.localPosition = new Vector2(0f, name.Contains("Three") ? 520 : 120);
			envelopeParticles.Play();
			yield return new WaitForSeconds(0.3f);
			for (float elapsed = 0f; elapsed < 0.5; elapsed += Time.fixedDeltaTime)
			{
				Renderer[] renderers = transform.GetComponentsInChildren<Renderer>(true);
				for (int i = 0; i < renderers.Length; i++)
				{
					Renderer rend = renderers[i];
					if (rend.material.HasProperty("_Color"))
					{
						// Removing 3 × fixedDeltaTime of alpha per step over 0.5 s removes about
						// 1.5 in total, so renderers reach full transparency after roughly a third
						// of a second. Accessing material gives each renderer its own material
						// instance.
						rend.material.color -= new Color(0f, 0f, 0f, Time.fixedDeltaTime * 3f);
					}
				}
				yield return new WaitForFixedUpdate();
			}
		}
	}
}
