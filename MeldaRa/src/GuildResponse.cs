/*
 * Protobuf reply to a GuildRequest. It echoes the request type with a success flag and whichever
 * guild, card, player, HQ or item payloads the operation fills. Tags 1 and 7 are unused, and every
 * list starts empty.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace MeldaRa
{
  [ProtoContract]
  [System.Serializable]
  public class GuildResponse
  {
    [ProtoMember(2)] public bool Success;
    [ProtoMember(3)] public string Error;
    [ProtoMember(4)] public GuildRequestType GuildRequestType;
    [ProtoMember(5)] public ClientGuild ClientGuild;
    [ProtoMember(6)] public List<ClientGuild> GuildList = new List<ClientGuild>();
    [ProtoMember(8)] public GuildSearchResult GuildSearchResult;
    [ProtoMember(9)] public GuildHqResponse GuildHqResponse;
    [ProtoMember(10)] public List<ClientCard> Cards = new List<ClientCard>();
    [ProtoMember(11)] public List<GameInstall> GameInstalls = new List<GameInstall>();
    [ProtoMember(12)] public GuildHqData GuildHqData;
    [ProtoMember(13)] public List<Item> Items = new List<Item>();

    public GuildResponse()
    {
      
    }

    /// <summary>
    /// Error and the single-object fields stay null, and the lists stay empty, until the caller
    /// sets the payload.
    /// </summary>
    public GuildResponse(GuildRequestType guildRequestType, bool success)
    {
      GuildRequestType = guildRequestType;
      Success = success;
    }
  }
}
