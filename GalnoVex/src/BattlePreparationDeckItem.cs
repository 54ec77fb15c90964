/*
 * Fills one deck entry of the battle preparation view: the deck's name, its score rounded to a
 * whole number, the colour bar built from the card list and, on the item that has one, the
 * per-colour stats panel.
 */
using System.Collections.Generic;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class BattlePreparationDeckItem : MonoBehaviour
	{
		[SerializeField] private Text nameText;
		[SerializeField] private Text scoreText;
		[SerializeField] private BattlePreparationDeckVariation deckVariation;
		/// <summary>
		/// Set on the centred item only: the shown deck's attack per colour.
		/// </summary>
		[SerializeField] private BattlePreparationDeckViewerStats deckViewerStats;

		public void UpdateDeck(DeckData deckData, List<ClientCard> cards)
		{
			nameText.text = deckData.Name;
			// The "0" format rounds to no decimals, so a score of 1234.6 shows as "1235".
			scoreText.text = string.Format("{0:0}", deckData.GetDeckScore());
			deckVariation.CreateBar(cards);
			if (deckViewerStats != null)
			{
				deckViewerStats.SetStats(cards);
			}
		}
	}
}
