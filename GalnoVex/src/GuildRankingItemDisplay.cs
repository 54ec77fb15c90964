/*
 * Keeps the ClientGuild for a ranking row; Setup stores it and sets the rank, name and points
 * texts to "###".
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildRankingItemDisplay : MonoBehaviour
    {
        [SerializeField] private Text rankText;
        [SerializeField] private Text guildNameText;
        [SerializeField] private Text pointsText;

        public ClientGuild guild { get; private set; }

        public void Setup(ClientGuild guild)
        {
            this.guild = guild;
            this.rankText.text = "###";
            this.guildNameText.text = "###";
            this.pointsText.text = "###";
        }
    }
}
