using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// A player's action in a running game; requestType says which, and only the fields that
    /// action needs are set.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class GameRequest
    {
        /// <summary>
        /// The serializer writes these as wire numbers 0 to 9, in this order.
        /// </summary>
        public enum RequestType
        {
            Regular,
            SpawnHorizontalBuff,
            SpawnVerticalBuff,
            SpawnCrossBuff,
            SpawnRainbowPiece,
            SameColor,
            CrossSwipe,
            OneColorKind,
            FourSameRainbow,
            RangedBuffActivation,
            VerifyBoards,
            SetTarget,
            CloseEffectWindow,
            CloseMonsterWindow,
            QuitGame,
            Swap,
            DoSwap,
            PlayExecutiveCard,
        }

        [ProtoMember(1)]
        public RequestType requestType;

        [ProtoMember(2)]
        public ClientTileSwap tileSwap;

        [ProtoMember(3)]
        public string SwapToken;

        [ProtoMember(4)]
        public int TargetId;

        [ProtoMember(5)]
        public string ExecutiveId;

        [ProtoMember(6)]
        public string BoardsVerificationHash;

        /// <summary>
        /// Parameterless constructor used when deserializing.
        /// </summary>
        public GameRequest()
        {
        }

        public GameRequest(RequestType requestType)
        {
            this.requestType = requestType;
        }
    }
}
