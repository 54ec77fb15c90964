/*
 * Carries, as a protobuf message, a swap of two tiles on one board, naming each tile by id and
 * giving its position.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// A swap of two tiles on one board, by id and position.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class ClientTileSwap
    {
        [ProtoMember(1)]
        public int BoardId;

        [ProtoMember(2)]
        public int FromId;

        [ProtoMember(3)]
        public int ToId;

        [ProtoMember(4)]
        public Point2D FromPosition;

        [ProtoMember(5)]
        public Point2D ToPosition;

        public ClientTileSwap()
        {
        }

        /// <summary>
        /// BoardId is not set here, so it keeps its default of 0 until assigned separately.
        /// </summary>
        public ClientTileSwap(int fromId, Point2D fromPosition, int toId, Point2D toPosition)
        {
            FromId = fromId;
            FromPosition = fromPosition;
            ToId = toId;
            ToPosition = toPosition;
        }
    }
}
