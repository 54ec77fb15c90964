/*
 * Protobuf lobby request. LobbyRequestType picks the action, and the other fields carry the game
 * type, lobby id, deck id and sub-type.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
  [ProtoContract]
  [Serializable]
  public class LobbyRequest
  {
    [ProtoMember(1)] public LobbyRequestType LobbyRequestType;
    [ProtoMember(2)] public GameType GameType;    
    [ProtoMember(3)] public string LobbyId;
    [ProtoMember(4)] public string DeckId;
    [ProtoMember(5)] public GameSubType GameSubType;
  }
}
