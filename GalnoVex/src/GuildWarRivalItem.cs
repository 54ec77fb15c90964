/*
 * Fills a rival guild row with the name, cut to at most 15 characters and upper-cased, plus its
 * rank.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildWarRivalItem : MonoBehaviour
    {
        [SerializeField] private Text guildNameText;
        [SerializeField] private Text rankText;

        public void Setup(string guildName, int rank)
        {
            guildNameText.text = string.Format("{0}",
                guildName.Substring(0, Mathf.Min(15, guildName.Length)).ToUpper());
            rankText.text = " Rank " + rank;
        }
    }
}
