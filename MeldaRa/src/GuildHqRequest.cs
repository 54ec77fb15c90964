/*
 * Protobuf request for a guild HQ action. The typed constructor sets only the action and leaves
 * the furniture type and FurnitureId at their defaults for the caller to fill.
 */
using ProtoBuf;
using System;

namespace MeldaRa
{
  [ProtoContract]
  [System.Serializable]
  public class GuildHqRequest
  {
    [ProtoMember(1)] public GuildHqRequestType GuildHqRequestType;
    [ProtoMember(2)] public GuildHqFurnitureType GuildHqFurnitureType;
    [ProtoMember(3)] public int FurnitureId;

    public GuildHqRequest()
    {
    }

    public GuildHqRequest(GuildHqRequestType guildHqRequestType)
    {
      GuildHqRequestType = guildHqRequestType;
    }
  }
}
