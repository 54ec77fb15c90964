/*
 * Writes a deck's score, health and per-colour damage totals into text fields, rounded to whole
 * numbers with group separators. ShowPlusStats overwrites the same fields, except the score, with
 * values prefixed by "+", and they stay that way until Setup runs again.
 */
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
    public class MyDeckStatsDisplay : MonoBehaviour
    {
        [SerializeField]
        Text DeckScoreText;
        [SerializeField]
        Text HealthText;
        [SerializeField]
        Text RedText;
        [SerializeField]
        Text GreenText;
        [SerializeField]
        Text BlueText;
        [SerializeField]
        Text YellowText;
        [SerializeField]
        Text PurpleText;

        public void Setup(DeckData deckData)
        {
            // The n0 format uses the current culture; under an English culture, a score of 12345.6
            // shows as "(12,346)".
            DeckScoreText.text = string.Format("({0:n0})", deckData.GetDeckScore());
            HealthText.text = string.Format("{0:n0}", deckData.GetHealth());
            RedText.text = string.Format("{0:n0}", GetScoreByBmType(deckData, BmType.Red));
            GreenText.text = string.Format("{0:n0}", GetScoreByBmType(deckData, BmType.Green));
            BlueText.text = string.Format("{0:n0}", GetScoreByBmType(deckData, BmType.Blue));
            YellowText.text = string.Format("{0:n0}", GetScoreByBmType(deckData, BmType.Light));
            PurpleText.text = string.Format("{0:n0}", GetScoreByBmType(deckData, BmType.Dark));
        }

        public void ShowPlusStats(double hp, double red, double green, double blue, double yellow, double purple)
        {
            HealthText.text = string.Format("+{0:n0}", hp);
            RedText.text = string.Format("+{0:n0}", red);
            GreenText.text = string.Format("+{0:n0}", green);
            BlueText.text = string.Format("+{0:n0}", blue);
            YellowText.text = string.Format("+{0:n0}", yellow);
            PurpleText.text = string.Format("+{0:n0}", purple);
        }

        /// <summary>
        /// Adds up damage of one colour across staff cards only, so executive cards are not
        /// counted; staff cards with red damage 10 and 5 give 15.
        /// </summary>
        float GetScoreByBmType(DeckData deckData, BmType bmType)
        {
            float score = 0;
            deckData.GetStaffCards().ForEach(card => { score += card.GetDamageValue(bmType); });
            return score;
        }
    }
}
