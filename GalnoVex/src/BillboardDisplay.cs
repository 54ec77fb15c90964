/*
 * Drives one billboard. It clones effect templates, switches the billboard particle object on
 * while an effect runs, and when the effect reports its end destroys the clone, switches the
 * billboard off and raises OnEffectEnded, which BillboardController listens to.
 */
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;

namespace GalnoVex
{
	public class BillboardDisplay : MonoBehaviour
	{
		public delegate void OnEffectEndedEvent();

		[SerializeField]
		private ParticleSystem BillboardEffect;

		[SerializeField]
		private BillboardCardPlayedEffect CardPlayedEffect;

		[SerializeField]
		private BillboardCardActivatedEffect CardActivatedEffect;

		[SerializeField]
		private BillboardAttackEffect AttackEffect;

		[SerializeField]
		private BillboardMonsterAbilityActivatedEffect MonsterAbilityEffect;

		/// <summary>
		/// Starts as an empty delegate, so raising it with no subscribers does not hit a null
		/// delegate.
		/// </summary>
		public OnEffectEndedEvent OnEffectEnded = delegate
		{
		};

		private void EnableBillboard()
		{
			BillboardEffect.gameObject.SetActive(value: true);
		}

		private void DisableBillboard()
		{
			BillboardEffect.gameObject.SetActive(value: false);
		}

		private void OnParticleEffectEnded(GameObject go)
		{
			Object.Destroy(go);
			DisableBillboard();
			OnEffectEnded();
		}

		/// <summary>
		/// The clone is placed under the template's parent with the same local scale and position,
		/// then activated. It is subscribed to before the caller runs Setup, so the end of the
		/// effect is always caught.
		/// </summary>
		private T SpawnEffect<T>(T prefab) where T : BillboardEffect
		{
			EnableBillboard();
			T effect = Object.Instantiate(prefab);
			effect.transform.SetParent(prefab.transform.parent);
			effect.transform.localScale = prefab.transform.localScale;
			effect.transform.localPosition = prefab.transform.localPosition;
			effect.gameObject.SetActive(value: true);
			effect.onEffectEnded += OnParticleEffectEnded;
			return effect;
		}

		public void DoCardPlayedToBoardEffect(Ability ability)
		{
			BillboardCardPlayedEffect billboardCardPlayedEffect = SpawnEffect(CardPlayedEffect);
			billboardCardPlayedEffect.Setup(ability);
		}

		/// <summary>
		/// Pvp2 uses the first player of the opponent team as defender, and PveSingle uses the main
		/// player's board monster. Other game types spawn the effect without calling Setup.
		/// </summary>
		public void DoCardActivatedEffect(int gameEntityId, Ability ability)
		{
			ClientPlayer playerById = ClientContext.Default().ClientGame.GetPlayerById(gameEntityId);
			BillboardCardActivatedEffect billboardCardActivatedEffect = SpawnEffect(CardActivatedEffect);
			switch (ClientContext.Default().ClientGame.GameType)
			{
			case GameType.Pvp2:
			{
				ClientPlayer defender = ClientContext.Default().ClientGame.GetOpponentTeam().Players[0];
				billboardCardActivatedEffect.Setup(playerById, defender, ability);
				break;
			}
			case GameType.PveSingle:
			{
				ClientMonster mainPlayerBoardMonster = ClientContext.Default().ClientGame.GetMainPlayerBoardMonster();
				billboardCardActivatedEffect.Setup(playerById, mainPlayerBoardMonster, ability);
				break;
			}
			}
		}

		public void DoExecutiveCardActivatedEffect(int gameEntityId, Ability ability)
		{
			ClientPlayer playerById = ClientContext.Default().ClientGame.GetPlayerById(gameEntityId);
			BillboardCardActivatedEffect billboardCardActivatedEffect = SpawnEffect(CardActivatedEffect);
			billboardCardActivatedEffect.Setup(playerById, ability);
		}

		public void DoAttackEffect(DamageResultInfo info)
		{
			BillboardAttackEffect billboardAttackEffect = SpawnEffect(AttackEffect);
			billboardAttackEffect.SetupAttack(info);
		}

		public void DoMonsterAbilityEffect(MonsterData monsterData, MonsterAbility monsterAbility)
		{
			BillboardMonsterAbilityActivatedEffect billboardMonsterAbilityActivatedEffect = SpawnEffect(MonsterAbilityEffect);
			billboardMonsterAbilityActivatedEffect.Setup(monsterData, monsterAbility);
		}
	}
}
