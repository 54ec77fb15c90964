/*
 * Drives one gacha card's reveal. A white glow plays, then after a delay a spin animation on the
 * Animator runs while the card stays hidden. The card then fades in with normal or rare particles.
 * The container must be set before the fade-in starts, because the fade-in reads its duplicate
 * flag. Both coroutine handles are kept so the reveal can be restarted or halted.
 */
using System.Collections;
using UnityEngine;
using MeldaRa;

namespace GalnoVex
{
	public class GachaCardSpinDisplay : MonoBehaviour
	{
		[SerializeField]
		private Animator Animator;

		[SerializeField]
		private MyCardDisplay CardDisplay;

		[SerializeField]
		private ParticleSystem WhiteGlowParticles;

		[SerializeField]
		private ParticleSystem NormalCardParticles;

		[SerializeField]
		private ParticleSystem RareCardParticles;

		/// <summary>
		/// Cleared when the fade completes, so FinishProcessing only stops a fade that is still
		/// running.
		/// </summary>
		private Coroutine FadeInCoroutine;

		private Coroutine PlayAnimationCoroutine;

		private GachaCardDisplayController.GachaCardDisplayContainer CardDisplayContainer;

		public void FinishProcessing()
		{
			// Halts any pending reveal and fade, and clears the card particles. It does not stop
			// the white glow.
			if (PlayAnimationCoroutine != null)
			{
				StopCoroutine(PlayAnimationCoroutine);
				PlayAnimationCoroutine = null;
			}
			if (FadeInCoroutine != null)
			{
				StopCoroutine(FadeInCoroutine);
				FadeInCoroutine = null;
			}
			StopParticleEffects();
		}

		public void PlayAnimation()
		{
			if (PlayAnimationCoroutine != null)
			{
				StopCoroutine(PlayAnimationCoroutine);
			}
			PlayAnimationCoroutine = StartCoroutine(PlayAnimationCo());
		}

		public float GetAnimationLength()
		{
			// Reports the length of the controller's first clip only, so the controller's clip
			// order decides what callers wait for.
			return Animator.runtimeAnimatorController.animationClips[0].length;
		}

		public void SetCardContainer(GachaCardDisplayController.GachaCardDisplayContainer container)
		{
			CardDisplayContainer = container;
		}

		public void ShowCardDisplay()
		{
			if (FadeInCoroutine != null)
			{
				StopCoroutine(FadeInCoroutine);
			}
			FadeInCoroutine = StartCoroutine(FadeCardInCo());
		}

		public void BeginSpinAnimation()
		{
			StopParticleEffects();
			CardDisplay.CanvasGroup.alpha = 0f;
		}

		public void ShowWhiteGlow()
		{
			WhiteGlowParticles.Play();
		}

		public void StopParticleEffects(bool clear = true)
		{
			RareCardParticles.Stop();
			NormalCardParticles.Stop();
			if (clear)
			{
				// Clear removes live particles at once. Passing false lets already emitted
				// particles finish naturally.
				RareCardParticles.Clear();
				NormalCardParticles.Clear();
			}
		}

		private IEnumerator PlayAnimationCo()
		{
			WhiteGlowParticles.Play(true);
			CardDisplay.CanvasGroup.alpha = 0f;
			// The card is hidden and the glow runs for 1.25 s before the "Take 001" state starts.
			yield return new WaitForSeconds(1.25f);
			Animator.Play("Take 001");
		}

		private IEnumerator FadeCardInCo()
		{
			// Only a new (non-duplicate) five-star card gets the rare particles; duplicates always
			// get the normal ones, whatever their rating.
			if (!CardDisplayContainer.IsDuplicate)
			{
				if (CardDisplay.ClientCard.GetAbility().StarRating == StarRating.Five)
				{
					RareCardParticles.Play();
				}
				else
				{
					NormalCardParticles.Play();
				}
			}
			else
			{
				NormalCardParticles.Play();
			}
			float fadeSpeed = 0.1f;
			// Raises alpha by 0.1 per fixed update, so a card starting at 0 becomes fully opaque
			// after about ten physics steps.
			while (CardDisplay.CanvasGroup.alpha < 1f)
			{
				CardDisplay.CanvasGroup.alpha += fadeSpeed;
				yield return new WaitForFixedUpdate();
			}
			FadeInCoroutine = null;
		}
	}
}
