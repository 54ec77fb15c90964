/*
 * A single protobuf message covers every guild operation. GuildRequestType selects the operation,
 * and only the fields that operation needs are filled; the rest stay at their defaults. HQ actions
 * travel nested in GuildHqRequest, and the typed constructor sets nothing but the type.
 */
using ProtoBuf;
using System;

namespace MeldaRa
{
  [ProtoContract]
  [System.Serializable]
  public class GuildRequest
  {
    [ProtoMember(1)] public GuildRequestType GuildRequestType;
    [ProtoMember(2)] public string GuildId;
    [ProtoMember(3)] public GuildRank Rank;
    [ProtoMember(4)] public string GuildName;
    [ProtoMember(5)] public string GuildDescription;
    [ProtoMember(6)] public string JoinRequestMessageId;
    [ProtoMember(7)] public string MemberShortId;
    [ProtoMember(8)] public string GuildLadderRanking;
    [ProtoMember(9)] public DonationType DonationType;
    [ProtoMember(10)] public GuildHqRequest GuildHqRequest;
    [ProtoMember(11)] public GuildMemberQueryType GuildMemberQueryType;

    public GuildRequest()
    {
    }

    public GuildRequest(GuildRequestType guildRequestType)
    {
      GuildRequestType = guildRequestType;
    }
  }
}
