/*
 * Protobuf team record that tracks members, pending invites by short id, AI slots and capacity.
 * Its helper methods answer membership questions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa
{
  [ProtoContract]
  [Serializable]
  public class TeamMeta
  {
    [ProtoMember(1)] public string Name;
    [ProtoMember(2)] public List<GameInstall> Players = new List<GameInstall>();
    [ProtoMember(3)] public List<string> InviteIds = new List<string>();
    [ProtoMember(4)] public int PlayerLimit;
    [ProtoMember(5)] public List<ClientTeamAiSlot> AiSlots = new List<ClientTeamAiSlot>();
    [ProtoMember(6)] public string LobbyId;
    [ProtoMember(7)] public string GuildId;

    public bool IsTeamFull()
    {
      // Uses >=, so a team whose PlayerLimit is still 0 counts as full even when it has no
      // players.
      return Players.Count >= PlayerLimit;
    }

    public bool HasPlayer(string shortId)
    {
      // Compares ShortId with an ordinal, case-sensitive string match.
      return Players.Any(p => p.ShortId == shortId);
    }

    public bool HasInviteId(string shortId)
    {
      return InviteIds.Contains(shortId);
    }
  }
}
