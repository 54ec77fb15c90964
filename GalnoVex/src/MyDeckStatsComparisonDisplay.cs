/*
 * Shows how switching from one deck to another would change its stats. Setup hands the current
 * deck to an embedded MyDeckStatsDisplay for its absolute values. It then works out new minus
 * current for deck score, health and five colour damage totals, and writes each difference as a
 * rich-text string into its own Text field. The colour totals come from GetScoreByBmType and are
 * computed the same way for both decks, so their differences are comparable. No state is kept
 * between calls, so each Setup fully rewrites every field.
 */
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
    /// <summary>
    /// Shows one deck's stats plus the change from the current deck to the new deck for each stat.
    /// </summary>
    public class MyDeckStatsComparisonDisplay : MonoBehaviour
    {
        [SerializeField]
        MyDeckStatsDisplay CurrentDeckStatsDisplay;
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

        /// <summary>
        /// Both decks must be non-null, since getters are called on each of them. Every stat is
        /// recomputed from the decks on each call.
        /// </summary>
        public void Setup(DeckData currentDeckData, DeckData newDeckData)
        {
            // The embedded display shows the current deck's own totals, while the Text fields
            // below show only the differences.
            CurrentDeckStatsDisplay.Setup(currentDeckData);

            // These are used as the tag colour for losses and gains; zero uses the named colour
            // white.
            string c_red = "#fe6d6d";
            string c_green = "#93ff72";

            float scoreDif = GetScoreDifference(currentDeckData.GetDeckScore(), newDeckData.GetDeckScore());
            // Positive values get a "+" and green, negative values red (their own minus sign comes
            // from the format), and zero is white with no sign. For example, a change of 1234.6
            // shows as "+1,235".
            DeckScoreText.text = string.Format("<color={0}>{1}{2:n0}</color>",
                scoreDif < 0 ? c_red : scoreDif > 0 ? c_green : "white",
                scoreDif >= 0 ? (scoreDif > 0 ? "+" : string.Empty) : string.Empty,
                scoreDif);

            // scoreDif is reused for each stat in turn. For example, health going from 500 to 450
            // gives -50, which shows in red as "-50".
            scoreDif = GetScoreDifference(currentDeckData.GetHealth(), newDeckData.GetHealth());
            HealthText.text = string.Format("<color={0}>{1}{2:n0}</color>",
                scoreDif < 0 ? c_red : scoreDif > 0 ? c_green : "white",
                scoreDif >= 0 ? (scoreDif > 0 ? "+" : string.Empty) : string.Empty,
                scoreDif);

            scoreDif = GetScoreDifference(GetScoreByBmType(currentDeckData, BmType.Red), GetScoreByBmType(newDeckData, BmType.Red));
            RedText.text = string.Format("<color={0}>{1}{2:n0}</color>",
                scoreDif < 0 ? c_red : scoreDif > 0 ? c_green : "white",
                scoreDif >= 0 ? (scoreDif > 0 ? "+" : string.Empty) : string.Empty,
                scoreDif);

            scoreDif = GetScoreDifference(GetScoreByBmType(currentDeckData, BmType.Green), GetScoreByBmType(newDeckData, BmType.Green));
            GreenText.text = string.Format("<color={0}>{1}{2:n0}</color>",
                scoreDif < 0 ? c_red : scoreDif > 0 ? c_green : "white",
                scoreDif >= 0 ? (scoreDif > 0 ? "+" : string.Empty) : string.Empty,
                scoreDif);

            scoreDif = GetScoreDifference(GetScoreByBmType(currentDeckData, BmType.Blue), GetScoreByBmType(newDeckData, BmType.Blue));
            BlueText.text = string.Format("<color={0}>{1}{2:n0}</color>",
                scoreDif < 0 ? c_red : scoreDif > 0 ? c_green : "white",
                scoreDif >= 0 ? (scoreDif > 0 ? "+" : string.Empty) : string.Empty,
                scoreDif);

            scoreDif = GetScoreDifference(GetScoreByBmType(currentDeckData, BmType.Light), GetScoreByBmType(newDeckData, BmType.Light));
            // YellowText shows the Light total and PurpleText shows the Dark total.
            YellowText.text = string.Format("<color={0}>{1}{2:n0}</color>",
                scoreDif < 0 ? c_red : scoreDif > 0 ? c_green : "white",
                scoreDif >= 0 ? (scoreDif > 0 ? "+" : string.Empty) : string.Empty,
                scoreDif);

            scoreDif = GetScoreDifference(GetScoreByBmType(currentDeckData, BmType.Dark), GetScoreByBmType(newDeckData, BmType.Dark));
            PurpleText.text = string.Format("<color={0}>{1}{2:n0}</color>",
                scoreDif < 0 ? c_red : scoreDif > 0 ? c_green : "white",
                scoreDif >= 0 ? (scoreDif > 0 ? "+" : string.Empty) : string.Empty,
                scoreDif);
        }

        float GetScoreDifference(float currentScore, float newScore)
        {
            // New minus current, so a gain shows as positive.
            return newScore - currentScore;
        }

        /// <summary>
        /// Sums only support cards' damage of one colour; leader cards do not count.
        /// </summary>
        float GetScoreByBmType(DeckData deckData, BmType bmType)
        {
            float score = 0;
            // Starting from 0 means a deck with no support cards totals 0 for every colour. Two
            // such decks give a white, unsigned "0".
            deckData.GetStaffCards().ForEach(card => { score += card.GetDamageValue(bmType); });
            return score;
        }



    }
}
