/*
 * Fills one summary row from a BattlePlayerStats entry: the nickname followed by a colour-tagged
 * points count, plus the avatar sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class BoardTransitionPlayerStats : MonoBehaviour
    {
        [SerializeField] private Text StatsText;
        [SerializeField] private Image AvatarImage;

        public void Setup(BattlePlayerStats stats)
        {
            StatsText.text = string.Format("{0} <color=#FFD089FF>{1} points</color>", stats.Nickname, stats.Points);
            AvatarImage.sprite = stats.AvatarSprite;
        }
    }
}
