using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa.ClientModels {
  /// <summary>
  /// One match-3 board: its tiles, the monster it faces and the swap its player asked for.
  /// </summary>
  [Serializable]
  [ProtoContract]
  public class ClientBoard {
    [ProtoMember(1)]
    public int Id;

    [ProtoMember(2)]
    public List<ClientTile> Tiles = new List<ClientTile>();

    [ProtoMember(3)]
    public ClientTileSwap RequestedSwap;

    [ProtoMember(4)]
    public int MonsterId;

    [ProtoMember(5)]
    public PvpTurnPhase PvpTurnPhase;

    /// <summary>
    /// The tile with this id, or null.
    /// </summary>
    public ClientTile GetById(int tileId) {
      return Tiles.FirstOrDefault(tile => tile.Id == tileId);
    }

    /// <summary>
    /// A copy with copies of the tiles, so changing the copy's tiles leaves this board as it is.
    /// </summary>
    public ClientBoard Clone() {
      return new ClientBoard {
        Id = Id,
        Tiles = Tiles.Select(tile => tile.Clone()).ToList(),
        RequestedSwap = RequestedSwap,
        MonsterId = MonsterId,
        PvpTurnPhase = PvpTurnPhase
      };
    }
  }
}
