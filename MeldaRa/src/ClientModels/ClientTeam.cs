using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa.ClientModels {
  /// <summary>
  /// A team in a game: its players, their shared health and the key tiles it has matched.
  /// </summary>
  [Serializable]
  [ProtoContract]
  public class ClientTeam {
    [ProtoMember(1)]
    public int Id;

    [ProtoMember(2)]
    public string Name;

    [ProtoMember(3)]
    public List<ClientPlayer> Players = new List<ClientPlayer>();

    [ProtoMember(4)]
    public ClientHealthPool HealthPool;

    [ProtoMember(5)]
    public int KeyTilesMatched;
  }
}
