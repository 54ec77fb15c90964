/*
 * Plays the monster-ability billboard. Setup fills in the portrait, the uppercased ability name
 * and a "USED BY" line, then starts ShowAbilityCo. Awake has already set both canvas groups to
 * zero alpha, so the coroutine fades them in together on fixed steps, holds, fades them out, and
 * then raises onEffectEnded with this object. BillboardDisplay uses that call to destroy the copy
 * and hide the billboard.
 */
using System.Collections;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// Shows the monster portrait and ability name together. Both fade in, hold, fade out, and then
	/// end the effect.
	/// </summary>
	public class BillboardMonsterAbilityActivatedEffect : BillboardEffect
	{
		[SerializeField]
		private Text AbilityNameText;

		[SerializeField]
		private Text MonsterNameText;

		[SerializeField]
		private float TextFadeSpeed;

		[SerializeField]
		private float TextWaitBeforeFadeDelay;

		[SerializeField]
		private BillboardPlayerDisplay MonsterDisplay;

		private CanvasGroup TextCanvasGroup;

		private CanvasGroup MonsterCanvasGroup;

		public void Setup(MonsterData monsterData, MonsterAbility monsterAbility)
		{
			MonsterDisplay.Setup(CatalogImages.GetCardImage(monsterData.CardImage, ImageVariant.FaceForeground), monsterData.name);
			AbilityNameText.text = monsterAbility.name.ToUpper();
			MonsterNameText.text = string.Format("{0}{1}{2}", "USED BY ", monsterData.name.ToUpper(), "");
			StartCoroutine(ShowAbilityCo(monsterAbility, MonsterCanvasGroup, TextCanvasGroup));
		}

		private IEnumerator ShowAbilityCo(MonsterAbility monsterAbility, CanvasGroup monsterCanvasGroup, CanvasGroup textCanvasGroup)
		{
			// The loop is driven only by the text group, so the monster group follows the same
			// alpha steps.
			while (textCanvasGroup.alpha < 1f)
			{
				// Each step adds fixedDeltaTime times TextFadeSpeed. With 0.02 and 2 that is 0.04,
				// so the fade takes 25 steps. A TextFadeSpeed of zero keeps the loop from ending.
				monsterCanvasGroup.alpha += Time.fixedDeltaTime * TextFadeSpeed;
				textCanvasGroup.alpha += Time.fixedDeltaTime * TextFadeSpeed;
				yield return new WaitForFixedUpdate();
			}
			textCanvasGroup.alpha = 1f;
			monsterCanvasGroup.alpha = 1f;
			yield return new WaitForSeconds(TextWaitBeforeFadeDelay);
			while (textCanvasGroup.alpha > 0f)
			{
				textCanvasGroup.alpha -= Time.fixedDeltaTime * TextFadeSpeed;
				monsterCanvasGroup.alpha -= Time.fixedDeltaTime * TextFadeSpeed;
				yield return new WaitForFixedUpdate();
			}
			onEffectEnded(base.gameObject);
		}

		/// <summary>
		/// Awake runs before Setup, so both groups start hidden. Both objects need a CanvasGroup.
		/// </summary>
		private void Awake()
		{
			TextCanvasGroup = AbilityNameText.GetComponent<CanvasGroup>();
			MonsterCanvasGroup = MonsterDisplay.GetComponent<CanvasGroup>();
			TextCanvasGroup.alpha = 0f;
			MonsterCanvasGroup.alpha = 0f;
		}
	}
}
