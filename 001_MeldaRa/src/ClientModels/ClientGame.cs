using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa.ClientModels {
  /// <summary>
  /// A running game as the client sees it. Tag 1 is not used; Buffs is kept by the client from
  /// buff updates and is not sent.
  /// </summary>
  [Serializable]
  [ProtoContract]
  public class ClientGame {
    [ProtoMember(2)]
    public long Id;

    [ProtoMember(3)]
    public string Name;

    [ProtoMember(4)]
    public int CurrentWaveNumber;

    [ProtoMember(5)]
    public GameType GameType;

    [ProtoMember(6)]
    public List<ClientWave> Waves = new List<ClientWave>();

    [ProtoMember(7)]
    public List<ClientBoard> ClientBoards = new List<ClientBoard>();

    [ProtoMember(8)]
    public List<ClientTeam> Teams = new List<ClientTeam>();

    [ProtoMember(9)]
    public string ChatChannelName;

    [ProtoMember(10)]
    public GameSubType GameSubType;

    public List<ClientBuff> Buffs = new List<ClientBuff>();
  }
}
