/*
 * Shows one guild in a list and passes join clicks up to its owner. Setup stores the guild and
 * fills its texts and buttons, and a join click raises OnJoinClicked with the stored guild.
 */
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
    public class GuildItemDisplay : MonoBehaviour
    {
        [SerializeField] Text GuildNameText;
        [SerializeField] Text MemberText;
        [SerializeField] Button JoinButton;
        [SerializeField] Text YourGuildText;

        public delegate void OnJoinClickedEvent(ClientGuild clientGuild);

        /// <summary>
        /// Starts as an empty delegate so that invoking it with no subscribers does not throw.
        /// </summary>
        public OnJoinClickedEvent OnJoinClicked = delegate {};
        public ClientGuild Guild { get; private set; }

        public void Setup(ClientGuild guild)
        {
            Guild = guild;

            GuildNameText.text = guild.Name;
            MemberText.text = string.Format("{0}/{1} MEMBERS", guild.MemberCount, Defaults.MaxGuildMembers);
            // Join appears only while the player's own guild is an NPC guild and the listed guild
            // is not.
            JoinButton.gameObject.SetActive(ClientContext.Default().GuildManager.GetPlayerGuild().IsNpcGuild() && !guild.IsNpcGuild());
            YourGuildText.gameObject.SetActive(guild.Id == ClientContext.Default().GuildManager.GetPlayerGuild().Id);
        }

        void Awake()
        {
            JoinButton.onClick.AddListener(OnJoinButtonClicked);
        }

        void OnJoinButtonClicked()
        {
            OnJoinClicked(Guild);
        }

    }
}
