/*
 * Shows, for each colour slot set up in the inspector, the sum over a card list of that colour's
 * attack from each card's ability data. Executive cards take their stats from executive ability
 * data and all other cards from card ability data. The two GetScoreUsingType overloads pick the
 * matching attack field for a colour. Scores are zeroed at the start of SetStats, so calling it
 * again with a new list replaces the totals rather than adding to them.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// One inspector slot: the colour it sums, its running total during SetStats, and the label
	/// that shows the total.
	/// </summary>
	[System.Serializable]
	internal class BmTypeValue
	{
		public BmType bmType;
		public float score;
		public Text text;
	}

	public class BattlePreparationDeckViewerStats : MonoBehaviour
	{
		[SerializeField] private BmTypeValue[] bmTypeValues;

		public void SetStats(List<ClientCard> cards)
		{
			foreach (var x in bmTypeValues)
			{
				x.score = 0;
			}

			foreach (var card in cards)
			{
				if (card.IsExecutiveCard())
				{
					var executiveCardAbility = StaticData.GetExecutiveAbilityById(card.AbilityId);
					foreach (var value in bmTypeValues)
					{
						value.score += GetScoreUsingType(value.bmType, executiveCardAbility);
					}
				}
				else
				{
					var DeckCardAbility = StaticData.GetCardAbilityById(card.AbilityId);
					foreach (var value in bmTypeValues)
					{
						value.score += GetScoreUsingType(value.bmType, DeckCardAbility);
					}
				}
			}

			foreach (var value in bmTypeValues)
			{
				// The plain "{0}" format prints the float as is, e.g. 12.5 shows "12.5" and 40
				// shows "40".
				value.text.text = string.Format("{0}", value.score);
			}
		}

		private BmTypeValue GetBmTypeValueFromBmType(BmType bmType)
		{
			// SingleOrDefault returns null when no slot has the colour and throws when two or more
			// slots share it.
			return bmTypeValues.ToList().SingleOrDefault(x => x.bmType == bmType);
		}

		private float GetScoreUsingType(BmType bmType, CardAbility cardAbility)
		{
			// hp is only the starting value and is returned solely for a colour none of the cases
			// below handle.
			var playerAttackPower = cardAbility.hp;

			switch (bmType)
			{
				case BmType.Dark:
					playerAttackPower = cardAbility.blackAttack;
					break;
				case BmType.Light:
					playerAttackPower = cardAbility.whiteAttack;
					break;
				case BmType.Green:
					playerAttackPower = cardAbility.greenAttack;
					break;
				case BmType.Blue:
					playerAttackPower = cardAbility.blueAttack;
					break;
				case BmType.Red:
					playerAttackPower = cardAbility.redAttack;
					break;
			}

			return playerAttackPower;
		}

		private float GetScoreUsingType(BmType bmType, ExecutiveAbility executiveAbility)
		{
			// Same mapping as the card overload, read from executive ability data instead.
			var playerAttackPower = executiveAbility.hp;

			switch (bmType)
			{
				case BmType.Dark:
					playerAttackPower = executiveAbility.blackAttack;
					break;
				case BmType.Light:
					playerAttackPower = executiveAbility.whiteAttack;
					break;
				case BmType.Green:
					playerAttackPower = executiveAbility.greenAttack;
					break;
				case BmType.Blue:
					playerAttackPower = executiveAbility.blueAttack;
					break;
				case BmType.Red:
					playerAttackPower = executiveAbility.redAttack;
					break;
			}

			return playerAttackPower;
		}
	}
}
