/*
 * Protobuf-serializable reply to a join attempt giving the game id, a join game stage and a flow
 * status. The three-argument constructor sets all three, and the parameterless one leaves
 * defaults.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class JoinGameResponse
    {
        [ProtoMember(1)]
        public long GameId;
        [ProtoMember(2)] 
        public JoinGameStage JoinGameStage;
        [ProtoMember(3)]
        public GameFlowStatus Status;

        public JoinGameResponse()
        {
        }

        public JoinGameResponse(long gameId, JoinGameStage joinGameStage, GameFlowStatus status)
        {
            GameId = gameId;
            JoinGameStage = joinGameStage;
            Status = status;
        }
    }
}
