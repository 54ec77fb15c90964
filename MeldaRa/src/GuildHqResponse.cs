/*
 * Protobuf reply to a GuildHqRequest that carries the request back with a result type, plus
 * optional HQ data and guild funds. The two-argument constructor leaves those last two unset.
 */
using ProtoBuf;

namespace MeldaRa
{
  [ProtoContract]
  [System.Serializable]
  public class GuildHqResponse
  {
    [ProtoMember(1)] public GuildHqRequest GuildHqRequest;
    [ProtoMember(2)] public GuildHqResponseType GuildHqResponseType;
    [ProtoMember(3)] public GuildHqData GuildHqData;
    [ProtoMember(4)] public int GuildFunds;

    public GuildHqResponse()
    {
    }

    public GuildHqResponse(GuildHqRequest guildHqRequest, GuildHqResponseType guildHqResponseType)
    {
      GuildHqRequest = guildHqRequest;
      GuildHqResponseType = guildHqResponseType;
    }
  }
}
