/*
 * Wire model of a player's state on a board, serialized by protobuf-net tag numbers. Portrait ids
 * travel as strings and become CardImage values on demand, and the player can be reduced to a
 * DisplayableEntity.
 */
using System;
using ProtoBuf;

namespace MeldaRa.ClientModels {
  [Serializable]
  [ProtoContract]
  public class ClientPlayer {
    [ProtoMember(1)]
    public int Id;

    [ProtoMember(2)]
    public string ShortId;

    [ProtoMember(3)]
    public string Nickname;

    [ProtoMember(4)]
    public string PortraitId;

    [ProtoMember(5)]
    public int BoardId;

    [ProtoMember(6)]
    public int Mana;

    [ProtoMember(14)]
    public PlayerGameState PlayerGameState;

    [ProtoMember(15)]
    public int Level;

    [ProtoMember(16)]
    public string ConnectedPlayerNickname;

    [ProtoMember(18)]
    public double TurnStateStart;

    [ProtoMember(19)]
    public double TurnStateEnd;

    [ProtoMember(21)]
    public PlayerTurnState PlayerTurnState;

    [ProtoMember(22)]
    public string ConnectedPlayerPortraitId;

    /// <summary>
    /// Parses the stored string into a CardImage through the ToEnum extension on every call, so
    /// nothing is cached.
    /// </summary>
    public CardImage Portrait() => PortraitId.ToEnum<CardImage>();

    public CardImage ConnectedPlayerPortrait() => ConnectedPlayerPortraitId.ToEnum<CardImage>();

    /// <summary>
    /// Health and BaseHealth are -1 here, the mirror of ClientMonster, which fills in health and
    /// sets Mana to -1.
    /// </summary>
    public DisplayableEntity ToDisplayableEntity() {
      return new DisplayableEntity {
        Id = Id,
        Name = Nickname,
        Health = -1,
        BaseHealth = -1,
        Mana = Mana,
        BoardId = BoardId
      };
    }
  }
}
