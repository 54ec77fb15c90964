using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// One change to one tile: what happened (action), which tile, where it moved from and to, and
    /// its state afterwards.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TileUpdate
    {
        /// <summary>
        /// The serializer writes these as wire numbers 0 to 14, in this order.
        /// </summary>
        public enum Action
        {
            Place,
            Remove,
            Move,
            ActivateWhiteTile,
            ActivateBlackTile,
            ActivateSpecialTile,
            ForceBuff,
            ForceDebuff,
            ReviveTile,
            Add,
            ChangeBmType,
            SetAsBasicTile,
            SetAsSpecialTile,
            SetBlind,
            None,
        }

        /// <summary>
        /// Kind of a batch of updates (TileUpdates.Type); wire numbers 0 to 8, in this order.
        /// </summary>
        public enum Type
        {
            RemoveTile,
            MoveTile,
            TileIcon,
            UpdateEffect,
            AddEffect,
            RemoveEffect,
            UpdateTag,
            MATCHES,
            RANDOM,
        }

        [ProtoMember(1)]
        public Action action;

        [ProtoMember(2)]
        public int TileId;

        [ProtoMember(3, DataFormat = DataFormat.TwosComplement)]
        public BmType BmType;

        [ProtoMember(4, DataFormat = DataFormat.TwosComplement)]
        public TileType TileType;

        [ProtoMember(5)]
        public Point2D From;

        [ProtoMember(6)]
        public Point2D To;

        [ProtoMember(7)]
        public int OwnerId;

        [ProtoMember(8)]
        public double ActivateAt;

        [ProtoMember(9)]
        public string AbilityId;

        [ProtoMember(10)]
        public bool Blinded;
    }

    /// <summary>
    /// The tile updates one game entity caused on one board, in the order they apply.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TileUpdates
    {
        [ProtoMember(1)]
        public int GameEntityId;

        [ProtoMember(2)]
        public int BoardId;

        [ProtoMember(3)]
        public TileUpdate.Type Type;

        [ProtoMember(4)]
        public List<TileUpdate> Updates = new List<TileUpdate>();
    }
}
