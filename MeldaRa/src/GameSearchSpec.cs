/*
 * Protobuf search criteria for finding a game. Both lists start empty, so callers can add to them
 * without a null check.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace MeldaRa
{
  [ProtoContract]
  [Serializable]
  public class GameSearchSpec
  {
    [ProtoMember(1)] public GameType GameType;
    [ProtoMember(2)] public List<string> Encounters = new List<string>();
    [ProtoMember(3)] public string Zone;
    [ProtoMember(4)] public List<GameSubType> GameSubTypes = new List<GameSubType>();
    [ProtoMember(5)] public GameSearchType GameSearchType;
  }
}
