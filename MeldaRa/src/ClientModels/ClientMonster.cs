/*
 * Wire model of one monster in a wave, serialized by protobuf-net using the tag number on each
 * field, which can be reduced to the DisplayableEntity shape that players also produce.
 */
using System;
using ProtoBuf;

namespace MeldaRa.ClientModels {
  [Serializable]
  [ProtoContract]
  public class ClientMonster {
    [ProtoMember(1)]
    public int Id;

    [ProtoMember(2)]
    public string name;

    [ProtoMember(3)]
    public int Level;

    [ProtoMember(4)]
    public float Health;

    [ProtoMember(5)]
    public float BaseHealth;

    [ProtoMember(6)]
    public MonsterType MonsterType;

    [ProtoMember(7, DataFormat = DataFormat.TwosComplement)]
    public BmType BmType;

    [ProtoMember(10)]
    public int BoardId;
    
    [ProtoMember(11)]
    public int WaveNumber;

    /// <summary>
    /// Copies only Id, the two health values and BoardId. Mana is set to -1 because this model has
    /// no mana field.
    /// </summary>
    public DisplayableEntity ToDisplayableEntity() {
      return new DisplayableEntity {
        Id = Id,
        Health = Health,
        BaseHealth = BaseHealth,
        Mana = -1,
        BoardId = BoardId
      };
    }
  }
}
