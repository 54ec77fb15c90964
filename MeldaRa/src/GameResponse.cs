/*
 * Protobuf-net envelope for the messages of a running game. responseType picks one of the kinds
 * listed below, and result carries the outcome code. Fields 3 to 13 hold the payload, from the
 * ClientGame and its boards to tile updates, a swap token, game state, deck data and a played
 * card. Only ClientBoards starts filled, as an empty list; the other reference fields stay null
 * and the numbers stay zero until set. A reader should therefore check responseType and result
 * before it uses a payload field.
 */
using System;
using System.Collections.Generic;
using MeldaRa.ClientModels;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// The server's answer or notice in a running game; responseType says which fields are set.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class GameResponse
    {
        /// <summary>
        /// The serializer writes these as wire numbers 0 to 15, in this order.
        /// </summary>
        public enum Result
        {
            /// <summary>
            /// OK is 0, so a result that is never set reads as OK; the members count up from there,
            /// which makes Success 16 and LockSwapFail 17.
            /// </summary>
            OK,
            Error,
            InvalidParam,
            SwapFrameExpired,
            NotFoundTileId,
            ConflictId,
            NotFoundBuffId,
            InvalidBuff,
            NotValidPosition,
            NoPossibleMoves,
            NotPartOfBoard,
            RequestFromNotFoundPlayer,
            TryingToChangeType,
            UnauthorizedPlayerTrySwipe,
            SwapIdMismatch,
            InvalidBoardSetup,
            Success,
            LockSwapFail,
        }

        /// <summary>
        /// Regular to GoldUnlocked are the serializer's writer numbers 0 to 25, in this order.
        /// Its reader maps the same numbers onto Nothing to GameEnded, which follow.
        /// </summary>
        public enum ResponseType
        {
            /// <summary>
            /// The values are implicit: Nothing is 26, GameEnded 51 and ExecCardPlayError 67.
            /// Adding or moving a member renumbers every member after it and changes the number
            /// that protobuf-net writes for it.
            /// </summary>
            Regular,
            Shuffle,
            EndGame,
            NextBoard,
            BonusLevel,
            MatchBonusLevelPiece,
            InvalidBonusLevel,
            BonusLevelFailed,
            BonusLevelSucceed,
            NextBonusLevel,
            BuffTriggered,
            BoardRestore,
            SpawnHorizontalBuff,
            SpawnVerticalBuff,
            SpawnCrossBuff,
            SpawnRainbowPiece,
            SameColor,
            CrossSwipe,
            OneColorKind,
            FourSameRainbow,
            RangedBuffActivation,
            BuffPowerUpdated,
            BuffRemoved,
            BuffPresent,
            GoldUnlock,
            GoldUnlocked,
            Nothing,
            ScoreUpdate,
            PlayerListUpdate,
            ScoreboardUpdate,
            PartyInvitation,
            InvitationAcceptChange,
            PartyPlayerListUpdate,
            FriendRequest,
            FriendChange,
            PrivateMessagePacket,
            HealthUpdate,
            Chat,
            ChannelList,
            ChatError,
            ChatChannelSuccess,
            ActiveGameData,
            MatchFound,
            SelectTurnStart,
            SwapTurnStart,
            SwapResult,
            TilesMatched,
            TileRemovalUpdate,
            TurnEnd,
            TileCreation,
            TileUpdate,
            GameEnded,
            GameCreated,
            Tutorial,
            DeckUpdate,
            TileMatched,
            Join,
            RoundStart,
            ShuffleTiles,
            LockSwap,
            SwapTiles,
            SwapSuccess,
            GetSwapToken,
            Tiles,
            TurnOver,
            Error,
            CardPlayed,
            ExecCardPlayError,
        }

        /// <summary>
        /// Regular is 0, so a message that never sets this reads as Regular.
        /// </summary>
        [ProtoMember(1)]
        public ResponseType responseType;

        [ProtoMember(2)]
        public Result result;

        [ProtoMember(3)]
        public int GameEntityId;

        [ProtoMember(4)]
        public ClientGame ClientGame;

        /// <summary>
        /// Starts as an empty list, and protobuf-net adds the decoded boards to it, so a message
        /// with no boards leaves it empty, not null.
        /// </summary>
        [ProtoMember(5)]
        public List<ClientBoard> ClientBoards = new List<ClientBoard>();

        [ProtoMember(6)]
        public TileUpdates TileUpdates;

        [ProtoMember(7)]
        public string SwapToken;

        /// <summary>
        /// A double timestamp, in the same form as the turn times on ClientPlayer.
        /// </summary>
        [ProtoMember(8)]
        public double GameStartTime;

        [ProtoMember(9)]
        public GameState GameState;

        [ProtoMember(10)]
        public DeckData DeckData;

        [ProtoMember(11)]
        public DeckSlotCounters DeckSlotCounters;

        [ProtoMember(12)]
        public ClientCard CardPlayed;

        [ProtoMember(13)]
        public int TutorialPhase;
    }
}
