/*
 * Draws a deck's five-colour breakdown as a pie. Each staff card's damage toward each BmType is
 * summed, and each total becomes a fraction of the combined score. That fraction drives the fill
 * of one of five images. Slices after the first are rotated by the sum of the fractions before
 * them, so the five fills sit end to end around the circle.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class DeckStatsWheelDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image RedImage;

        [SerializeField]
        private Image GreenImage;

        [SerializeField]
        private Image BlueImage;

        [SerializeField]
        private Image LightImage;

        [SerializeField]
        private Image DarkImage;

        /// <summary>
        /// Example: scores Red 2, Green 1, Blue 1, Light 0 and Dark 0 give a total of 4 and
        /// fractions .5, .25, .25, 0 and 0. Green turns to -180°, Blue to -270°, and Light and Dark
        /// to -360°.
        /// </summary>
        public void UpdateStats(DeckData deckData)
        {
            float redScore = GetScoreByBmType(deckData, BmType.Red);
            float greenScore = GetScoreByBmType(deckData, BmType.Green);
            float blueScore = GetScoreByBmType(deckData, BmType.Blue);
            float lightScore = GetScoreByBmType(deckData, BmType.Light);
            float darkScore = GetScoreByBmType(deckData, BmType.Dark);

            float totalScore = redScore + greenScore + blueScore + lightScore + darkScore;
            float redPercentage = redScore / totalScore;
            float greenPercentage = greenScore / totalScore;
            float bluePercentage = blueScore / totalScore;
            float lightPercentage = lightScore / totalScore;
            float darkPercentage = darkScore / totalScore;

            RedImage.fillAmount = redPercentage;
            GreenImage.fillAmount = greenPercentage;
            BlueImage.fillAmount = bluePercentage;
            LightImage.fillAmount = lightPercentage;
            DarkImage.fillAmount = darkPercentage;

            // Red stays unrotated. Each later image starts where the running total of the earlier
            // slices ends, negated so all slices advance in the same direction.
            float sliceStart = redPercentage;
            GreenImage.transform.localEulerAngles = new Vector3(0, 0, -sliceStart * 360);

            sliceStart += greenPercentage;
            BlueImage.transform.localEulerAngles = new Vector3(0, 0, -sliceStart * 360);

            sliceStart += bluePercentage;
            LightImage.transform.localEulerAngles = new Vector3(0, 0, -sliceStart * 360);

            sliceStart += lightPercentage;
            DarkImage.transform.localEulerAngles = new Vector3(0, 0, -sliceStart * 360);
        }

        /// <summary>
        /// Adds GetDamageValue for this type across the deck's staff cards, so an empty staff list
        /// yields 0.
        /// </summary>
        private float GetScoreByBmType(DeckData deckData, BmType bmType)
        {
            float score = 0;
            deckData.GetStaffCards().ForEach(
                card =>
                {
                    score += card.GetDamageValue(bmType);
                });

            return score;
        }
    }
}
