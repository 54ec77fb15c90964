using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// A change of turn state for one player and board; the times are double timestamps like those
    /// on ClientPlayer.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TurnUpdate
    {
        [ProtoMember(1)]
        public int PlayerId;

        [ProtoMember(2)]
        public double TurnStateStart;

        [ProtoMember(3)]
        public double TurnStateEnd;

        [ProtoMember(4)]
        public int BoardId;

        [ProtoMember(5)]
        public int BoardMonsterId;

        [ProtoMember(6)]
        public PlayerTurnState PlayerTurnState;

        [ProtoMember(7)]
        public TurnStateTrigger TurnStateTrigger;

        [ProtoMember(8)]
        public int Turn;

        [ProtoMember(9)]
        public PvpTurnPhase PvpTurnPhase;

        [ProtoMember(10)]
        public int KeyTilesMatched;
    }
}
