/*
 * Player profile record, serialized by protobuf-net through its tag numbers and also marked
 * [Serializable].
 */
using ProtoBuf;
using System;

namespace MeldaRa
{
  [ProtoContract]
  [Serializable]
  public class GameInstall
  {
    /// <summary>
    /// Static, so it is shared across the process and neither serializer writes it.
    /// </summary>
    public static GameInstall Main;

    /// <summary>
    /// Protobuf fields are identified by these tag numbers, so changing or reusing one breaks data
    /// written under the old numbering.
    /// </summary>
    [ProtoMember(1)] public string Id;
    [ProtoMember(2)] public string Nickname;
    [ProtoMember(3)] public string PortraitId;
    [ProtoMember(6)] public int Level;
    [ProtoMember(7)] public string ShortId;
    [ProtoMember(8)] public string GuildId;
    [ProtoMember(9)] public GuildRank GuildRank;
    [ProtoMember(10)] public string LoggedInAt;
    [ProtoMember(12)] public OnlineStatus OnlineStatus;
    [ProtoMember(13)] public bool IsCurrent;
    [ProtoMember(14)] public double Experience;
    [ProtoMember(15)] public long CurrentGameId;
    /// <summary>
    /// This field and CurrentGuildBattleDeckId have no ProtoMember tag, so protobuf payloads leave
    /// them out.
    /// </summary>
    public Guid CurrentDeckId;

    public Guid CurrentGuildBattleDeckId;
  }
}
