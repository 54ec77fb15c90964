/*
 * Extension methods on GuildRank test for single named ranks, compare ranks by their underlying
 * enum values, and step one rank up or down. The controller shows the player's guild name and
 * returns to the guild hub.
 */
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public static class GuildExtensions
{
    public static bool IsReserved(this MeldaRa.GuildRank rank)
    {
        return rank == GuildRank.Reserved;
    }

    public static bool IsMember(this MeldaRa.GuildRank rank)
    {
        return rank == GuildRank.Member;
    }

    public static bool IsVeteran(this MeldaRa.GuildRank rank)
    {
        return rank == GuildRank.Veteran;
    }

    public static bool IsViceCommander(this MeldaRa.GuildRank rank)
    {
        return rank == GuildRank.ViceCommander;
    }

    public static bool IsLeader(this MeldaRa.GuildRank rank)
    {
        return rank == GuildRank.Leader;
    }

    public static bool IsRankedAbove(this MeldaRa.GuildRank rank, MeldaRa.GuildRank targetRank)
    {
        // Compares the underlying enum values, so rank order follows the values declared in
        // GuildRank; equal ranks give false here and in IsRankedBelow.
        return rank > targetRank;
    }

    public static bool IsRankedBelow(this MeldaRa.GuildRank rank, MeldaRa.GuildRank targetRank)
    {
        return rank < targetRank;
    }

    public static bool IsAdmin(this MeldaRa.GuildRank rank)
    {
        // Only ViceCommander and Leader count as admin.
        return rank.IsViceCommander() || rank.IsLeader();
    }

    /// <summary>
    /// The rank declared after this one; the highest rank stays itself.
    /// </summary>
    public static MeldaRa.GuildRank NextRank(this MeldaRa.GuildRank rank)
    {
        // If the next value is not declared, as at the top rank or at a gap in the values, the
        // rank is returned unchanged.
        return System.Enum.IsDefined(typeof(MeldaRa.GuildRank), rank + 1) ? rank + 1 : rank;
    }

    /// <summary>
    /// The rank declared before this one; None, the lowest, stays itself.
    /// </summary>
    public static MeldaRa.GuildRank PreviousRank(this MeldaRa.GuildRank rank)
    {
        return rank > GuildRank.None ? rank - 1 : rank;
    }
}

namespace GalnoVex
{
    public class GuildMembersController : MonoBehaviour
    {
        [SerializeField] Text guildNameText;
        [SerializeField] Button backButton;

        void Awake ()
        {
            backButton.onClick.AddListener (OnBackButtonClicked);

            // The name is read once in Awake and is not refreshed afterwards.
            guildNameText.text = ClientContext.Default ().GuildManager.GetPlayerGuild().Name;
        }

        void OnBackButtonClicked ()
        {
            // Single mode replaces every loaded scene with the guild hub.
            SceneLoader.Instance.LoadScene (SceneName.GuildHub, LoadSceneMode.Single);
        }
    }
}
