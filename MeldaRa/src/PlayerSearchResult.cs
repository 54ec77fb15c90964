/*
 * Protobuf wrapper that returns player search hits as GameInstall records.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace MeldaRa
{
  [ProtoContract]
  [System.Serializable]
  public class PlayerSearchResult
  {
    [ProtoMember(1)] public List<GameInstall> GameInstalls = new List<GameInstall>();
  }
}
