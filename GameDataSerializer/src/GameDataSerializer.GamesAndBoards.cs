/*
 * Converts game responses, games, boards, tile update batches and game end statuses to and from
 * the protobuf wire format, using protobuf-net's ProtoWriter and ProtoReader inside a TypeModel
 * subclass. Each class type has a Write that emits a header and a value for every member not at
 * its default. Its matching Read loops over incoming field headers, creates the object on the
 * first field, and assigns or appends as each field arrives. Nested and repeated members recurse
 * into other overloads, chosen by static parameter type, between StartSubItem and EndSubItem
 * tokens. Enum values pass through explicit switches in both directions.
 */
using System;
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.ClientModels;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class GameDataSerializer : TypeModel
{
    /// <summary>
    /// Reads a bare varint with no field header, so the caller must already have consumed the
    /// header. The parameter x is never read and only selects this overload. Wire values are the
    /// members' own values.
    /// </summary>
    static MeldaRa.GameResponse.ResponseType Read(MeldaRa.GameResponse.ResponseType x, ProtoReader source)
    {
        // The default assignment satisfies C# definite assignment, because the compiler cannot
        // tell that the default branch never reaches the return.
        MeldaRa.GameResponse.ResponseType result = default(MeldaRa.GameResponse.ResponseType);
        // The varint is read as a signed 32-bit int, and each case label is a member cast to int.
        // A member matches exactly when its underlying number equals what the sender wrote.
        int fieldValue = source.ReadInt32();
        // C# rejects two case labels with the same constant. Because this switch compiles, every
        // ResponseType member listed here has its own number, and no wire value can decode to two
        // members.
        switch (fieldValue)
        {
            // Example of the mapping: a wire value equal to (int)ResponseType.Nothing returns
            // Nothing. Every later case works the same way and returns the member whose number
            // matched.
            case (int)MeldaRa.GameResponse.ResponseType.Nothing:
                result = MeldaRa.GameResponse.ResponseType.Nothing;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.ScoreUpdate:
                result = MeldaRa.GameResponse.ResponseType.ScoreUpdate;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.PlayerListUpdate:
                result = MeldaRa.GameResponse.ResponseType.PlayerListUpdate;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.ScoreboardUpdate:
                result = MeldaRa.GameResponse.ResponseType.ScoreboardUpdate;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.PartyInvitation:
                result = MeldaRa.GameResponse.ResponseType.PartyInvitation;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.InvitationAcceptChange:
                result = MeldaRa.GameResponse.ResponseType.InvitationAcceptChange;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.PartyPlayerListUpdate:
                result = MeldaRa.GameResponse.ResponseType.PartyPlayerListUpdate;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.FriendRequest:
                result = MeldaRa.GameResponse.ResponseType.FriendRequest;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.FriendChange:
                result = MeldaRa.GameResponse.ResponseType.FriendChange;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.PrivateMessagePacket:
                result = MeldaRa.GameResponse.ResponseType.PrivateMessagePacket;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.HealthUpdate:
                result = MeldaRa.GameResponse.ResponseType.HealthUpdate;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.Chat:
                result = MeldaRa.GameResponse.ResponseType.Chat;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.ChannelList:
                result = MeldaRa.GameResponse.ResponseType.ChannelList;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.ChatError:
                result = MeldaRa.GameResponse.ResponseType.ChatError;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.ChatChannelSuccess:
                result = MeldaRa.GameResponse.ResponseType.ChatChannelSuccess;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.ActiveGameData:
                result = MeldaRa.GameResponse.ResponseType.ActiveGameData;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.MatchFound:
                result = MeldaRa.GameResponse.ResponseType.MatchFound;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.SelectTurnStart:
                result = MeldaRa.GameResponse.ResponseType.SelectTurnStart;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.SwapTurnStart:
                result = MeldaRa.GameResponse.ResponseType.SwapTurnStart;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.SwapResult:
                result = MeldaRa.GameResponse.ResponseType.SwapResult;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.TilesMatched:
                result = MeldaRa.GameResponse.ResponseType.TilesMatched;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.TileRemovalUpdate:
                result = MeldaRa.GameResponse.ResponseType.TileRemovalUpdate;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.TurnEnd:
                result = MeldaRa.GameResponse.ResponseType.TurnEnd;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.TileCreation:
                result = MeldaRa.GameResponse.ResponseType.TileCreation;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.TileUpdate:
                result = MeldaRa.GameResponse.ResponseType.TileUpdate;
                break;
            case (int)MeldaRa.GameResponse.ResponseType.GameEnded:
                result = MeldaRa.GameResponse.ResponseType.GameEnded;
                break;
            // Case order plays no part in the result, because a number can match at most one
            // label. These one-line cases follow the same rule as the longer ones above.
            case (int)MeldaRa.GameResponse.ResponseType.Regular: result = MeldaRa.GameResponse.ResponseType.Regular; break;
            case (int)MeldaRa.GameResponse.ResponseType.Shuffle: result = MeldaRa.GameResponse.ResponseType.Shuffle; break;
            case (int)MeldaRa.GameResponse.ResponseType.EndGame: result = MeldaRa.GameResponse.ResponseType.EndGame; break;
            case (int)MeldaRa.GameResponse.ResponseType.NextBoard: result = MeldaRa.GameResponse.ResponseType.NextBoard; break;
            case (int)MeldaRa.GameResponse.ResponseType.BonusLevel: result = MeldaRa.GameResponse.ResponseType.BonusLevel; break;
            case (int)MeldaRa.GameResponse.ResponseType.MatchBonusLevelPiece: result = MeldaRa.GameResponse.ResponseType.MatchBonusLevelPiece; break;
            case (int)MeldaRa.GameResponse.ResponseType.InvalidBonusLevel: result = MeldaRa.GameResponse.ResponseType.InvalidBonusLevel; break;
            case (int)MeldaRa.GameResponse.ResponseType.BonusLevelFailed: result = MeldaRa.GameResponse.ResponseType.BonusLevelFailed; break;
            case (int)MeldaRa.GameResponse.ResponseType.BonusLevelSucceed: result = MeldaRa.GameResponse.ResponseType.BonusLevelSucceed; break;
            case (int)MeldaRa.GameResponse.ResponseType.NextBonusLevel: result = MeldaRa.GameResponse.ResponseType.NextBonusLevel; break;
            case (int)MeldaRa.GameResponse.ResponseType.BuffTriggered: result = MeldaRa.GameResponse.ResponseType.BuffTriggered; break;
            case (int)MeldaRa.GameResponse.ResponseType.BoardRestore: result = MeldaRa.GameResponse.ResponseType.BoardRestore; break;
            case (int)MeldaRa.GameResponse.ResponseType.SpawnHorizontalBuff: result = MeldaRa.GameResponse.ResponseType.SpawnHorizontalBuff; break;
            case (int)MeldaRa.GameResponse.ResponseType.SpawnVerticalBuff: result = MeldaRa.GameResponse.ResponseType.SpawnVerticalBuff; break;
            case (int)MeldaRa.GameResponse.ResponseType.SpawnCrossBuff: result = MeldaRa.GameResponse.ResponseType.SpawnCrossBuff; break;
            case (int)MeldaRa.GameResponse.ResponseType.SpawnRainbowPiece: result = MeldaRa.GameResponse.ResponseType.SpawnRainbowPiece; break;
            case (int)MeldaRa.GameResponse.ResponseType.SameColor: result = MeldaRa.GameResponse.ResponseType.SameColor; break;
            case (int)MeldaRa.GameResponse.ResponseType.CrossSwipe: result = MeldaRa.GameResponse.ResponseType.CrossSwipe; break;
            case (int)MeldaRa.GameResponse.ResponseType.OneColorKind: result = MeldaRa.GameResponse.ResponseType.OneColorKind; break;
            case (int)MeldaRa.GameResponse.ResponseType.FourSameRainbow: result = MeldaRa.GameResponse.ResponseType.FourSameRainbow; break;
            case (int)MeldaRa.GameResponse.ResponseType.RangedBuffActivation: result = MeldaRa.GameResponse.ResponseType.RangedBuffActivation; break;
            case (int)MeldaRa.GameResponse.ResponseType.BuffPowerUpdated: result = MeldaRa.GameResponse.ResponseType.BuffPowerUpdated; break;
            case (int)MeldaRa.GameResponse.ResponseType.BuffRemoved: result = MeldaRa.GameResponse.ResponseType.BuffRemoved; break;
            case (int)MeldaRa.GameResponse.ResponseType.BuffPresent: result = MeldaRa.GameResponse.ResponseType.BuffPresent; break;
            case (int)MeldaRa.GameResponse.ResponseType.GoldUnlock: result = MeldaRa.GameResponse.ResponseType.GoldUnlock; break;
            case (int)MeldaRa.GameResponse.ResponseType.GoldUnlocked: result = MeldaRa.GameResponse.ResponseType.GoldUnlocked; break;
            case (int)MeldaRa.GameResponse.ResponseType.GameCreated: result = MeldaRa.GameResponse.ResponseType.GameCreated; break;
            case (int)MeldaRa.GameResponse.ResponseType.Tutorial: result = MeldaRa.GameResponse.ResponseType.Tutorial; break;
            case (int)MeldaRa.GameResponse.ResponseType.DeckUpdate: result = MeldaRa.GameResponse.ResponseType.DeckUpdate; break;
            case (int)MeldaRa.GameResponse.ResponseType.TileMatched: result = MeldaRa.GameResponse.ResponseType.TileMatched; break;
            case (int)MeldaRa.GameResponse.ResponseType.Join: result = MeldaRa.GameResponse.ResponseType.Join; break;
            case (int)MeldaRa.GameResponse.ResponseType.RoundStart: result = MeldaRa.GameResponse.ResponseType.RoundStart; break;
            case (int)MeldaRa.GameResponse.ResponseType.ShuffleTiles: result = MeldaRa.GameResponse.ResponseType.ShuffleTiles; break;
            case (int)MeldaRa.GameResponse.ResponseType.LockSwap: result = MeldaRa.GameResponse.ResponseType.LockSwap; break;
            case (int)MeldaRa.GameResponse.ResponseType.SwapTiles: result = MeldaRa.GameResponse.ResponseType.SwapTiles; break;
            case (int)MeldaRa.GameResponse.ResponseType.SwapSuccess: result = MeldaRa.GameResponse.ResponseType.SwapSuccess; break;
            case (int)MeldaRa.GameResponse.ResponseType.GetSwapToken: result = MeldaRa.GameResponse.ResponseType.GetSwapToken; break;
            case (int)MeldaRa.GameResponse.ResponseType.Tiles: result = MeldaRa.GameResponse.ResponseType.Tiles; break;
            case (int)MeldaRa.GameResponse.ResponseType.TurnOver: result = MeldaRa.GameResponse.ResponseType.TurnOver; break;
            case (int)MeldaRa.GameResponse.ResponseType.Error: result = MeldaRa.GameResponse.ResponseType.Error; break;
            case (int)MeldaRa.GameResponse.ResponseType.CardPlayed: result = MeldaRa.GameResponse.ResponseType.CardPlayed; break;
            // ExecCardPlayError is the last accepted member. A member added to ResponseType after
            // it is rejected by the default branch until it gets a case like this one.
            case (int)MeldaRa.GameResponse.ResponseType.ExecCardPlayError: result = MeldaRa.GameResponse.ResponseType.ExecCardPlayError; break;
            // Any number without a case throws instead of being skipped, so a sender with a newer
            // message kind fails the whole read. A new member needs its own case here, with the
            // same number the writer uses.
            default:
                source.ThrowEnumException(typeof(MeldaRa.GameResponse.ResponseType), fieldValue);
                break;
        }
        // Reached only through a matching case, because the default branch throws. So result
        // always holds the member whose number equals fieldValue.
        return result;
    }
    /// <summary>
    /// Writes fields 2 to 10. Number 1 is never written, and the reader skips it. Each scalar equal
    /// to its default (0, null, None, Public) is left out.
    /// </summary>
    static void Write(MeldaRa.ClientModels.ClientGame obj, ProtoWriter dest)
    {
        // Only the exact type is accepted. The layout has no room for subtype data, so a derived
        // instance would lose its extra fields.
        if (obj.GetType() != typeof(MeldaRa.ClientModels.ClientGame))
        {
            // The comparison is exact, so a subclass of ClientGame is refused before any byte is
            // written. Because GetType runs on obj, a null game also throws at this check.
            TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.ClientModels.ClientGame), obj.GetType());
        }
        // .Id
        {
            // Every scalar member follows the same steps: copy it to a local, compare it with its
            // default, and only then write the field header followed by the value in the matching
            // wire type.
            long __tmp;
            __tmp = obj.Id;
            // A zero Id is not sent. The reader then never assigns Id, so the receiver sees
            // whatever value its constructor gives.
            if ((__tmp != 0L))
            {
                // Field 2 uses the varint wire type, and WriteInt64 sends the long as a plain
                // varint, so a negative Id takes the full ten varint bytes.
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt64(__tmp, dest);
            }
        }
        // .Name
        {
            string __tmp;
            __tmp = obj.Name;
            // Only null is left out. An empty Name still goes out as field 3 with a zero length
            // prefix, so the reader receives the field rather than nothing.
            if ((__tmp != null))
            {
                // WireType.String marks a length-delimited field, which protobuf uses for both
                // strings and nested messages.
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(__tmp, dest);
            }
        }
        // .CurrentWaveNumber
        {
            int __tmp;
            __tmp = obj.CurrentWaveNumber;
            // A zero wave number is not sent, so the reader leaves CurrentWaveNumber at its
            // constructor value. WriteInt32 sends a negative number as a sign-extended ten-byte
            // varint.
            if ((__tmp != 0))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(__tmp, dest);
            }
        }
        // .GameType
        {
            MeldaRa.GameType __tmp;
            __tmp = obj.GameType;
            // None is the omitted default, so the None case in the switch below can never run from
            // here.
            if ((__tmp != MeldaRa.GameType.None))
            {
                // The header goes out before the switch picks the value. An undeclared GameType
                // therefore reaches the default branch with field 5's header already in dest when
                // the exception is thrown.
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                // The writer sends each member's numeric value, and the reader maps 0, 1 and 2
                // back by position in its own switch. Renumbering the enum members breaks the
                // round trip without any error.
                switch (__tmp)
                {
                    // Every case writes its own member cast to int, so the switch translates
                    // nothing. It only separates declared members from integers cast to GameType
                    // that name no member.
                    case MeldaRa.GameType.NoGame:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.GameType.NoGame)), dest);
                        break;
                    case MeldaRa.GameType.CoOp:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.GameType.CoOp)), dest);
                        break;
                    case MeldaRa.GameType.Pvp:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.GameType.Pvp)), dest);
                        break;
                    case MeldaRa.GameType.None: ProtoWriter.WriteInt32((int)MeldaRa.GameType.None, dest); break;
                    case MeldaRa.GameType.Pve: ProtoWriter.WriteInt32((int)MeldaRa.GameType.Pve, dest); break;
                    case MeldaRa.GameType.ManyVsMany: ProtoWriter.WriteInt32((int)MeldaRa.GameType.ManyVsMany, dest); break;
                    case MeldaRa.GameType.Agent: ProtoWriter.WriteInt32((int)MeldaRa.GameType.Agent, dest); break;
                    case MeldaRa.GameType.WithEncounters: ProtoWriter.WriteInt32((int)MeldaRa.GameType.WithEncounters, dest); break;
                    case MeldaRa.GameType.Boss: ProtoWriter.WriteInt32((int)MeldaRa.GameType.Boss, dest); break;
                    case MeldaRa.GameType.GuildBattle: ProtoWriter.WriteInt32((int)MeldaRa.GameType.GuildBattle, dest); break;
                    case MeldaRa.GameType.PVP_DEATHMATCH: ProtoWriter.WriteInt32((int)MeldaRa.GameType.PVP_DEATHMATCH, dest); break;
                    case MeldaRa.GameType.Path: ProtoWriter.WriteInt32((int)MeldaRa.GameType.Path, dest); break;
                    case MeldaRa.GameType.PveCoop: ProtoWriter.WriteInt32((int)MeldaRa.GameType.PveCoop, dest); break;
                    case MeldaRa.GameType.PveSingle: ProtoWriter.WriteInt32((int)MeldaRa.GameType.PveSingle, dest); break;
                    case MeldaRa.GameType.Pvp2: ProtoWriter.WriteInt32((int)MeldaRa.GameType.Pvp2, dest); break;
                    case MeldaRa.GameType.QuestMode: ProtoWriter.WriteInt32((int)MeldaRa.GameType.QuestMode, dest); break;
                    case MeldaRa.GameType.RaidMode: ProtoWriter.WriteInt32((int)MeldaRa.GameType.RaidMode, dest); break;
                    case MeldaRa.GameType.SinglePlayer: ProtoWriter.WriteInt32((int)MeldaRa.GameType.SinglePlayer, dest); break;
                    case MeldaRa.GameType.Solo: ProtoWriter.WriteInt32((int)MeldaRa.GameType.Solo, dest); break;
                    case MeldaRa.GameType.Unreal: ProtoWriter.WriteInt32((int)MeldaRa.GameType.Unreal, dest); break;
                    // Reached only for an undeclared value, such as an arbitrary int cast to
                    // GameType. The writer's ThrowEnumException throws, and the whole Write fails
                    // with it.
                    default:
                        ProtoWriter.ThrowEnumException(dest, __tmp);
                        break;
                }
            }
        }
        // .Waves
        {
            // ClientBoards and Teams below use the same layout under fields 7 and 8. Only the
            // element type and its Write overload change.
            List<ClientWave> __tmp;
            __tmp = obj.Waves;
            // The list goes out as repeated field 6, one header per element, with no count. A null
            // list and an empty list both write nothing, so the reader cannot tell them apart.
            if ((__tmp != null))
            {
                // The List enumerator is used directly rather than through foreach. Changing Waves
                // while it is being written makes MoveNext throw InvalidOperationException.
                List<ClientWave>.Enumerator __iter = __tmp.GetEnumerator();
                try
                {
                    while (__iter.MoveNext())
                    {
                        ClientWave __item = __iter.Current;
                        // The header is repeated for each wave. A list of three waves produces
                        // three field 6 entries, each followed by its own length-prefixed body.
                        ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                        // Each element is a length-prefixed sub-message. StartSubItem and
                        // EndSubItem must pair up around exactly one nested Write.
                        SubItemToken __utoken = ProtoWriter.StartSubItem(__item, dest);
                        // Overload resolution on the static type ClientWave chooses the nested
                        // writer. Its output is what the token pair measures as this element's
                        // length.
                        Write(__item, dest);
                        // Closing the token finishes this element before the next header is
                        // written. Each StartSubItem token goes back to EndSubItem exactly once,
                        // in order.
                        ProtoWriter.EndSubItem(__utoken, dest);
                    }
                }
                finally
                {
                    ((IDisposable)(__iter)).Dispose();
                }
            }
        }
        // .ClientBoards
        {
            // Same repeated layout as Waves, under field 7. An empty ClientBoards list writes
            // nothing, just as a null one does.
            List<ClientBoard> __tmp;
            __tmp = obj.ClientBoards;
            if ((__tmp != null))
            {
                List<ClientBoard>.Enumerator __iter = __tmp.GetEnumerator();
                try
                {
                    while (__iter.MoveNext())
                    {
                        // Write(ClientBoard) calls GetType on its argument first, so a null entry
                        // in ClientBoards throws here.
                        ClientBoard __item = __iter.Current;
                        ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                        SubItemToken __utoken = ProtoWriter.StartSubItem(__item, dest);
                        // Resolves to the ClientBoard overload further down. Its exact-type check
                        // also rejects a subclass of ClientBoard found in this list.
                        Write(__item, dest);
                        ProtoWriter.EndSubItem(__utoken, dest);
                    }
                }
                finally
                {
                    ((IDisposable)(__iter)).Dispose();
                }
            }
        }
        // .Teams
        {
            // Teams goes out as repeated field 8, one length-prefixed ClientTeam per entry, in
            // list order.
            List<ClientTeam> __tmp;
            __tmp = obj.Teams;
            if ((__tmp != null))
            {
                List<ClientTeam>.Enumerator __iter = __tmp.GetEnumerator();
                try
                {
                    while (__iter.MoveNext())
                    {
                        ClientTeam __item = __iter.Current;
                        ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                        SubItemToken __utoken = ProtoWriter.StartSubItem(__item, dest);
                        // Resolves to the ClientTeam overload by the element's static type.
                        Write(__item, dest);
                        ProtoWriter.EndSubItem(__utoken, dest);
                    }
                }
                finally
                {
                    ((IDisposable)(__iter)).Dispose();
                }
            }
        }
        // .ChatChannelName
        {
            // Field 9 follows the same null-only rule as Name, so an empty channel name is still
            // written with length zero.
            string __tmp;
            __tmp = obj.ChatChannelName;
            if ((__tmp != null))
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                ProtoWriter.WriteString(__tmp, dest);
            }
        }
        // .GameSubType
        {
            // Unlike GameType, the default left out here is Public rather than None, so the two
            // enum fields skip different members.
            MeldaRa.GameSubType __tmp;
            __tmp = obj.GameSubType;
            // Public is the omitted default. The wire values must match the reader's switch for
            // field 10.
            if ((__tmp != MeldaRa.GameSubType.Public))
            {
                // As for field 5, the header comes before the switch. An undeclared GameSubType
                // throws after field 10's header has been written.
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
                switch (__tmp)
                {
                    // This case can run, because Public, not None, is the skipped default. A game
                    // whose subtype is None is sent explicitly, and the switch shows that None and
                    // Public have different numbers.
                    case MeldaRa.GameSubType.None:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.GameSubType.None)), dest);
                        break;
                    case MeldaRa.GameSubType.Achievement:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.GameSubType.Achievement)), dest);
                        break;
                    case MeldaRa.GameSubType.Normal:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.GameSubType.Normal)), dest);
                        break;
                    case MeldaRa.GameSubType.Special:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.GameSubType.Special)), dest);
                        break;
                    case MeldaRa.GameSubType.Public: ProtoWriter.WriteInt32((int)MeldaRa.GameSubType.Public, dest); break;
                    case MeldaRa.GameSubType.Invite: ProtoWriter.WriteInt32((int)MeldaRa.GameSubType.Invite, dest); break;
                    case MeldaRa.GameSubType.Guild: ProtoWriter.WriteInt32((int)MeldaRa.GameSubType.Guild, dest); break;
                    case MeldaRa.GameSubType.GuildScheduled: ProtoWriter.WriteInt32((int)MeldaRa.GameSubType.GuildScheduled, dest); break;
                    case MeldaRa.GameSubType.Regular: ProtoWriter.WriteInt32((int)MeldaRa.GameSubType.Regular, dest); break;
                    case MeldaRa.GameSubType.DeckTesting: ProtoWriter.WriteInt32((int)MeldaRa.GameSubType.DeckTesting, dest); break;
                    case MeldaRa.GameSubType.Championship: ProtoWriter.WriteInt32((int)MeldaRa.GameSubType.Championship, dest); break;
                    case MeldaRa.GameSubType.Team: ProtoWriter.WriteInt32((int)MeldaRa.GameSubType.Team, dest); break;
                    case MeldaRa.GameSubType.KIM_GUILD_WAR: ProtoWriter.WriteInt32((int)MeldaRa.GameSubType.KIM_GUILD_WAR, dest); break;
                    case MeldaRa.GameSubType.PVP_STREET_FIGHT: ProtoWriter.WriteInt32((int)MeldaRa.GameSubType.PVP_STREET_FIGHT, dest); break;
                    // Rejects any GameSubType value that is not a declared member, and the whole
                    // Write call fails with it.
                    default:
                        ProtoWriter.ThrowEnumException(dest, __tmp);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Loops until ReadFieldHeader returns 0, which marks the end of this message or sub-message.
    /// Unknown field numbers, including 1, are skipped. If obj is passed in, fields merge into it.
    /// Otherwise one instance is created on the first field and registered with NoteObject before
    /// any nested read.
    /// </summary>
    static MeldaRa.ClientModels.ClientGame Read(MeldaRa.ClientModels.ClientGame obj, ProtoReader source)
    {
        // Each pass handles one field. The loop ends only through the return on field header 0 or
        // through an exception from a failed read.
        while (true)
        {
            // These are reset on every pass and used only inside the case that reads them.
            MeldaRa.GameType Read_GameType_value = default(MeldaRa.GameType);
            MeldaRa.GameSubType Read_GameSubType_value = default(MeldaRa.GameSubType);
            // ReadFieldHeader also records the field's wire type on source. The read call in the
            // chosen case and SkipField in the default both depend on it.
            int fieldNumber = source.ReadFieldHeader();
            switch (fieldNumber)
            {
                case 0:
                    // With no fields at all, a fresh empty instance is still returned, never null.
                    if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                    return obj;
                // The null check is repeated in every case because any field may arrive first.
                // Only the first field creates obj, and later cases find it already set.
                case 2:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                        // ReadInt64 pairs with the writer's WriteInt64. If field 2 appears twice,
                        // each one assigns, so the last Id in the stream wins.
                        long val = source.ReadInt64();
                        obj.Id = val;
                        break;
                    }
                case 3:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                        // ReadString consumes the length prefix and then the bytes it counts, so
                        // the reader ends up right after this field.
                        string val = source.ReadString();
                        // A null string leaves the existing Name in place rather than clearing it.
                        if ((val != null)) obj.Name = val;
                        break;
                    }
                case 4:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                        // A missing field 4 leaves CurrentWaveNumber untouched. Because the writer
                        // omits zero, a zero sent by the writer looks the same as a value never
                        // set.
                        int val = source.ReadInt32();
                        obj.CurrentWaveNumber = val;
                        break;
                    }
                case 5:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                        // An unknown GameType number throws, so adding a member on the sending
                        // side breaks readers that lack the new case.
                        int fieldValue = source.ReadInt32();
                        // The value is matched against each GameType member cast to int. A match
                        // fills the local declared at the top of the loop, and no case writes to
                        // obj directly.
                        switch (fieldValue)
                        {
                            case (int)MeldaRa.GameType.NoGame:
                                Read_GameType_value = MeldaRa.GameType.NoGame;
                                break;
                            case (int)MeldaRa.GameType.CoOp:
                                Read_GameType_value = MeldaRa.GameType.CoOp;
                                break;
                            case (int)MeldaRa.GameType.Pvp:
                                Read_GameType_value = MeldaRa.GameType.Pvp;
                                break;
                            case (int)MeldaRa.GameType.None: Read_GameType_value = MeldaRa.GameType.None; break;
                            case (int)MeldaRa.GameType.Pve: Read_GameType_value = MeldaRa.GameType.Pve; break;
                            case (int)MeldaRa.GameType.ManyVsMany: Read_GameType_value = MeldaRa.GameType.ManyVsMany; break;
                            case (int)MeldaRa.GameType.Agent: Read_GameType_value = MeldaRa.GameType.Agent; break;
                            case (int)MeldaRa.GameType.WithEncounters: Read_GameType_value = MeldaRa.GameType.WithEncounters; break;
                            case (int)MeldaRa.GameType.Boss: Read_GameType_value = MeldaRa.GameType.Boss; break;
                            case (int)MeldaRa.GameType.GuildBattle: Read_GameType_value = MeldaRa.GameType.GuildBattle; break;
                            case (int)MeldaRa.GameType.PVP_DEATHMATCH: Read_GameType_value = MeldaRa.GameType.PVP_DEATHMATCH; break;
                            case (int)MeldaRa.GameType.Path: Read_GameType_value = MeldaRa.GameType.Path; break;
                            case (int)MeldaRa.GameType.PveCoop: Read_GameType_value = MeldaRa.GameType.PveCoop; break;
                            case (int)MeldaRa.GameType.PveSingle: Read_GameType_value = MeldaRa.GameType.PveSingle; break;
                            case (int)MeldaRa.GameType.Pvp2: Read_GameType_value = MeldaRa.GameType.Pvp2; break;
                            case (int)MeldaRa.GameType.QuestMode: Read_GameType_value = MeldaRa.GameType.QuestMode; break;
                            case (int)MeldaRa.GameType.RaidMode: Read_GameType_value = MeldaRa.GameType.RaidMode; break;
                            case (int)MeldaRa.GameType.SinglePlayer: Read_GameType_value = MeldaRa.GameType.SinglePlayer; break;
                            case (int)MeldaRa.GameType.Solo: Read_GameType_value = MeldaRa.GameType.Solo; break;
                            case (int)MeldaRa.GameType.Unreal: Read_GameType_value = MeldaRa.GameType.Unreal; break;
                            default:
                                source.ThrowEnumException(typeof(MeldaRa.GameType), fieldValue);
                                break;
                        }
                        // GameType is assigned only when field 5 is present. A missing field keeps
                        // the constructor value rather than forcing None.
                        obj.GameType = Read_GameType_value;
                        break;
                    }
                case 6:
                    {
                        // Repeated field 6 runs this case once per run of consecutive wave
                        // entries, not once per wave.
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                        // Elements are appended to the list already on obj. Reading into an object
                        // that already holds waves adds to them instead of replacing them.
                        List<ClientWave> val = obj.Waves;
                        // __tmp keeps the reference held on entry, so the check after the loop can
                        // tell whether a new list was created and must be assigned.
                        List<ClientWave> __tmp = val;
                        int num;
                        // ReadFieldHeader at the top of the outer loop already consumed the first
                        // wave's header. The body therefore runs once before any further header is
                        // tested.
                        do
                        {
                            // This is true only on the first pass, and only when Waves was null on
                            // entry. Later passes reuse the list created here.
                            if ((val == null))
                            {
                                val = new List<ClientWave>();
                            }
                            // The field number is captured before StartSubItem, because reading
                            // the nested message changes source.FieldNumber.
                            num = source.FieldNumber;
                            // StartSubItem reads the element's length prefix and bounds the reader
                            // to it. The nested Read then reaches field header 0 at the end of
                            // this wave instead of at the end of the game.
                            SubItemToken __token = ProtoReader.StartSubItem(source);
                            // Null is passed, so every wave read here is a new object and is never
                            // merged into one already in the list.
                            ClientWave __item = Read((ClientWave)null, source);
                            ProtoReader.EndSubItem(__token, source);
                            val.Add(__item);
                        }
                        while (source.TryReadFieldHeader(num));
                        // The property is set only when a new list was created. An existing list
                        // is filled in place, and any caller holding it sees the new items.
                        if ((__tmp != val)) obj.Waves = val;
                        break;
                    }
                case 7:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                        // Field 7 runs the same append loop as field 6 and collects ClientBoard
                        // elements into ClientBoards.
                        List<ClientBoard> val = obj.ClientBoards;
                        List<ClientBoard> __tmp = val;
                        int num;
                        do
                        {
                            if ((val == null))
                            {
                                val = new List<ClientBoard>();
                            }
                            num = source.FieldNumber;
                            SubItemToken __token = ProtoReader.StartSubItem(source);
                            // Each board is read fresh from null through the ClientBoard reader
                            // below, with no merging into existing boards.
                            ClientBoard __item = Read((ClientBoard)null, source);
                            ProtoReader.EndSubItem(__token, source);
                            val.Add(__item);
                        }
                        while (source.TryReadFieldHeader(num));
                        // If ClientBoards already held a list, it is filled in place and the
                        // property setter is never called.
                        if ((__tmp != val)) obj.ClientBoards = val;
                        break;
                    }
                case 8:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                        // Field 8 repeats the same pattern for ClientTeam elements and the Teams
                        // list.
                        List<ClientTeam> val = obj.Teams;
                        List<ClientTeam> __tmp = val;
                        int num;
                        do
                        {
                            if ((val == null))
                            {
                                val = new List<ClientTeam>();
                            }
                            num = source.FieldNumber;
                            SubItemToken __token = ProtoReader.StartSubItem(source);
                            // The cast on null only selects the ClientTeam reader overload, and it
                            // makes each team a new object.
                            ClientTeam __item = Read((ClientTeam)null, source);
                            ProtoReader.EndSubItem(__token, source);
                            val.Add(__item);
                        }
                        while (source.TryReadFieldHeader(num));
                        // Like the other lists, Teams is assigned only when this case had to
                        // create it.
                        if ((__tmp != val)) obj.Teams = val;
                        break;
                    }
                case 9:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                        // Same rule as Name: a null result leaves ChatChannelName as it was, and a
                        // repeated field 9 replaces the earlier value.
                        string val = source.ReadString();
                        if ((val != null)) obj.ChatChannelName = val;
                        break;
                    }
                case 10:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                        // The subtype number is decoded the same way as GameType, with each label
                        // being a GameSubType member cast to int.
                        int fieldValue = source.ReadInt32();
                        switch (fieldValue)
                        {
                            // None is a valid value on this field because the writer skips Public
                            // instead. A received None is stored as None.
                            case (int)MeldaRa.GameSubType.None:
                                Read_GameSubType_value = MeldaRa.GameSubType.None;
                                break;
                            case (int)MeldaRa.GameSubType.Achievement:
                                Read_GameSubType_value = MeldaRa.GameSubType.Achievement;
                                break;
                            case (int)MeldaRa.GameSubType.Normal:
                                Read_GameSubType_value = MeldaRa.GameSubType.Normal;
                                break;
                            case (int)MeldaRa.GameSubType.Special:
                                Read_GameSubType_value = MeldaRa.GameSubType.Special;
                                break;
                            case (int)MeldaRa.GameSubType.Public: Read_GameSubType_value = MeldaRa.GameSubType.Public; break;
                            case (int)MeldaRa.GameSubType.Invite: Read_GameSubType_value = MeldaRa.GameSubType.Invite; break;
                            case (int)MeldaRa.GameSubType.Guild: Read_GameSubType_value = MeldaRa.GameSubType.Guild; break;
                            case (int)MeldaRa.GameSubType.GuildScheduled: Read_GameSubType_value = MeldaRa.GameSubType.GuildScheduled; break;
                            case (int)MeldaRa.GameSubType.Regular: Read_GameSubType_value = MeldaRa.GameSubType.Regular; break;
                            case (int)MeldaRa.GameSubType.DeckTesting: Read_GameSubType_value = MeldaRa.GameSubType.DeckTesting; break;
                            case (int)MeldaRa.GameSubType.Championship: Read_GameSubType_value = MeldaRa.GameSubType.Championship; break;
                            case (int)MeldaRa.GameSubType.Team: Read_GameSubType_value = MeldaRa.GameSubType.Team; break;
                            case (int)MeldaRa.GameSubType.KIM_GUILD_WAR: Read_GameSubType_value = MeldaRa.GameSubType.KIM_GUILD_WAR; break;
                            case (int)MeldaRa.GameSubType.PVP_STREET_FIGHT: Read_GameSubType_value = MeldaRa.GameSubType.PVP_STREET_FIGHT; break;
                            default:
                                // An unknown subtype number throws, like an unknown GameType, and
                                // the rest of the game is not read.
                                source.ThrowEnumException(typeof(MeldaRa.GameSubType), fieldValue);
                                break;
                        }
                        // Assigned only when field 10 is present. A missing field means the sender
                        // held Public, so the receiver ends up with Public only if the constructor
                        // sets it.
                        obj.GameSubType = Read_GameSubType_value;
                        break;
                    }
                // SkipField passes over the field's bytes using the wire type recorded by
                // ReadFieldHeader. obj is created here too, so input that holds only unknown
                // fields still yields an instance.
                default:
                    if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientGame()), source);
                    source.SkipField();
                    break;
            }
        }
    }
    /// <summary>
    /// Writes fields 1 to 5. Id 0, MonsterId 0, a null RequestedSwap and PvpTurnPhase None are all
    /// left out.
    /// </summary>
    static void Write(MeldaRa.ClientModels.ClientBoard obj, ProtoWriter dest)
    {
        // Exact-type check, as for ClientGame. This is also the first dereference of obj, so a
        // null board throws here.
        if (obj.GetType() != typeof(MeldaRa.ClientModels.ClientBoard))
        {
            // The board overload has its own exact-type check. A ClientBoard subclass fails here
            // even when it is reached through ClientGame's ClientBoards list.
            TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.ClientModels.ClientBoard), obj.GetType());
        }
        // .Id
        {
            // The board Id is an int on field 1. ClientGame's Id is a long on field 2, and
            // ClientGame never uses field 1.
            int __tmp;
            __tmp = obj.Id;
            if ((__tmp != 0))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(__tmp, dest);
            }
        }
        // .Tiles
        {
            List<ClientTile> __tmp;
            __tmp = obj.Tiles;
            // Tiles goes out as repeated field 2, one length-prefixed ClientTile per entry. Null
            // and empty lists both write nothing.
            if ((__tmp != null))
            {
                List<ClientTile>.Enumerator __iter = __tmp.GetEnumerator();
                try
                {
                    while (__iter.MoveNext())
                    {
                        ClientTile __item = __iter.Current;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                        SubItemToken __utoken = ProtoWriter.StartSubItem(__item, dest);
                        // Resolves to the ClientTile overload by the element's static type.
                        Write(__item, dest);
                        ProtoWriter.EndSubItem(__utoken, dest);
                    }
                }
                finally
                {
                    ((IDisposable)(__iter)).Dispose();
                }
            }
        }
        // .RequestedSwap
        {
            // A null RequestedSwap writes nothing. On the reading side, a missing field 3 leaves
            // the board's existing swap untouched.
            MeldaRa.ClientTileSwap __tmp;
            __tmp = obj.RequestedSwap;
            if ((__tmp != null))
            {
                // RequestedSwap is one nested message, not a repeated one, so at most one field 3
                // is written.
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken __utoken = ProtoWriter.StartSubItem(__tmp, dest);
                // Resolves to the ClientTileSwap overload. The token pair around it gives the swap
                // its length prefix.
                Write(__tmp, dest);
                ProtoWriter.EndSubItem(__utoken, dest);
            }
        }
        // .MonsterId
        {
            int __tmp;
            // MonsterId 0 is not sent, so the reader cannot tell zero from an id that was never
            // set.
            __tmp = obj.MonsterId;
            if ((__tmp != 0))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(__tmp, dest);
            }
        }
        // .PvpTurnPhase
        {
            MeldaRa.PvpTurnPhase __tmp;
            __tmp = obj.PvpTurnPhase;
            // None is the omitted default. The wire values must match the reader's switch for
            // field 5.
            if ((__tmp != MeldaRa.PvpTurnPhase.None))
            {
                // As with the ClientGame enums, the header is written before the switch. An
                // undeclared phase throws after field 5's header is already in dest.
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                switch (__tmp)
                {
                    // Each case writes its own member cast to int. The switch only rejects
                    // integers cast to PvpTurnPhase that name no member.
                    case MeldaRa.PvpTurnPhase.Idle:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.PvpTurnPhase.Idle)), dest);
                        break;
                    case MeldaRa.PvpTurnPhase.Select:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.PvpTurnPhase.Select)), dest);
                        break;
                    case MeldaRa.PvpTurnPhase.Swap:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.PvpTurnPhase.Swap)), dest);
                        break;
                    case MeldaRa.PvpTurnPhase.None: ProtoWriter.WriteInt32((int)MeldaRa.PvpTurnPhase.None, dest); break;
                    case MeldaRa.PvpTurnPhase.One: ProtoWriter.WriteInt32((int)MeldaRa.PvpTurnPhase.One, dest); break;
                    case MeldaRa.PvpTurnPhase.Two: ProtoWriter.WriteInt32((int)MeldaRa.PvpTurnPhase.Two, dest); break;
                    case MeldaRa.PvpTurnPhase.REVEALING: ProtoWriter.WriteInt32((int)MeldaRa.PvpTurnPhase.REVEALING, dest); break;
                    case MeldaRa.PvpTurnPhase.SELECTION: ProtoWriter.WriteInt32((int)MeldaRa.PvpTurnPhase.SELECTION, dest); break;
                    case MeldaRa.PvpTurnPhase.FightBegan: ProtoWriter.WriteInt32((int)MeldaRa.PvpTurnPhase.FightBegan, dest); break;
                    // Reached only for an undeclared PvpTurnPhase value, and the write fails with
                    // it.
                    default:
                        ProtoWriter.ThrowEnumException(dest, __tmp);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Same end-of-message and lazy-creation rules as the ClientGame reader. Unknown fields are
    /// skipped.
    /// </summary>
    static MeldaRa.ClientModels.ClientBoard Read(MeldaRa.ClientModels.ClientBoard obj, ProtoReader source)
    {
        // Same one-field-per-pass loop as the ClientGame reader. Only header 0 or an exception
        // leaves it.
        while (true)
        {
            // Reset on every pass and read only by case 5, which assigns it to obj.
            MeldaRa.PvpTurnPhase Read_PvpTurnPhase_value = default(MeldaRa.PvpTurnPhase);
            int fieldNumber = source.ReadFieldHeader();
            switch (fieldNumber)
            {
                case 0:
                    if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientBoard()), source);
                    return obj;
                // Field 1 is the board Id here, read as int32 to match the writer. The ClientGame
                // reader skips field 1 instead.
                case 1:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientBoard()), source);
                        int val = source.ReadInt32();
                        obj.Id = val;
                        break;
                    }
                case 2:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientBoard()), source);
                        // Tiles uses the same append loop as the ClientGame lists, so consecutive
                        // field 2 entries are read in one visit.
                        List<ClientTile> val = obj.Tiles;
                        List<ClientTile> __tmp = val;
                        int num;
                        do
                        {
                            if ((val == null))
                            {
                                val = new List<ClientTile>();
                            }
                            num = source.FieldNumber;
                            SubItemToken __token = ProtoReader.StartSubItem(source);
                            // Null selects the ClientTile reader, so each tile read here is a new
                            // object.
                            ClientTile __item = Read((ClientTile)null, source);
                            ProtoReader.EndSubItem(__token, source);
                            val.Add(__item);
                        }
                        while (source.TryReadFieldHeader(num));
                        // As with Waves, tiles are appended, and the property is reassigned only
                        // when a new list was made.
                        if ((__tmp != val)) obj.Tiles = val;
                        break;
                    }
                case 3:
                    {
                        // obj is created first, so a board that carries only field 3 already
                        // exists before the swap is read into it.
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientBoard()), source);
                        // The current RequestedSwap is passed in so the nested read can merge into
                        // it, rather than always starting from null.
                        MeldaRa.ClientTileSwap typedVal = obj.RequestedSwap;
                        // StartSubItem bounds the swap's bytes. The nested read stops at their
                        // end, and control returns here for the next board field.
                        SubItemToken __token = ProtoReader.StartSubItem(source);
                        MeldaRa.ClientTileSwap val = Read(typedVal, source);
                        ProtoReader.EndSubItem(__token, source);
                        // If the nested read yields null, the previous swap stays on the board.
                        if ((val != null)) obj.RequestedSwap = val;
                        break;
                    }
                case 4:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientBoard()), source);
                        // Like Id, a missing field 4 leaves MonsterId at its constructor value,
                        // which matches the writer leaving out zero.
                        int val = source.ReadInt32();
                        obj.MonsterId = val;
                        break;
                    }
                case 5:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientBoard()), source);
                        // Each label is a PvpTurnPhase member cast to int, matching the casts the
                        // writer uses.
                        int fieldValue = source.ReadInt32();
                        switch (fieldValue)
                        {
                            case (int)MeldaRa.PvpTurnPhase.Idle:
                                Read_PvpTurnPhase_value = MeldaRa.PvpTurnPhase.Idle;
                                break;
                            case (int)MeldaRa.PvpTurnPhase.Select:
                                Read_PvpTurnPhase_value = MeldaRa.PvpTurnPhase.Select;
                                break;
                            case (int)MeldaRa.PvpTurnPhase.Swap:
                                Read_PvpTurnPhase_value = MeldaRa.PvpTurnPhase.Swap;
                                break;
                            case (int)MeldaRa.PvpTurnPhase.None: Read_PvpTurnPhase_value = MeldaRa.PvpTurnPhase.None; break;
                            case (int)MeldaRa.PvpTurnPhase.One: Read_PvpTurnPhase_value = MeldaRa.PvpTurnPhase.One; break;
                            case (int)MeldaRa.PvpTurnPhase.Two: Read_PvpTurnPhase_value = MeldaRa.PvpTurnPhase.Two; break;
                            case (int)MeldaRa.PvpTurnPhase.REVEALING: Read_PvpTurnPhase_value = MeldaRa.PvpTurnPhase.REVEALING; break;
                            case (int)MeldaRa.PvpTurnPhase.SELECTION: Read_PvpTurnPhase_value = MeldaRa.PvpTurnPhase.SELECTION; break;
                            case (int)MeldaRa.PvpTurnPhase.FightBegan: Read_PvpTurnPhase_value = MeldaRa.PvpTurnPhase.FightBegan; break;
                            default:
                                // An unknown phase number throws rather than being ignored.
                                source.ThrowEnumException(typeof(MeldaRa.PvpTurnPhase), fieldValue);
                                break;
                        }
                        // Assigned only when field 5 is present. The writer leaves out None, so a
                        // board whose phase was None gets the constructor's phase here.
                        obj.PvpTurnPhase = Read_PvpTurnPhase_value;
                        break;
                    }
                default:
                    // Any field number other than 1 to 5 is skipped. The board is still created,
                    // so the caller never receives null.
                    if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientModels.ClientBoard()), source);
                    source.SkipField();
                    break;
            }
        }
    }
    /// <summary>
    /// Writes fields 1 to 4. GameEntityId 0, BoardId 0 and Type RemoveTile are left out.
    /// </summary>
    static void Write(MeldaRa.TileUpdates obj, ProtoWriter dest)
    {
        // Another exact-type check. obj is first dereferenced here, so a null batch throws before
        // anything is written.
        if (obj.GetType() != typeof(MeldaRa.TileUpdates))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.TileUpdates), obj.GetType());
        }
        // .GameEntityId
        {
            // GameEntityId 0 is left out, and the reader keeps the constructor value when field 1
            // is absent.
            int __tmp;
            __tmp = obj.GameEntityId;
            if ((__tmp != 0))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(__tmp, dest);
            }
        }
        // .BoardId
        {
            // BoardId 0 is likewise left out of field 2.
            int __tmp;
            __tmp = obj.BoardId;
            if ((__tmp != 0))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(__tmp, dest);
            }
        }
        // .Type
        {
            MeldaRa.TileUpdate.Type __tmp;
            __tmp = obj.Type;
            // RemoveTile is the omitted value, so on the wire it looks the same as no Type at all.
            // The reader then keeps the constructor value. RemoveTile survives a round trip only
            // if that constructor value is RemoveTile.
            if ((__tmp != MeldaRa.TileUpdate.Type.RemoveTile))
            {
                // The header comes before the switch, so an undeclared Type value throws with
                // field 3's header already written.
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                switch (__tmp)
                {
                    case MeldaRa.TileUpdate.Type.RemoveTile:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.TileUpdate.Type.RemoveTile)), dest);
                        break;
                    // Each case writes the member cast to int, while the reader below decodes with
                    // literal numbers. The two agree only while each member's value equals its
                    // reader label.
                    case MeldaRa.TileUpdate.Type.MoveTile:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.TileUpdate.Type.MoveTile)), dest);
                        break;
                    case MeldaRa.TileUpdate.Type.TileIcon:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.TileUpdate.Type.TileIcon)), dest);
                        break;
                    case MeldaRa.TileUpdate.Type.UpdateEffect:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.TileUpdate.Type.UpdateEffect)), dest);
                        break;
                    case MeldaRa.TileUpdate.Type.AddEffect:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.TileUpdate.Type.AddEffect)), dest);
                        break;
                    case MeldaRa.TileUpdate.Type.RemoveEffect:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.TileUpdate.Type.RemoveEffect)), dest);
                        break;
                    case MeldaRa.TileUpdate.Type.UpdateTag:
                        ProtoWriter.WriteInt32(((int)(MeldaRa.TileUpdate.Type.UpdateTag)), dest);
                        break;
                    case MeldaRa.TileUpdate.Type.MATCHES: ProtoWriter.WriteInt32((int)MeldaRa.TileUpdate.Type.MATCHES, dest); break;
                    case MeldaRa.TileUpdate.Type.RANDOM: ProtoWriter.WriteInt32((int)MeldaRa.TileUpdate.Type.RANDOM, dest); break;
                    // Rejects any Type value that is not a declared member.
                    default:
                        ProtoWriter.ThrowEnumException(dest, __tmp);
                        break;
                }
            }
        }
        // .Updates
        {
            List<TileUpdate> __tmp;
            __tmp = obj.Updates;
            // A null or empty Updates list writes nothing. Each TileUpdate goes out as its own
            // field 4 sub-message.
            if ((__tmp != null))
            {
                List<TileUpdate>.Enumerator __iter = __tmp.GetEnumerator();
                try
                {
                    while (__iter.MoveNext())
                    {
                        TileUpdate __item = __iter.Current;
                        // One field 4 header is written per update, so three updates give three
                        // field 4 entries.
                        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                        SubItemToken __utoken = ProtoWriter.StartSubItem(__item, dest);
                        // Resolves to the TileUpdate overload, which differs from this TileUpdates
                        // one only by parameter type.
                        Write(__item, dest);
                        ProtoWriter.EndSubItem(__utoken, dest);
                    }
                }
                finally
                {
                    ((IDisposable)(__iter)).Dispose();
                }
            }
        }
    }
    /// <summary>
    /// Field numbers 1 to 4 must match the writer. Any other number is skipped, and reading ends at
    /// field header 0.
    /// </summary>
    static MeldaRa.TileUpdates Read(MeldaRa.TileUpdates obj, ProtoReader source)
    {
        // Same loop shape as the other readers: one field per pass, ending only on header 0 or an
        // exception.
        while (true)
        {
            // Reset on every pass and used only by case 3.
            MeldaRa.TileUpdate.Type Read_Type_value = default(MeldaRa.TileUpdate.Type);
            int fieldNumber = source.ReadFieldHeader();
            switch (fieldNumber)
            {
                case 0:
                    if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.TileUpdates()), source);
                    return obj;
                case 1:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.TileUpdates()), source);
                        // Field 1 fills GameEntityId. A repeated field 1 overwrites it, so the
                        // last value wins.
                        int val = source.ReadInt32();
                        obj.GameEntityId = val;
                        break;
                    }
                case 2:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.TileUpdates()), source);
                        int val = source.ReadInt32();
                        // Field 2 fills BoardId with the same last-wins rule.
                        obj.BoardId = val;
                        break;
                    }
                case 3:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.TileUpdates()), source);
                        // Read as int32 and matched below against literal numbers rather than
                        // member casts.
                        int fieldValue = source.ReadInt32();
                        // Wire values map in the same order the writer's cases list them.
                        // Any other value throws.
                        switch (fieldValue)
                        {
                            // Example: a wire value of 4 gives AddEffect and 8 gives RANDOM. A
                            // value of 9 or -1 falls to the default and throws.
                            case 0:
                                Read_Type_value = MeldaRa.TileUpdate.Type.RemoveTile;
                                break;
                            case 1:
                                Read_Type_value = MeldaRa.TileUpdate.Type.MoveTile;
                                break;
                            case 2:
                                Read_Type_value = MeldaRa.TileUpdate.Type.TileIcon;
                                break;
                            case 3:
                                Read_Type_value = MeldaRa.TileUpdate.Type.UpdateEffect;
                                break;
                            case 4:
                                Read_Type_value = MeldaRa.TileUpdate.Type.AddEffect;
                                break;
                            case 5:
                                Read_Type_value = MeldaRa.TileUpdate.Type.RemoveEffect;
                                break;
                            case 6:
                                Read_Type_value = MeldaRa.TileUpdate.Type.UpdateTag;
                                break;
                            case 7: Read_Type_value = MeldaRa.TileUpdate.Type.MATCHES; break;
                            case 8: Read_Type_value = MeldaRa.TileUpdate.Type.RANDOM; break;
                            default:
                                // Throws for any number outside 0 to 8, and the rest of the batch
                                // is not read.
                                source.ThrowEnumException(typeof(MeldaRa.TileUpdate.Type), fieldValue);
                                break;
                        }
                        // Type is assigned only when field 3 is present, so a batch of RemoveTile
                        // updates relies on the constructor value.
                        obj.Type = Read_Type_value;
                        break;
                    }
                case 4:
                    {
                        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.TileUpdates()), source);
                        // Field 4 runs the append loop and gathers consecutive TileUpdate entries
                        // in one visit.
                        List<TileUpdate> val = obj.Updates;
                        List<TileUpdate> __tmp = val;
                        int num;
                        do
                        {
                            if ((val == null))
                            {
                                val = new List<TileUpdate>();
                            }
                            num = source.FieldNumber;
                            SubItemToken __token = ProtoReader.StartSubItem(source);
                            // Null selects the TileUpdate reader and makes each update a new
                            // object.
                            TileUpdate __item = Read((TileUpdate)null, source);
                            ProtoReader.EndSubItem(__token, source);
                            val.Add(__item);
                        }
                        while (source.TryReadFieldHeader(num));
                        // Updates are appended to the existing list and never replace it.
                        if ((__tmp != val)) obj.Updates = val;
                        break;
                    }
                default:
                    // Unknown field numbers are skipped, and the batch is created even if nothing
                    // else arrives.
                    if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.TileUpdates()), source);
                    source.SkipField();
                    break;
            }
        }
    }
    /// <summary>
    /// Unlike the class members, this always writes header 1, even for Lost. Each member is
    /// written as its own value, and any other value throws.
    /// </summary>
    static void Write(MeldaRa.GameEndStatus obj, ProtoWriter dest)
    {
        // Field 1 is written with no default check, so every call emits at least a header and a
        // value. The header comes before the switch, so an undeclared status throws after it has
        // been written.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (obj)
        {
            // Each case writes its own member cast to int. The switch only filters out integers
            // cast to GameEndStatus that name no member.
            case MeldaRa.GameEndStatus.Lost:
                ProtoWriter.WriteInt32(((int)(MeldaRa.GameEndStatus.Lost)), dest);
                break;
            case MeldaRa.GameEndStatus.Won:
                ProtoWriter.WriteInt32(((int)(MeldaRa.GameEndStatus.Won)), dest);
                break;
            case MeldaRa.GameEndStatus.TeamWon: ProtoWriter.WriteInt32((int)MeldaRa.GameEndStatus.TeamWon, dest); break;
            case MeldaRa.GameEndStatus.OpponentWon: ProtoWriter.WriteInt32((int)MeldaRa.GameEndStatus.OpponentWon, dest); break;
            case MeldaRa.GameEndStatus.Defeat: ProtoWriter.WriteInt32((int)MeldaRa.GameEndStatus.Defeat, dest); break;
            case MeldaRa.GameEndStatus.PlayerWon: ProtoWriter.WriteInt32((int)MeldaRa.GameEndStatus.PlayerWon, dest); break;
            case MeldaRa.GameEndStatus.TEAM_ALIVE: ProtoWriter.WriteInt32((int)MeldaRa.GameEndStatus.TEAM_ALIVE, dest); break;
            case MeldaRa.GameEndStatus.Victory: ProtoWriter.WriteInt32((int)MeldaRa.GameEndStatus.Victory, dest); break;
            // Reached for an undeclared status. The writer's ThrowEnumException throws, and no
            // value follows the header.
            default:
                ProtoWriter.ThrowEnumException(dest, obj);
                break;
        }
    }
    /// <summary>
    /// Reads only the varint value, so the caller must have consumed header 1 already. The
    /// parameter x is ignored. Only the members' own values are accepted.
    /// </summary>
    static MeldaRa.GameEndStatus Read(MeldaRa.GameEndStatus x, ProtoReader source)
    {
        // This default only keeps the compiler satisfied. Any other value throws
        // before it could be returned.
        MeldaRa.GameEndStatus result = default(MeldaRa.GameEndStatus);
        // The varint is read as an int and compared with each member cast to int, just as the
        // writer casts them.
        int fieldValue = source.ReadInt32();
        // C# allows no duplicate case constants, so every GameEndStatus member here has its own
        // number and each wire value decodes to at most one member.
        switch (fieldValue)
        {
            // Example: a wire value equal to (int)GameEndStatus.Won returns Won. The writer sends
            // exactly that value for Won, so every listed member survives a round trip.
            case (int)MeldaRa.GameEndStatus.Lost:
                result = MeldaRa.GameEndStatus.Lost;
                break;
            case (int)MeldaRa.GameEndStatus.Won:
                result = MeldaRa.GameEndStatus.Won;
                break;
            case (int)MeldaRa.GameEndStatus.TeamWon: result = MeldaRa.GameEndStatus.TeamWon; break;
            case (int)MeldaRa.GameEndStatus.OpponentWon: result = MeldaRa.GameEndStatus.OpponentWon; break;
            case (int)MeldaRa.GameEndStatus.Defeat: result = MeldaRa.GameEndStatus.Defeat; break;
            case (int)MeldaRa.GameEndStatus.PlayerWon: result = MeldaRa.GameEndStatus.PlayerWon; break;
            case (int)MeldaRa.GameEndStatus.TEAM_ALIVE: result = MeldaRa.GameEndStatus.TEAM_ALIVE; break;
            case (int)MeldaRa.GameEndStatus.Victory: result = MeldaRa.GameEndStatus.Victory; break;
            default:
                // Any other number throws, so a status added on the sending side fails here until
                // it has a case.
                source.ThrowEnumException(typeof(MeldaRa.GameEndStatus), fieldValue);
                break;
        }
        // Reachable only after a match, so result is always one of the eight listed members.
        return result;
    }
}
