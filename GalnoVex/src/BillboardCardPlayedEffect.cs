/*
 * Shows a card played to the board: it fades the card and its name in, waits, fades the name out,
 * then slides the card right while fading it for half a second and reports the end through
 * onEffectEnded. Awake must run before Setup so the canvas groups exist and start at zero.
 */
using System.Collections;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class BillboardCardPlayedEffect : BillboardEffect
	{
		[SerializeField]
		private MyCardDisplay CardDisplay;

		[SerializeField]
		private Text CardNameText;

		[SerializeField]
		private float CardMovespeed;

		[SerializeField]
		private float CardFadeSpeed;

		[SerializeField]
		private float CardWaitBeforeMoveDelay;

		[SerializeField]
		private float CardNameFadeSpeed;

		private CanvasGroup CardDisplayCanvasGroup;

		private CanvasGroup CardNameCanvasGroup;

		public void Setup(Ability ability)
		{
			// The coroutine's first step runs immediately, but it only touches alpha, so the card
			// content filled in next is in place before anything is visible.
			StartCoroutine(SwooshCo());
			CardDisplay.Show(ability, true);
			CardNameText.text = ability.name;
		}

		private IEnumerator SwooshCo()
		{
			while (CardDisplayCanvasGroup.alpha < 1f)
			{
				CardDisplayCanvasGroup.alpha += Time.fixedDeltaTime * CardFadeSpeed;
				CardNameCanvasGroup.alpha += Time.fixedDeltaTime * CardFadeSpeed;
				yield return new WaitForFixedUpdate();
			}
			CardDisplayCanvasGroup.alpha = 1f;
			CardNameCanvasGroup.alpha = 1f;
			yield return new WaitForSeconds(CardWaitBeforeMoveDelay);
			while (CardNameCanvasGroup.alpha > 0f)
			{
				CardNameCanvasGroup.alpha -= Time.fixedDeltaTime * CardNameFadeSpeed;
				yield return new WaitForFixedUpdate();
			}
			// A fixed 0.5s slide: alpha drops by 3 per second, so it reaches zero after about
			// 0.33s. The card moves CardMovespeed times 0.5 units.
			float timeLeft = 0.5f;
			while (timeLeft > 0f)
			{
				CardDisplayCanvasGroup.alpha -= Time.fixedDeltaTime * 3f;
				base.transform.position += Vector3.right * Time.fixedDeltaTime * CardMovespeed;
				timeLeft -= Time.fixedDeltaTime;
				yield return new WaitForFixedUpdate();
			}
			onEffectEnded(base.gameObject);
		}

		private void Awake()
		{
			CardDisplayCanvasGroup = CardDisplay.GetComponent<CanvasGroup>();
			CardNameCanvasGroup = CardNameText.GetComponent<CanvasGroup>();
			CardDisplayCanvasGroup.alpha = 0f;
			CardNameCanvasGroup.alpha = 0f;
		}
	}
}
