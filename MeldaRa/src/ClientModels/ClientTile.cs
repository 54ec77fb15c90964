/*
 * Wire model of one board tile, serialized by protobuf-net tag numbers. Clone returns a separate
 * ClientTile that carries the same field values.
 */
using System;
using ProtoBuf;

namespace MeldaRa.ClientModels {
  [Serializable]
  [ProtoContract]
  public class ClientTile {
    [ProtoMember(1)]
    public int Id;

    [ProtoMember(2, DataFormat = DataFormat.TwosComplement)]
    public BmType bmType;

    [ProtoMember(3, DataFormat = DataFormat.TwosComplement)]
    public TileType tileType;

    [ProtoMember(4)]
    public Point2D coords;

    [ProtoMember(5)]
    public int OwnerId;

    [ProtoMember(6)]
    public double ActivateAt = 0;

    [ProtoMember(8)]
    public bool IsSpecialTile = false;

    [ProtoMember(9)]
    public string AbilityId;
    
    [ProtoMember(10)]
    public bool Blinded;

    /// <summary>
    /// Copies each field by plain assignment, so a field added to the class must also be added
    /// here, or clones will hold its default. coords is assigned as it is rather than rebuilt.
    /// </summary>
    public ClientTile Clone() {
      return new ClientTile {
        Id = this.Id,
        bmType = this.bmType,
        tileType = this.tileType,
        coords = this.coords,
        OwnerId = this.OwnerId,
        ActivateAt = this.ActivateAt,
        IsSpecialTile = this.IsSpecialTile,
        AbilityId = this.AbilityId,
        Blinded = this.Blinded,
      };
    }
  }
}
