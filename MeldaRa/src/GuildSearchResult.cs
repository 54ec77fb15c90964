/*
 * Protobuf wrapper for a guild search, holding the matching guilds in a list that starts empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace MeldaRa
{
  [ProtoContract]
  [System.Serializable]
  public class GuildSearchResult
  {
    [ProtoMember(1)] public List<ClientGuild> Guilds = new List<ClientGuild>();

    public GuildSearchResult()
    {
    }
  }
}
