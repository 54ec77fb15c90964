using System;
using ProtoBuf;

namespace MeldaRa.ClientModels {
  /// <summary>
  /// A buff in a game or kept on the player between games (PersistentCreatedAt). Tags 7, 8 and 10
  /// are not used.
  /// </summary>
  [Serializable]
  [ProtoContract]
  public class ClientBuff {
    [ProtoMember(1)]
    public BuffType BuffType;

    [ProtoMember(2)]
    public int Id;

    [ProtoMember(3)]
    public int OwnerId;

    [ProtoMember(4)]
    public float Value;

    [ProtoMember(5)]
    public double Duration;

    [ProtoMember(6)]
    public float Crit;

    [ProtoMember(9)]
    public double CreatedAt;

    [ProtoMember(11)]
    public BuffSubtype BuffSubType;

    [ProtoMember(12)]
    public int CreatorId;

    [ProtoMember(13)]
    public int BoardId;

    [ProtoMember(14)]
    public bool Pending;

    [ProtoMember(15)]
    public long PersistentCreatedAt;
  }
}
