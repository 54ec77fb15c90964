/*
 * Shows which card a player activated, either alone with a "USED BY" caption or as an
 * attacker-versus-defender scene with a random particle effect. Each Setup overload picks the
 * layout and fills the defender if there is one. SetupPlayerAndCard then fills the attacker and
 * the card, and ShowCardCo fades the card in; in attack mode ShowCardCo also starts AttackCo,
 * which runs in parallel. Awake must have run first, so that the canvas groups are cached and
 * start at alpha zero. Completion goes through onEffectEnded, called from ShowCardCo in card-only
 * mode and from AttackCo otherwise.
 */
using System.Collections;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class BillboardCardActivatedEffect : BillboardEffect
	{
		[SerializeField]
		private GameObject OnlyCardGo;

		[SerializeField]
		private GameObject AttackGo;

		[SerializeField]
		private MyCardDisplay CardDisplay;

		[SerializeField]
		private Text CardNameText;

		[SerializeField]
		private Text PlayerNameText;

		[SerializeField]
		private MyCardDisplay CardOnlyCardDisplay;

		[SerializeField]
		private Text CardOnlyCardNameText;

		[SerializeField]
		private Text CardOnlyPlayerNameText;

		[SerializeField]
		private float CardFadeSpeed;

		[SerializeField]
		private float CardWaitBeforeFadeDelay;

		[SerializeField]
		private BillboardPlayerDisplay AttackingPlayerDisplay;

		[SerializeField]
		private BillboardPlayerDisplay DefendingPlayerDisplay;

		[SerializeField]
		private EffectDelayContainer[] Attacks;

		[SerializeField]
		private EffectDelayContainer[] Supports;

		[SerializeField]
		private float AttackerPulseAmount;

		[SerializeField]
		private float AttackerPulseSpeed;

		[SerializeField]
		private float PlayerFadeInSpeed;

		private CanvasGroup CardDisplayCanvasGroup;

		private CanvasGroup CardNameCanvasGroup;

		private CanvasGroup CardOnlyCardDisplayCanvasGroup;

		private CanvasGroup CardOnlyCardNameCanvasGroup;

		private CanvasGroup AttackingPlayerCanvas;

		private CanvasGroup DefendingPlayerCanvas;

		/// <summary>
		/// Set by each Setup overload before SetupPlayerAndCard and ShowCardCo read it; true
		/// selects the OnlyCardGo layout, false the AttackGo layout.
		/// </summary>
		private bool OnlyShowCard;

		/// <summary>
		/// Card-only variant with no defender; BillboardDisplay uses it for executive cards.
		/// </summary>
		public void Setup(ClientPlayer clientPlayer, Ability ability)
		{
			OnlyShowCard = true;
			OnlyCardGo.SetActive(true);
			AttackGo.SetActive(false);
			SetupPlayerAndCard(clientPlayer, ability);
			StartCoroutine(ShowCardCo(ability, CardOnlyCardDisplayCanvasGroup, CardOnlyCardNameCanvasGroup));
		}

		/// <summary>
		/// The defender is a monster: its portrait is the card image from static monster data, and
		/// its name is uppercased.
		/// </summary>
		public void Setup(ClientPlayer clientPlayer, ClientMonster monster, Ability ability)
		{
			OnlyShowCard = false;
			OnlyCardGo.SetActive(false);
			AttackGo.SetActive(true);
			MonsterData monsterById = StaticData.GetMonsterById(monster.Id);
			DefendingPlayerDisplay.Setup(CatalogImages.GetCardImage(monsterById.CardImage, ImageVariant.Card), monster.name.ToUpper());
			SetupPlayerAndCard(clientPlayer, ability);
			StartCoroutine(ShowCardCo(ability, CardDisplayCanvasGroup, CardNameCanvasGroup));
		}

		/// <summary>
		/// The defender is another player, shown with the face portrait and nickname.
		/// </summary>
		public void Setup(ClientPlayer clientPlayer, ClientPlayer enemy, Ability ability)
		{
			OnlyShowCard = false;
			OnlyCardGo.SetActive(false);
			AttackGo.SetActive(true);
			DefendingPlayerDisplay.Setup(CatalogImages.GetCardImage(enemy.Portrait(), ImageVariant.FaceForeground), enemy.Nickname);
			SetupPlayerAndCard(clientPlayer, ability);
			StartCoroutine(ShowCardCo(ability, CardDisplayCanvasGroup, CardNameCanvasGroup));
		}

		/// <summary>
		/// The caption uses ConnectedPlayerNickname whenever ConnectedPlayerPortraitId is
		/// non-empty, otherwise the player's own Nickname; with an empty id and nickname "ana" it
		/// reads "USED BY ANA". The third format argument is an empty string.
		/// </summary>
		private void SetupPlayerAndCard(ClientPlayer player, Ability ability)
		{
			AttackingPlayerDisplay.Setup(CatalogImages.GetCardImage(player.Portrait(), ImageVariant.FaceForeground), player.Nickname);
			if (OnlyShowCard)
			{
				CardOnlyCardDisplay.Show(ability, true);
				CardOnlyCardNameText.text = ability.name.ToUpper();
				CardOnlyPlayerNameText.text = string.Format("{0}{1}{2}", "USED BY ", (string.IsNullOrEmpty(player.ConnectedPlayerPortraitId) ? player.Nickname.ToUpper() : player.ConnectedPlayerNickname.ToUpper()), "");
			}
			else
			{
				CardDisplay.Show(ability, true);
				CardNameText.text = ability.name.ToUpper();
				PlayerNameText.text = string.Format("{0}{1}{2}", "USED BY ", (string.IsNullOrEmpty(player.ConnectedPlayerPortraitId) ? player.Nickname.ToUpper() : player.ConnectedPlayerNickname.ToUpper()), "");
			}
		}

		/// <summary>
		/// Raises AttackingPlayerCanvas together with the card, and that alpha is what AttackCo
		/// waits on. At CardFadeSpeed 2 with fixedDeltaTime 0.02, each step adds 0.04, so the fade
		/// takes 25 steps (0.5s). The loop ends on the card's alpha only, so card and name are then
		/// set to exactly 1.
		/// </summary>
		private IEnumerator ShowCardCo(Ability ability, CanvasGroup cardCanvasGroup, CanvasGroup cardNameCanvasGroup)
		{
			if (!OnlyShowCard)
			{
				StartCoroutine(AttackCo(ability));
			}
			while (cardCanvasGroup.alpha < 1f)
			{
				AttackingPlayerCanvas.alpha += Time.fixedDeltaTime * CardFadeSpeed;
				cardCanvasGroup.alpha += Time.fixedDeltaTime * CardFadeSpeed;
				cardNameCanvasGroup.alpha += Time.fixedDeltaTime * CardFadeSpeed;
				yield return new WaitForFixedUpdate();
			}
			cardCanvasGroup.alpha = 1f;
			cardNameCanvasGroup.alpha = 1f;
			yield return new WaitForSeconds(CardWaitBeforeFadeDelay);
			// In attack mode nothing more happens here, because AttackCo reports the end.
			if (OnlyShowCard)
			{
				yield return new WaitForSeconds(0.5f);
				onEffectEnded(base.gameObject);
			}
		}

		/// <summary>
		/// Waits until ShowCardCo has brought the attacker to full alpha, fading the defender in
		/// only for the Attack subtype. Then it plays one entry picked at random from Attacks or
		/// Supports. The integer Random.Range excludes its upper bound, so the index runs from 0 to
		/// Length-1, and the chosen array must be non-empty. The entry's delay is held before the
		/// fade-out.
		/// </summary>
		private IEnumerator AttackCo(Ability ability)
		{
			while (AttackingPlayerCanvas.alpha < 1f)
			{
				if (ability.CardSubType == CardSubType.Attack)
				{
					DefendingPlayerCanvas.alpha += Time.fixedDeltaTime * PlayerFadeInSpeed;
				}
				yield return new WaitForFixedUpdate();
			}
			if (ability.CardSubType == CardSubType.Attack)
			{
				int numAttack = UnityEngine.Random.Range(0, Attacks.Length);
				Attacks[numAttack].effect.GetComponent<ParticleSystem>().Play();
				yield return new WaitForSeconds(Attacks[numAttack].delay);
			}
			else
			{
				int numSupport = UnityEngine.Random.Range(0, Supports.Length);
				Supports[numSupport].effect.GetComponent<ParticleSystem>().Play();
				yield return new WaitForSeconds(Supports[numSupport].delay);
			}
			// Fades the attacker out, and the defender too for attacks, then reports the end.
			while (AttackingPlayerCanvas.alpha > 0f)
			{
				AttackingPlayerCanvas.alpha -= Time.fixedDeltaTime * PlayerFadeInSpeed;
				if (ability.CardSubType == CardSubType.Attack)
				{
					DefendingPlayerCanvas.alpha -= Time.fixedDeltaTime * PlayerFadeInSpeed;
				}
				yield return new WaitForFixedUpdate();
			}
			onEffectEnded(base.gameObject);
		}

		/// <summary>
		/// Scales up to localScale times AttackerPulseAmount at AttackerPulseSpeed per fixed step,
		/// then back at half that speed. For example, scale 1, amount 1.2 and speed 0.05 take 4
		/// steps up and 8 down. MoveTowards lands exactly on its target, so both loops end.
		/// </summary>
		private IEnumerator PulseCo(Transform trans)
		{
			Vector3 targetSize = trans.localScale * AttackerPulseAmount;
			Vector3 originalSize = trans.localScale;
			while (trans.localScale != targetSize)
			{
				trans.localScale = Vector3.MoveTowards(trans.localScale, targetSize, AttackerPulseSpeed);
				yield return new WaitForFixedUpdate();
			}
			while (trans.localScale != originalSize)
			{
				trans.localScale = Vector3.MoveTowards(trans.localScale, originalSize, AttackerPulseSpeed / 2f);
				yield return new WaitForFixedUpdate();
			}
		}

		/// <summary>
		/// Every referenced display and text must carry a CanvasGroup; the zero alphas set here are
		/// what the fade loops count up from.
		/// </summary>
		private void Awake()
		{
			CardDisplayCanvasGroup = CardDisplay.GetComponent<CanvasGroup>();
			CardNameCanvasGroup = CardNameText.GetComponent<CanvasGroup>();
			CardOnlyCardDisplayCanvasGroup = CardOnlyCardDisplay.GetComponent<CanvasGroup>();
			CardOnlyCardNameCanvasGroup = CardOnlyCardNameText.GetComponent<CanvasGroup>();
			AttackingPlayerCanvas = AttackingPlayerDisplay.GetComponent<CanvasGroup>();
			DefendingPlayerCanvas = DefendingPlayerDisplay.GetComponent<CanvasGroup>();
			CardDisplayCanvasGroup.alpha = 0f;
			CardNameCanvasGroup.alpha = 0f;
			CardOnlyCardDisplayCanvasGroup.alpha = 0f;
			CardOnlyCardNameCanvasGroup.alpha = 0f;
			AttackingPlayerCanvas.alpha = 0f;
			DefendingPlayerCanvas.alpha = 0f;
		}
	}
}
