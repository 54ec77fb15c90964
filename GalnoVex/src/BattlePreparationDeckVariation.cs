/*
 * Resizes a row of images into a bar whose segments are proportional to a card list's summed
 * damage per colour. The total width of the row stays what it was before the call.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class BattlePreparationDeckVariation : MonoBehaviour
	{
		[SerializeField] private Image[] deckVariations;

		private float GetScoreByBmType(List<ClientCard> cards, BmType bmType)
		{
			var score = 0f;

			cards.ForEach(card => { score += card.GetDamageValue(bmType); });

			return score;
		}

		public void CreateBar(List<ClientCard> cards)
		{
			// The images are matched to these totals by position in Values at the loop below, so
			// the image array is laid out to follow the entries as added here.
			var deckScores = new Dictionary<BmType, float>
			{
				{BmType.Red, GetScoreByBmType(cards, BmType.Red)},
				{BmType.Blue, GetScoreByBmType(cards, BmType.Blue)},
				{BmType.Green, GetScoreByBmType(cards, BmType.Green)},
				{BmType.Dark, GetScoreByBmType(cards, BmType.Dark)},
				{BmType.Light, GetScoreByBmType(cards, BmType.Light)}
			};

			float totalWidth = 0f;
			deckVariations.ToList().ForEach(x => { totalWidth += x.rectTransform.sizeDelta.x; });

			var total = 0f;
			deckScores.Values.ToList().ForEach(x => total += x);
			// With no damage at all the images keep their current widths, since dividing by a zero
			// total would give NaN widths.
			if (total == 0f)
			{
				return;
			}

			for (int it = 0; it < deckVariations.Length; it++)
			{
				// Example: total width 300 and Red 10, Blue 20, other colours 0 give total 30. The
				// first image becomes 100 wide, the second 200, and the rest 0.
				deckVariations[it].rectTransform.sizeDelta = new Vector2(totalWidth * (deckScores.Values.ToList()[it] / total), deckVariations[it].rectTransform.sizeDelta.y);
			}
		}
	}
}
