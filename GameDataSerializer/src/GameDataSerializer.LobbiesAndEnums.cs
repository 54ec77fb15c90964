/*
 * Converts lobby, chat and deck-update messages and a set of game enums to and from the protobuf
 * wire format, using protobuf-net's ProtoWriter and ProtoReader. Each enum pair writes a one-field
 * message whose field 1 holds a varint code, and reads that code back through the same fixed list,
 * throwing on any code or value outside it. Message writers accept only the exact type, write
 * non-null and non-zero fields in ascending field order, and wrap each nested message between
 * StartSubItem and EndSubItem. Message readers loop over field headers until the reader reports 0.
 * They create their object on the first field, merge nested messages into existing instances,
 * append repeated members to any existing list and skip unknown fields. Nested types go through
 * the Write and Read overloads for those types, so each writer and reader pair must agree on every
 * field number and code.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using System;
using MeldaRa;
public sealed partial class GameDataSerializer : TypeModel {
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    /// <summary>
    /// Reads a bare enum message. The caller must already have consumed the field header, and only
    /// the integer is read here. The result depends only on that integer: codes 0 to 7 map to the
    /// same enum values, and anything else throws.
    /// </summary>
    static MeldaRa.GameFlowStatus Read(MeldaRa.GameFlowStatus value, global::ProtoBuf.ProtoReader source)
    {
        // The varint is decoded as a 32-bit integer and kept in i, so the failure path below can
        // report the exact code that matched nothing, for example 8.
        int i = source.ReadInt32();
        if (i == 0)
        {
            // The literal 0 converts implicitly to any enum type, so code 0 yields
            // default(GameFlowStatus) without a cast.
            return 0;
        }
        else if (i == 1)
        {
            // Each code from 1 to 7 is cast straight to the enum, so the result has the same
            // underlying number as the wire code, whether or not a named member carries it.
            return (MeldaRa.GameFlowStatus)1;
        }
        else if (i == 2)
        {
            return (MeldaRa.GameFlowStatus)2;
        }
        else if (i == 3)
        {
            return (MeldaRa.GameFlowStatus)3;
        }
        else if (i == 4)
        {
            return (MeldaRa.GameFlowStatus)4;
        }
        else if (i == 5)
        {
            return (MeldaRa.GameFlowStatus)5;
        }
        else if (i == 6)
        {
            return (MeldaRa.GameFlowStatus)6;
        }
        else if (i == 7)
        {
            return (MeldaRa.GameFlowStatus)7;
        }
        // Reached only for a code outside 0 to 7. The call throws, and the return below only
        // satisfies the compiler.
        source.ThrowEnumException(typeof(MeldaRa.GameFlowStatus), i);
        return default(MeldaRa.GameFlowStatus);
    }

    /// <summary>
    /// Writes the stage as a one-field message. The codes written here, 0 to 5, are exactly the set
    /// the Read below accepts, so a code added on one side only makes the other side throw.
    /// </summary>
    static void Write(MeldaRa.JoinGameStage value, global::ProtoBuf.ProtoWriter sink) {
        // A standalone enum is sent as a message with one varint field 1, tag byte (1 << 3) | 0 =
        // 0x08, so code 3 encodes as 08 03. Unlike the lobby's enum fields, zero is still written
        // here.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, sink);
        // Each branch maps a member to its own number. A new enum member needs a branch here and
        // in the matching Read, or it throws on both sides.
        if (value == 0)
        {
            // The number written comes from the literal in each branch, not from the member's
            // underlying value: Start always goes out as 2, whatever number the enum gives it.
            global::ProtoBuf.ProtoWriter.WriteInt32(0, sink);
        }
        else if (value == (MeldaRa.JoinGameStage)1)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(1, sink);
        }
        else if (value == MeldaRa.JoinGameStage.Start) { global::ProtoBuf.ProtoWriter.WriteInt32(2, sink); }
        else if (value == MeldaRa.JoinGameStage.Accept) { global::ProtoBuf.ProtoWriter.WriteInt32(3, sink); }
        else if (value == MeldaRa.JoinGameStage.Create) { global::ProtoBuf.ProtoWriter.WriteInt32(4, sink); }
        else if (value == MeldaRa.JoinGameStage.Response) { global::ProtoBuf.ProtoWriter.WriteInt32(5, sink); }
        else
        {
            // Values without a branch, including casts from arbitrary integers, throw instead of
            // being sent.
            global::ProtoBuf.ProtoWriter.ThrowEnumException(sink, value);
        }
    }

    /// <summary>
    /// Only codes 0 to 5 are accepted; any other code throws.
    /// </summary>
    static MeldaRa.JoinGameStage Read(MeldaRa.JoinGameStage value, global::ProtoBuf.ProtoReader source)
    {
        // Codes 0 and 1 are cast, while 2 to 5 resolve to named members, so code 3 reads back as
        // Accept, the member the writer sends as 3.
        int i = source.ReadInt32();
        if (i == 0)
        {
            return 0;
        }
        else if (i == 1)
        {
            return (MeldaRa.JoinGameStage)1;
        }
        // From here on the result is the named member itself. A round trip therefore restores the
        // member even if its underlying value differs from its wire code.
        if (i == 2) { return MeldaRa.JoinGameStage.Start; }
        if (i == 3) { return MeldaRa.JoinGameStage.Accept; }
        if (i == 4) { return MeldaRa.JoinGameStage.Create; }
        if (i == 5) { return MeldaRa.JoinGameStage.Response; }
        // Code 6, or a negative code such as -1, ends up here. The call raises an exception naming
        // JoinGameStage and the code.
        source.ThrowEnumException(typeof(MeldaRa.JoinGameStage), i);
        return default(MeldaRa.JoinGameStage);
    }

    /// <summary>
    /// Codes 0 to 4 are sent as field 1; any other value throws before a value is written.
    /// </summary>
    static void Write(MeldaRa.CardRequestType value, global::ProtoBuf.ProtoWriter sink) {
        // Because the header goes out before the branch chain, an out-of-range value throws after
        // the tag byte 0x08 is already in the sink.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, sink);
        if (value == 0)
        {
            // Codes up to 127 fit in one varint byte, so code 4 is written as 08 04, and every
            // value of this enum takes two bytes in all.
            global::ProtoBuf.ProtoWriter.WriteInt32(0, sink);
        }
        else if (value == (MeldaRa.CardRequestType)1)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(1, sink);
        }
        else if (value == (MeldaRa.CardRequestType)2)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(2, sink);
        }
        else if (value == (MeldaRa.CardRequestType)3)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(3, sink);
        }
        else if (value == (MeldaRa.CardRequestType)4)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(4, sink);
        }
        else
        {
            global::ProtoBuf.ProtoWriter.ThrowEnumException(sink, value);
        }
    }

    /// <summary>
    /// Mirrors the writer above: codes 0 to 4 map to themselves, and anything else throws.
    /// </summary>
    static MeldaRa.CardRequestType Read(MeldaRa.CardRequestType value, global::ProtoBuf.ProtoReader source)
    {
        // A value the writer sent as (CardRequestType)3 arrives here as 3 and comes back as
        // (CardRequestType)3, so a round trip keeps the underlying number.
        int i = source.ReadInt32();
        if (i == 0)
        {
            return 0;
        }
        else if (i == 1)
        {
            return (MeldaRa.CardRequestType)1;
        }
        else if (i == 2)
        {
            return (MeldaRa.CardRequestType)2;
        }
        else if (i == 3)
        {
            return (MeldaRa.CardRequestType)3;
        }
        else if (i == 4)
        {
            return (MeldaRa.CardRequestType)4;
        }
        // Code 5, one past the writer's range, already reaches this call and throws.
        source.ThrowEnumException(typeof(MeldaRa.CardRequestType), i);
        return default(MeldaRa.CardRequestType);
    }

    /// <summary>
    /// Writes a DeckUpdate as at most one field, field 1 with its DeckData. When DeckData is null
    /// nothing is written. The reader then returns a DeckUpdate whose DeckData is whatever its
    /// constructor leaves.
    /// </summary>
    static void Write(global::MeldaRa.DeckUpdate obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. This writer knows just the DeckUpdate fields, so a
        // derived instance would lose its extra data; it is rejected instead.
        if (obj.GetType() != typeof(global::MeldaRa.DeckUpdate)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.DeckUpdate), obj.GetType());
        { // DeckData
            // DeckData is read once into val, so the null check and the nested write use the same
            // reference.
            global::MeldaRa.DeckData val = obj.DeckData;
            if (val != null) {
                // Tag byte (1 << 3) | 2 = 0x0A marks a length-delimited field. The length prefix
                // and DeckData's own fields follow it.
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // The nested message is length-prefixed. Each StartSubItem must be closed by
                // EndSubItem with its own token, innermost first, or the enclosing lengths come
                // out wrong.
                global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, dest);
                // Overload resolution picks the DeckData Write, which emits the nested fields
                // inside the open sub-item.
                Write(val, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Fills obj from the current message or sub-item, or a new DeckUpdate when obj is null, and
    /// returns that object. A caller that passes its own instance gets the same reference back.
    /// </summary>
    static global::MeldaRa.DeckUpdate Read(global::MeldaRa.DeckUpdate obj, global::ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        while((num = source.ReadFieldHeader()) > 0) {
            // Field 1 is the only number DeckUpdate knows. Every other number takes the default
            // branch.
            switch (num) {
                // The object is created lazily on the first field. A caller-supplied instance is
                // filled in place, and only a missing one is allocated.
                case 1: if(obj == null) {
                    (obj) = new global::MeldaRa.DeckUpdate();
                    // NoteObject hands the new instance to the reader as soon as it exists, ahead
                    // of any nested read into it.
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                { // DeckData
                    // The current DeckData is passed in, so a second field 1 merges into the same
                    // instance instead of replacing it, as protobuf merge rules require.
                    global::MeldaRa.DeckData obj0 = obj.DeckData;
                    // StartSubItem reads the length prefix and bounds the reader to that many
                    // bytes, so the nested Read's own header loop stops at the end of the DeckData
                    // bytes.
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                    global::MeldaRa.DeckData tmp = Read(obj0, source);
                    // EndSubItem returns the reader to the DeckUpdate's limits. Without it the
                    // outer loop would stay bounded to the nested bytes.
                    ProtoReader.EndSubItem(token, source);
                    global::MeldaRa.DeckData val = tmp;
                    // A null result leaves the existing DeckData untouched.
                    if (val != null) obj.DeckData = val;
                }
                break;
                default:
                    if(obj == null) {
                        (obj) = new global::MeldaRa.DeckUpdate();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Unknown field numbers are skipped, so a sender with extra fields stays
                    // readable. Unknown enum codes, by contrast, throw.
                    source.SkipField();
                    break;
            }
        }
        // A message with no fields still yields a non-null, freshly created instance.
        if(obj == null) {
            (obj) = new global::MeldaRa.DeckUpdate();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        // For the bytes 0A 00, one empty DeckData field, case 1 runs once and calls the DeckData
        // Read on an empty sub-item. The DeckUpdate comes back holding that call's result, or its
        // old DeckData if the result was null.
        return obj;
    }

    /// <summary>
    /// Codes 0 to 14 are sent as field 1; the list must match the Read below exactly.
    /// </summary>
    static void Write(MeldaRa.LobbyRequestType value, global::ProtoBuf.ProtoWriter sink) {
        // Codes 0 to 7 are matched by cast and 8 to 14 by named member. WatchLobby, for example,
        // goes out as 08 09.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, sink);
        if (value == 0)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, sink);
        }
        else if (value == (MeldaRa.LobbyRequestType)1)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(1, sink);
        }
        else if (value == (MeldaRa.LobbyRequestType)2)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(2, sink);
        }
        else if (value == (MeldaRa.LobbyRequestType)3)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(3, sink);
        }
        else if (value == (MeldaRa.LobbyRequestType)4)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(4, sink);
        }
        else if (value == (MeldaRa.LobbyRequestType)5)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(5, sink);
        }
        else if (value == (MeldaRa.LobbyRequestType)6)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(6, sink);
        }
        else if (value == (MeldaRa.LobbyRequestType)7)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(7, sink);
        }
        else if (value == MeldaRa.LobbyRequestType.FindLobbies) { global::ProtoBuf.ProtoWriter.WriteInt32(8, sink); }
        else if (value == MeldaRa.LobbyRequestType.WatchLobby) { global::ProtoBuf.ProtoWriter.WriteInt32(9, sink); }
        else if (value == MeldaRa.LobbyRequestType.SpectateLobby) { global::ProtoBuf.ProtoWriter.WriteInt32(10, sink); }
        else if (value == MeldaRa.LobbyRequestType.SelectOpponent) { global::ProtoBuf.ProtoWriter.WriteInt32(11, sink); }
        else if (value == MeldaRa.LobbyRequestType.StartGame) { global::ProtoBuf.ProtoWriter.WriteInt32(12, sink); }
        else if (value == MeldaRa.LobbyRequestType.RejectGame) { global::ProtoBuf.ProtoWriter.WriteInt32(13, sink); }
        else if (value == MeldaRa.LobbyRequestType.CancelLobby) { global::ProtoBuf.ProtoWriter.WriteInt32(14, sink); }
        else
        {
            // A value such as (LobbyRequestType)15, or any cast from an integer no branch covers,
            // throws here after the header is written.
            global::ProtoBuf.ProtoWriter.ThrowEnumException(sink, value);
        }
    }

    /// <summary>
    /// Accepts codes 0 to 14, the same set the writer emits.
    /// </summary>
    static MeldaRa.LobbyRequestType Read(MeldaRa.LobbyRequestType value, global::ProtoBuf.ProtoReader source)
    {
        // Codes 0 to 7 come back as casts and 8 to 14 as named members, in the same order the
        // writer emits them, so 10 reads as SpectateLobby.
        int i = source.ReadInt32();
        if (i == 0)
        {
            return 0;
        }
        else if (i == 1)
        {
            return (MeldaRa.LobbyRequestType)1;
        }
        else if (i == 2)
        {
            return (MeldaRa.LobbyRequestType)2;
        }
        else if (i == 3)
        {
            return (MeldaRa.LobbyRequestType)3;
        }
        else if (i == 4)
        {
            return (MeldaRa.LobbyRequestType)4;
        }
        else if (i == 5)
        {
            return (MeldaRa.LobbyRequestType)5;
        }
        else if (i == 6)
        {
            return (MeldaRa.LobbyRequestType)6;
        }
        else if (i == 7)
        {
            return (MeldaRa.LobbyRequestType)7;
        }
        // A run of plain ifs works the same as the else-if chain above, because every earlier
        // branch returns.
        if (i == 8) { return MeldaRa.LobbyRequestType.FindLobbies; }
        if (i == 9) { return MeldaRa.LobbyRequestType.WatchLobby; }
        if (i == 10) { return MeldaRa.LobbyRequestType.SpectateLobby; }
        if (i == 11) { return MeldaRa.LobbyRequestType.SelectOpponent; }
        if (i == 12) { return MeldaRa.LobbyRequestType.StartGame; }
        if (i == 13) { return MeldaRa.LobbyRequestType.RejectGame; }
        if (i == 14) { return MeldaRa.LobbyRequestType.CancelLobby; }
        // Code 15 or any negative code throws here, naming LobbyRequestType and the code.
        source.ThrowEnumException(typeof(MeldaRa.LobbyRequestType), i);
        return default(MeldaRa.LobbyRequestType);
    }

    /// <summary>
    /// Result codes 0 to 19 are sent as field 1; a value outside that range throws.
    /// </summary>
    static void Write(MeldaRa.LobbyResult value, global::ProtoBuf.ProtoWriter sink) {
        // Even the largest code, 19, fits in one varint byte, so REQUEST_GAME_READY encodes as 08
        // 13, and every result takes two bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, sink);
        if (value == 0)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, sink);
        }
        else if (value == (MeldaRa.LobbyResult)1)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(1, sink);
        }
        else if (value == (MeldaRa.LobbyResult)2)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(2, sink);
        }
        else if (value == (MeldaRa.LobbyResult)3)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(3, sink);
        }
        else if (value == (MeldaRa.LobbyResult)4)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(4, sink);
        }
        else if (value == (MeldaRa.LobbyResult)5)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(5, sink);
        }
        else if (value == (MeldaRa.LobbyResult)6)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(6, sink);
        }
        else if (value == (MeldaRa.LobbyResult)7)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(7, sink);
        }
        else if (value == (MeldaRa.LobbyResult)8)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(8, sink);
        }
        else if (value == MeldaRa.LobbyResult.Unknown) { global::ProtoBuf.ProtoWriter.WriteInt32(9, sink); }
        else if (value == MeldaRa.LobbyResult.NotEnoughGems) { global::ProtoBuf.ProtoWriter.WriteInt32(10, sink); }
        else if (value == MeldaRa.LobbyResult.DailyGoldGachaExhausted) { global::ProtoBuf.ProtoWriter.WriteInt32(11, sink); }
        else if (value == MeldaRa.LobbyResult.DailyGemGachaExhausted) { global::ProtoBuf.ProtoWriter.WriteInt32(12, sink); }
        else if (value == MeldaRa.LobbyResult.TransmutationCountExhausted) { global::ProtoBuf.ProtoWriter.WriteInt32(13, sink); }
        else if (value == MeldaRa.LobbyResult.DailyAdGachaExhausted) { global::ProtoBuf.ProtoWriter.WriteInt32(14, sink); }
        else if (value == MeldaRa.LobbyResult.InventoryFull) { global::ProtoBuf.ProtoWriter.WriteInt32(15, sink); }
        else if (value == MeldaRa.LobbyResult.DeletionOfEntitiesRequested) { global::ProtoBuf.ProtoWriter.WriteInt32(16, sink); }
        else if (value == MeldaRa.LobbyResult.REQUEST_CANCELLED) { global::ProtoBuf.ProtoWriter.WriteInt32(17, sink); }
        else if (value == MeldaRa.LobbyResult.REQUEST_CANCEL_FAILED) { global::ProtoBuf.ProtoWriter.WriteInt32(18, sink); }
        else if (value == MeldaRa.LobbyResult.REQUEST_GAME_READY) { global::ProtoBuf.ProtoWriter.WriteInt32(19, sink); }
        else
        {
            // Values outside the twenty known results throw rather than being clamped or sent.
            global::ProtoBuf.ProtoWriter.ThrowEnumException(sink, value);
        }
    }

    /// <summary>
    /// Accepts codes 0 to 19 and rejects the rest, matching the writer.
    /// </summary>
    static MeldaRa.LobbyResult Read(MeldaRa.LobbyResult value, global::ProtoBuf.ProtoReader source)
    {
        // Codes 9 to 19 map to named members starting at Unknown, so 10 reads back as
        // NotEnoughGems and 19 as REQUEST_GAME_READY.
        int i = source.ReadInt32();
        if (i == 0)
        {
            return 0;
        }
        else if (i == 1)
        {
            return (MeldaRa.LobbyResult)1;
        }
        else if (i == 2)
        {
            return (MeldaRa.LobbyResult)2;
        }
        else if (i == 3)
        {
            return (MeldaRa.LobbyResult)3;
        }
        else if (i == 4)
        {
            return (MeldaRa.LobbyResult)4;
        }
        else if (i == 5)
        {
            return (MeldaRa.LobbyResult)5;
        }
        else if (i == 6)
        {
            return (MeldaRa.LobbyResult)6;
        }
        else if (i == 7)
        {
            return (MeldaRa.LobbyResult)7;
        }
        else if (i == 8)
        {
            return (MeldaRa.LobbyResult)8;
        }
        if (i == 9) { return MeldaRa.LobbyResult.Unknown; }
        if (i == 10) { return MeldaRa.LobbyResult.NotEnoughGems; }
        if (i == 11) { return MeldaRa.LobbyResult.DailyGoldGachaExhausted; }
        if (i == 12) { return MeldaRa.LobbyResult.DailyGemGachaExhausted; }
        if (i == 13) { return MeldaRa.LobbyResult.TransmutationCountExhausted; }
        if (i == 14) { return MeldaRa.LobbyResult.DailyAdGachaExhausted; }
        if (i == 15) { return MeldaRa.LobbyResult.InventoryFull; }
        if (i == 16) { return MeldaRa.LobbyResult.DeletionOfEntitiesRequested; }
        if (i == 17) { return MeldaRa.LobbyResult.REQUEST_CANCELLED; }
        if (i == 18) { return MeldaRa.LobbyResult.REQUEST_CANCEL_FAILED; }
        if (i == 19) { return MeldaRa.LobbyResult.REQUEST_GAME_READY; }
        // Code 20 or above, or a negative code, throws here.
        source.ThrowEnumException(typeof(MeldaRa.LobbyResult), i);
        return default(MeldaRa.LobbyResult);
    }

    /// <summary>
    /// Fields are written in ascending number order. Null references and zero values are left out.
    /// </summary>
    static void Write(global::MeldaRa.ClientGameLobby obj, global::ProtoBuf.ProtoWriter dest)
    {
        // A subclass instance throws before any field is written, because only ClientGameLobby's
        // own six fields are known here.
        if (obj.GetType() != typeof(global::MeldaRa.ClientGameLobby)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.ClientGameLobby), obj.GetType());
        { // Id
            string val = obj.Id;
            if (val != null) {
                // Id is field 1 with tag byte 0x0A. Only null is skipped, so an empty Id still
                // goes out as 0A 00 and overwrites the reader's Id.
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        { // GameType
            global::MeldaRa.GameType val = obj.GameType;
            // A zero GameType is not written. A reader that sees no field 2 keeps whatever
            // GameType the object already holds, so zero and absent look the same on the wire.
            if (val != 0) {
                // Tag byte (2 << 3) | 0 = 0x10, so GameType.Boss, for example, is written as 10
                // 08.
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                if (val == 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                }
                else if (val == (MeldaRa.GameType)1)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                else if (val == (MeldaRa.GameType)2)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                }
                else if (val == MeldaRa.GameType.ManyVsMany) { global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); }
                else if (val == MeldaRa.GameType.Agent) { global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); }
                else if (val == MeldaRa.GameType.WithEncounters) { global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); }
                else if (val == MeldaRa.GameType.NoGame) { global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); }
                else if (val == MeldaRa.GameType.CoOp) { global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); }
                else if (val == MeldaRa.GameType.Boss) { global::ProtoBuf.ProtoWriter.WriteInt32(8, dest); }
                else if (val == MeldaRa.GameType.GuildBattle) { global::ProtoBuf.ProtoWriter.WriteInt32(9, dest); }
                else if (val == MeldaRa.GameType.PVP_DEATHMATCH) { global::ProtoBuf.ProtoWriter.WriteInt32(10, dest); }
                else if (val == MeldaRa.GameType.Path) { global::ProtoBuf.ProtoWriter.WriteInt32(11, dest); }
                else if (val == MeldaRa.GameType.PveCoop) { global::ProtoBuf.ProtoWriter.WriteInt32(12, dest); }
                else if (val == MeldaRa.GameType.PveSingle) { global::ProtoBuf.ProtoWriter.WriteInt32(13, dest); }
                else if (val == MeldaRa.GameType.Pvp2) { global::ProtoBuf.ProtoWriter.WriteInt32(14, dest); }
                else if (val == MeldaRa.GameType.QuestMode) { global::ProtoBuf.ProtoWriter.WriteInt32(15, dest); }
                else if (val == MeldaRa.GameType.RaidMode) { global::ProtoBuf.ProtoWriter.WriteInt32(16, dest); }
                else if (val == MeldaRa.GameType.SinglePlayer) { global::ProtoBuf.ProtoWriter.WriteInt32(17, dest); }
                else if (val == MeldaRa.GameType.Solo) { global::ProtoBuf.ProtoWriter.WriteInt32(18, dest); }
                else if (val == MeldaRa.GameType.Unreal) { global::ProtoBuf.ProtoWriter.WriteInt32(19, dest); }
                else
                {
                    // A value matching none of the branches throws after the field-2 header is
                    // already written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
                }
            }
        }
        { // GameSubType
            global::MeldaRa.GameSubType val = obj.GameSubType;
            // Same rule as GameType: zero is left off the wire, and codes other than 1 to 13 throw.
            if (val != 0) {
                // Tag byte (3 << 3) | 0 = 0x18, so GameSubType.Regular is written as 18 04.
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                if (val == 0)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                }
                else if (val == (MeldaRa.GameSubType)1)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                else if (val == (MeldaRa.GameSubType)2)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                }
                else if (val == (MeldaRa.GameSubType)3)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                }
                else if (val == MeldaRa.GameSubType.Regular) { global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); }
                else if (val == MeldaRa.GameSubType.DeckTesting) { global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); }
                else if (val == MeldaRa.GameSubType.Championship) { global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); }
                else if (val == MeldaRa.GameSubType.Team) { global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); }
                else if (val == MeldaRa.GameSubType.None) { global::ProtoBuf.ProtoWriter.WriteInt32(8, dest); }
                else if (val == MeldaRa.GameSubType.Achievement) { global::ProtoBuf.ProtoWriter.WriteInt32(9, dest); }
                else if (val == MeldaRa.GameSubType.Normal) { global::ProtoBuf.ProtoWriter.WriteInt32(10, dest); }
                else if (val == MeldaRa.GameSubType.Special) { global::ProtoBuf.ProtoWriter.WriteInt32(11, dest); }
                else if (val == MeldaRa.GameSubType.KIM_GUILD_WAR) { global::ProtoBuf.ProtoWriter.WriteInt32(12, dest); }
                else if (val == MeldaRa.GameSubType.PVP_STREET_FIGHT) { global::ProtoBuf.ProtoWriter.WriteInt32(13, dest); }
                else
                {
                    // An unknown GameSubType value throws after the field-3 header.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
                }
            }
        }
        { // Members
            // Members is read once, and the loop below walks that list object.
            List<global::MeldaRa.LobbyMember> lst = obj.Members;
            // A null list and an empty list both produce no field-4 entries. The reader then
            // leaves Members as it was, so the two cases cannot be told apart.
            if(lst != null) {
                // List enumerators throw if the list changes during iteration, so Members must not
                // be modified while this Write runs.
                using (List<global::MeldaRa.LobbyMember>.Enumerator en = lst.GetEnumerator()) {
                    while(en.MoveNext()) {
                        global::MeldaRa.LobbyMember val = en.Current;
                        // Each member is written as its own repeated length-delimited field 4,
                        // with tag byte (4 << 3) | 2 = 0x22, in list order. The reader keeps that
                        // order.
                        ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                        // Every member gets its own token, closed by EndSubItem before the next
                        // member starts, so the length prefixes of sibling members never overlap.
                        global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, dest);
                        Write(val, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
        }
        { // Owner
            global::MeldaRa.GameInstall val = obj.Owner;
            if (val != null) {
                // Owner is field 5, tag byte (5 << 3) | 2 = 0x2A, written after all members. A
                // null Owner is left out, and the reader then keeps its current one.
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { // GameId
            long val = obj.GameId;
            // A GameId of 0 is omitted. Other values go out as a varint field 6 with tag byte (6
            // << 3) | 0 = 0x30. A negative id takes the full ten varint bytes.
            if (val != default(long)) {
                ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                // WriteInt64 emits the id as a plain varint. An id of 300, for example, becomes 30
                // AC 02.
                ProtoWriter.WriteInt64(val, dest);
            }
        }
    }

    /// <summary>
    /// Fields may arrive in any order and more than once. Each case creates the lobby on demand
    /// before filling it.
    /// </summary>
    static global::MeldaRa.ClientGameLobby Read(global::MeldaRa.ClientGameLobby obj, global::ProtoBuf.ProtoReader source) {
        int num;
        // Each pass handles one field, in whatever order the fields arrive. ReadFieldHeader
        // returns 0 at the end of the enclosing sub-item or stream, which ends the loop.
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: if(obj == null) {
                    (obj) = new global::MeldaRa.ClientGameLobby();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                { // Id
                    // A repeated field 1 replaces the earlier Id, so the last one wins.
                    string val = source.ReadString();
                    // An empty string from the wire is not null, so it is stored and replaces any
                    // earlier Id.
                    if (val != null) obj.Id = val;
                }
                break;
                case 2: if(obj == null) {
                    (obj) = new global::MeldaRa.ClientGameLobby();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                { // GameType
                    // The raw varint becomes an int32 code. The bytes 10 08 yield 8, which the
                    // chain below turns into GameType.Boss.
                    int i = source.ReadInt32();
                    global::MeldaRa.GameType tmp;
                    if (i == 0)
                    {
                        tmp = 0;
                    }
                    else if (i == 1)
                    {
                        tmp = (MeldaRa.GameType)1;
                    }
                    else if (i == 2)
                    {
                        tmp = (MeldaRa.GameType)2;
                    }
                    else if (i == 3) { tmp = MeldaRa.GameType.ManyVsMany; }
                    else if (i == 4) { tmp = MeldaRa.GameType.Agent; }
                    else if (i == 5) { tmp = MeldaRa.GameType.WithEncounters; }
                    else if (i == 6) { tmp = MeldaRa.GameType.NoGame; }
                    else if (i == 7) { tmp = MeldaRa.GameType.CoOp; }
                    else if (i == 8) { tmp = MeldaRa.GameType.Boss; }
                    else if (i == 9) { tmp = MeldaRa.GameType.GuildBattle; }
                    else if (i == 10) { tmp = MeldaRa.GameType.PVP_DEATHMATCH; }
                    else if (i == 11) { tmp = MeldaRa.GameType.Path; }
                    else if (i == 12) { tmp = MeldaRa.GameType.PveCoop; }
                    else if (i == 13) { tmp = MeldaRa.GameType.PveSingle; }
                    else if (i == 14) { tmp = MeldaRa.GameType.Pvp2; }
                    else if (i == 15) { tmp = MeldaRa.GameType.QuestMode; }
                    else if (i == 16) { tmp = MeldaRa.GameType.RaidMode; }
                    else if (i == 17) { tmp = MeldaRa.GameType.SinglePlayer; }
                    else if (i == 18) { tmp = MeldaRa.GameType.Solo; }
                    else if (i == 19) { tmp = MeldaRa.GameType.Unreal; }
                    else
                    {
                        // A GameType code other than 0 to 19 throws, and the exception leaves the
                        // read of the whole lobby.
                        source.ThrowEnumException(typeof(MeldaRa.GameType), i);
                        tmp = default(global::MeldaRa.GameType);
                    }
                    // Assigned unconditionally, so an explicit code 0 from a sender that writes
                    // zeros sets GameType back to 0.
                    obj.GameType = tmp;
                }
                break;
                case 3: if(obj == null) {
                    (obj) = new global::MeldaRa.ClientGameLobby();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                { // GameSubType
                    // Decoded like GameType but over codes 0 to 13, so 18 04 yields Regular.
                    int i = source.ReadInt32();
                    global::MeldaRa.GameSubType tmp;
                    if (i == 0)
                    {
                        tmp = 0;
                    }
                    else if (i == 1)
                    {
                        tmp = (MeldaRa.GameSubType)1;
                    }
                    else if (i == 2)
                    {
                        tmp = (MeldaRa.GameSubType)2;
                    }
                    else if (i == 3)
                    {
                        tmp = (MeldaRa.GameSubType)3;
                    }
                    else if (i == 4) { tmp = MeldaRa.GameSubType.Regular; }
                    else if (i == 5) { tmp = MeldaRa.GameSubType.DeckTesting; }
                    else if (i == 6) { tmp = MeldaRa.GameSubType.Championship; }
                    else if (i == 7) { tmp = MeldaRa.GameSubType.Team; }
                    else if (i == 8) { tmp = MeldaRa.GameSubType.None; }
                    else if (i == 9) { tmp = MeldaRa.GameSubType.Achievement; }
                    else if (i == 10) { tmp = MeldaRa.GameSubType.Normal; }
                    else if (i == 11) { tmp = MeldaRa.GameSubType.Special; }
                    else if (i == 12) { tmp = MeldaRa.GameSubType.KIM_GUILD_WAR; }
                    else if (i == 13) { tmp = MeldaRa.GameSubType.PVP_STREET_FIGHT; }
                    else
                    {
                        source.ThrowEnumException(typeof(MeldaRa.GameSubType), i);
                        tmp = default(global::MeldaRa.GameSubType);
                    }
                    // An explicit 0 here likewise resets GameSubType, although the writer above
                    // never sends one.
                    obj.GameSubType = tmp;
                }
                break;
                case 4: if(obj == null) {
                    (obj) = new global::MeldaRa.ClientGameLobby();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                { // Members
                    // oldVal holds the lobby's own list, possibly null, so that after the loop the
                    // code can tell whether val is that list or a new one.
                    List<global::MeldaRa.LobbyMember> val = obj.Members, oldVal = val;
                    if(val == null) val = new List<global::MeldaRa.LobbyMember>();
                    // The field number is captured so the loop keeps consuming only consecutive
                    // field-4 entries. Any other field ends the run and goes back to the outer
                    // switch.
                    var field = source.FieldNumber;
                    // TryReadFieldHeader consumes the next header only when it carries the same
                    // field number. A different header stays unread for the outer ReadFieldHeader.
                    do
                    {
                        List<global::MeldaRa.LobbyMember> next = val;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                        // Each member is read into a new instance rather than merged into an
                        // existing one, so every field-4 entry adds exactly one list element.
                        global::MeldaRa.LobbyMember tmp = Read(default(global::MeldaRa.LobbyMember), source);
                        ProtoReader.EndSubItem(token, source);
                        // Elements are appended in wire order, so entries a, b and c sent as field
                        // 4 leave the list ending in a, b, c.
                        next.Add(tmp);
                    } while (source.TryReadFieldHeader(field));
                    // If the lobby already had a list, the members were appended to it in place,
                    // so nothing is reassigned. Only a list created here is stored on the lobby.
                    // Field-4 entries that arrive in separate runs therefore accumulate into one
                    // list instead of replacing it.
                    val = oldVal == val ? null : val;
                    // Worked case: with Members null, fields 4, 4, 6, 4 arrive. The first run
                    // creates [a, b] and stores it, and field 6 goes through the outer switch. The
                    // second run finds the stored list in oldVal, appends c and reassigns nothing,
                    // which leaves [a, b, c].
                    if(val != null) obj.Members = val;
                }
                break;
                case 5: if(obj == null) {
                    (obj) = new global::MeldaRa.ClientGameLobby();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                { // Owner
                    // Owner merges like DeckData: an existing instance is filled in place.
                    global::MeldaRa.GameInstall obj0 = obj.Owner;
                    // The Owner sub-item is bounded like DeckData's, so the GameInstall Read stops
                    // at its own length.
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                    global::MeldaRa.GameInstall tmp = Read(obj0, source);
                    ProtoReader.EndSubItem(token, source);
                    global::MeldaRa.GameInstall val = tmp;
                    // A null result keeps the current Owner.
                    if (val != null) obj.Owner = val;
                }
                break;
                case 6: if(obj == null) {
                    (obj) = new global::MeldaRa.ClientGameLobby();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                { // GameId
                    // Assigned unconditionally, so an explicit 0 on the wire overwrites an earlier
                    // value.
                    long val = source.ReadInt64();
                    // The value is read as int64, so any id the writer sent, negative ones
                    // included, comes back unchanged.
                    obj.GameId = val;
                }
                break;
                default:
                    if(obj == null) {
                        (obj) = new global::MeldaRa.ClientGameLobby();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // An unknown field, say a varint field 7, is consumed according to its wire
                    // type and dropped, and reading carries on with the next header.
                    source.SkipField();
                    break;
            }
        }
        // An empty lobby message, or one made only of unknown fields, still returns a non-null
        // lobby.
        if(obj == null) {
            (obj) = new global::MeldaRa.ClientGameLobby();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }

    /// <summary>
    /// Only stages 0 to 11 are valid on the wire.
    /// </summary>
    static void Write(MeldaRa.ChainBonusStage value, global::ProtoBuf.ProtoWriter sink) {
        // Codes 0 to 2 are matched by cast and 3 to 11 by named member, so Waiting goes out as 08
        // 0B.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, sink);
        if (value == 0)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, sink);
        }
        else if (value == (MeldaRa.ChainBonusStage)1)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(1, sink);
        }
        else if (value == (MeldaRa.ChainBonusStage)2)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(2, sink);
        }
        else if (value == MeldaRa.ChainBonusStage.Assemble) { global::ProtoBuf.ProtoWriter.WriteInt32(3, sink); }
        else if (value == MeldaRa.ChainBonusStage.Match) { global::ProtoBuf.ProtoWriter.WriteInt32(4, sink); }
        else if (value == MeldaRa.ChainBonusStage.ChainBonus) { global::ProtoBuf.ProtoWriter.WriteInt32(5, sink); }
        else if (value == MeldaRa.ChainBonusStage.Full) { global::ProtoBuf.ProtoWriter.WriteInt32(6, sink); }
        else if (value == MeldaRa.ChainBonusStage.None) { global::ProtoBuf.ProtoWriter.WriteInt32(7, sink); }
        else if (value == MeldaRa.ChainBonusStage.Off) { global::ProtoBuf.ProtoWriter.WriteInt32(8, sink); }
        else if (value == MeldaRa.ChainBonusStage.Preparing) { global::ProtoBuf.ProtoWriter.WriteInt32(9, sink); }
        else if (value == MeldaRa.ChainBonusStage.Starting) { global::ProtoBuf.ProtoWriter.WriteInt32(10, sink); }
        else if (value == MeldaRa.ChainBonusStage.Waiting) { global::ProtoBuf.ProtoWriter.WriteInt32(11, sink); }
        else
        {
            // Any stage that no branch names, including a cast from 12, throws here.
            global::ProtoBuf.ProtoWriter.ThrowEnumException(sink, value);
        }
    }

    /// <summary>
    /// Accepts stages 0 to 11, the set the writer emits.
    /// </summary>
    static MeldaRa.ChainBonusStage Read(MeldaRa.ChainBonusStage value, global::ProtoBuf.ProtoReader source)
    {
        // Codes 3 to 11 come back as named members in writer order, so 5 reads as ChainBonus.
        int i = source.ReadInt32();
        if (i == 0)
        {
            return 0;
        }
        else if (i == 1)
        {
            return (MeldaRa.ChainBonusStage)1;
        }
        else if (i == 2)
        {
            return (MeldaRa.ChainBonusStage)2;
        }
        if (i == 3) { return MeldaRa.ChainBonusStage.Assemble; }
        if (i == 4) { return MeldaRa.ChainBonusStage.Match; }
        if (i == 5) { return MeldaRa.ChainBonusStage.ChainBonus; }
        if (i == 6) { return MeldaRa.ChainBonusStage.Full; }
        if (i == 7) { return MeldaRa.ChainBonusStage.None; }
        if (i == 8) { return MeldaRa.ChainBonusStage.Off; }
        if (i == 9) { return MeldaRa.ChainBonusStage.Preparing; }
        if (i == 10) { return MeldaRa.ChainBonusStage.Starting; }
        if (i == 11) { return MeldaRa.ChainBonusStage.Waiting; }
        // Code 12 or a negative code throws, naming ChainBonusStage.
        source.ThrowEnumException(typeof(MeldaRa.ChainBonusStage), i);
        return default(MeldaRa.ChainBonusStage);
    }

    /// <summary>
    /// Codes 0 to 15 are sent; any other value throws.
    /// </summary>
    static void Write(MeldaRa.CheatType value, global::ProtoBuf.ProtoWriter sink) {
        // Codes 0 to 6 go out by cast and 7 to 15 by named member. GetCards, the largest, encodes
        // as 08 0F.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, sink);
        if (value == 0)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, sink);
        }
        else if (value == (MeldaRa.CheatType)1)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(1, sink);
        }
        else if (value == (MeldaRa.CheatType)2)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(2, sink);
        }
        else if (value == (MeldaRa.CheatType)3)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(3, sink);
        }
        else if (value == (MeldaRa.CheatType)4)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(4, sink);
        }
        else if (value == (MeldaRa.CheatType)5)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(5, sink);
        }
        else if (value == (MeldaRa.CheatType)6)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(6, sink);
        }
        else if (value == MeldaRa.CheatType.noop) { global::ProtoBuf.ProtoWriter.WriteInt32(7, sink); }
        else if (value == MeldaRa.CheatType.unlock) { global::ProtoBuf.ProtoWriter.WriteInt32(8, sink); }
        else if (value == MeldaRa.CheatType.grant) { global::ProtoBuf.ProtoWriter.WriteInt32(9, sink); }
        else if (value == MeldaRa.CheatType.give_tickets) { global::ProtoBuf.ProtoWriter.WriteInt32(10, sink); }
        else if (value == MeldaRa.CheatType.take_tickets) { global::ProtoBuf.ProtoWriter.WriteInt32(11, sink); }
        else if (value == MeldaRa.CheatType.verify_yourself) { global::ProtoBuf.ProtoWriter.WriteInt32(12, sink); }
        else if (value == MeldaRa.CheatType.restore_everything) { global::ProtoBuf.ProtoWriter.WriteInt32(13, sink); }
        else if (value == MeldaRa.CheatType.GetCard) { global::ProtoBuf.ProtoWriter.WriteInt32(14, sink); }
        else if (value == MeldaRa.CheatType.GetCards) { global::ProtoBuf.ProtoWriter.WriteInt32(15, sink); }
        else
        {
            // A value outside the sixteen known codes throws after the header.
            global::ProtoBuf.ProtoWriter.ThrowEnumException(sink, value);
        }
    }

    /// <summary>
    /// Accepts codes 0 to 15, mirroring the writer.
    /// </summary>
    static MeldaRa.CheatType Read(MeldaRa.CheatType value, global::ProtoBuf.ProtoReader source)
    {
        // Code 7 and up resolve to named members in writer order, so 14 reads as GetCard.
        int i = source.ReadInt32();
        if (i == 0)
        {
            return 0;
        }
        else if (i == 1)
        {
            return (MeldaRa.CheatType)1;
        }
        else if (i == 2)
        {
            return (MeldaRa.CheatType)2;
        }
        else if (i == 3)
        {
            return (MeldaRa.CheatType)3;
        }
        else if (i == 4)
        {
            return (MeldaRa.CheatType)4;
        }
        else if (i == 5)
        {
            return (MeldaRa.CheatType)5;
        }
        else if (i == 6)
        {
            return (MeldaRa.CheatType)6;
        }
        if (i == 7) { return MeldaRa.CheatType.noop; }
        if (i == 8) { return MeldaRa.CheatType.unlock; }
        if (i == 9) { return MeldaRa.CheatType.grant; }
        if (i == 10) { return MeldaRa.CheatType.give_tickets; }
        if (i == 11) { return MeldaRa.CheatType.take_tickets; }
        if (i == 12) { return MeldaRa.CheatType.verify_yourself; }
        if (i == 13) { return MeldaRa.CheatType.restore_everything; }
        if (i == 14) { return MeldaRa.CheatType.GetCard; }
        if (i == 15) { return MeldaRa.CheatType.GetCards; }
        // Code 16 or a negative code throws here.
        source.ThrowEnumException(typeof(MeldaRa.CheatType), i);
        return default(MeldaRa.CheatType);
    }

    /// <summary>
    /// Only codes 0 to 5 are valid.
    /// </summary>
    static void Write(MeldaRa.PlayerItemUpdateType value, global::ProtoBuf.ProtoWriter sink) {
        // Codes 0 to 2 go out by cast and 3 to 5 by named member, so Delete is written as 08 05.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, sink);
        if (value == 0)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, sink);
        }
        else if (value == (MeldaRa.PlayerItemUpdateType)1)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(1, sink);
        }
        else if (value == (MeldaRa.PlayerItemUpdateType)2)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(2, sink);
        }
        else if (value == MeldaRa.PlayerItemUpdateType.NoChange) { global::ProtoBuf.ProtoWriter.WriteInt32(3, sink); }
        else if (value == MeldaRa.PlayerItemUpdateType.Create) { global::ProtoBuf.ProtoWriter.WriteInt32(4, sink); }
        else if (value == MeldaRa.PlayerItemUpdateType.Delete) { global::ProtoBuf.ProtoWriter.WriteInt32(5, sink); }
        else
        {
            // Any other value throws here.
            global::ProtoBuf.ProtoWriter.ThrowEnumException(sink, value);
        }
    }

    /// <summary>
    /// Accepts codes 0 to 5, matching the writer.
    /// </summary>
    static MeldaRa.PlayerItemUpdateType Read(MeldaRa.PlayerItemUpdateType value, global::ProtoBuf.ProtoReader source)
    {
        // Code 4 reads back as Create, the member the writer sends as 4.
        int i = source.ReadInt32();
        if (i == 0)
        {
            return 0;
        }
        else if (i == 1)
        {
            return (MeldaRa.PlayerItemUpdateType)1;
        }
        else if (i == 2)
        {
            return (MeldaRa.PlayerItemUpdateType)2;
        }
        if (i == 3) { return MeldaRa.PlayerItemUpdateType.NoChange; }
        if (i == 4) { return MeldaRa.PlayerItemUpdateType.Create; }
        if (i == 5) { return MeldaRa.PlayerItemUpdateType.Delete; }
        // Code 6 or more throws.
        source.ThrowEnumException(typeof(MeldaRa.PlayerItemUpdateType), i);
        return default(MeldaRa.PlayerItemUpdateType);
    }

    /// <summary>
    /// Writes a chat message as up to two fields, ChannelName then PlayerMessage, and skips each
    /// one that is null.
    /// </summary>
    static void Write(global::MeldaRa.ChatMessage obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Held to its exact type for the same reason as DeckUpdate.
        if (obj.GetType() != typeof(global::MeldaRa.ChatMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.ChatMessage), obj.GetType());
        { // ChannelName
            string val = obj.ChannelName;
            if (val != null) {
                // Field 1, tag byte 0x0A. An empty ChannelName is still written, as 0A 00.
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        { // PlayerMessage
            // When PlayerMessage is null it is omitted, and the reader then keeps its current
            // value.
            global::MeldaRa.PlayerMessage val = obj.PlayerMessage;
            if (val != null) {
                // Field 2, tag byte (2 << 3) | 2 = 0x12, followed by the length and the
                // PlayerMessage fields written by that type's own overload.
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Reads ChannelName and PlayerMessage, in any order, into obj or a new ChatMessage, and
    /// returns that object.
    /// </summary>
    static global::MeldaRa.ChatMessage Read(global::MeldaRa.ChatMessage obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: if(obj == null) {
                    (obj) = new global::MeldaRa.ChatMessage();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                { // ChannelName
                    string val = source.ReadString();
                    // A repeated field 1 replaces the earlier ChannelName, so the last one wins.
                    if (val != null) obj.ChannelName = val;
                }
                break;
                case 2: if(obj == null) {
                    (obj) = new global::MeldaRa.ChatMessage();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                { // PlayerMessage
                    // The existing PlayerMessage is passed in so a repeated field 2 merges into
                    // it.
                    global::MeldaRa.PlayerMessage obj0 = obj.PlayerMessage;
                    // Bounds the reader to the PlayerMessage bytes, so the nested Read stops at
                    // their end.
                    global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                    global::MeldaRa.PlayerMessage tmp = Read(obj0, source);
                    ProtoReader.EndSubItem(token, source);
                    global::MeldaRa.PlayerMessage val = tmp;
                    // A null result keeps the current PlayerMessage.
                    if (val != null) obj.PlayerMessage = val;
                }
                break;
                default:
                    if(obj == null) {
                        (obj) = new global::MeldaRa.ChatMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Unknown fields are skipped here as well, so a sender with extra fields stays
                    // readable.
                    source.SkipField();
                    break;
            }
        }
        // A message with no fields still yields a non-null ChatMessage.
        if(obj == null) {
            (obj) = new global::MeldaRa.ChatMessage();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }

    /// <summary>
    /// Only codes 0 to 4 are sent; any other value throws.
    /// </summary>
    static void Write(MeldaRa.ChatHistoryRequestType value, global::ProtoBuf.ProtoWriter sink) {
        // Codes 0 and 1 go out by cast and 2 to 4 by named member, so GetChatHistory encodes as 08
        // 04.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, sink);
        if (value == 0)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, sink);
        }
        else if (value == (MeldaRa.ChatHistoryRequestType)1)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(1, sink);
        }
        else if (value == MeldaRa.ChatHistoryRequestType.ChatHistoryRequestTypeUnknown) { global::ProtoBuf.ProtoWriter.WriteInt32(2, sink); }
        else if (value == MeldaRa.ChatHistoryRequestType.Add) { global::ProtoBuf.ProtoWriter.WriteInt32(3, sink); }
        else if (value == MeldaRa.ChatHistoryRequestType.GetChatHistory) { global::ProtoBuf.ProtoWriter.WriteInt32(4, sink); }
        else
        {
            // Any value without a branch throws after the header.
            global::ProtoBuf.ProtoWriter.ThrowEnumException(sink, value);
        }
    }

    /// <summary>
    /// Accepts codes 0 to 4 and rejects everything else.
    /// </summary>
    static MeldaRa.ChatHistoryRequestType Read(MeldaRa.ChatHistoryRequestType value, global::ProtoBuf.ProtoReader source)
    {
        // Code 2 reads as ChatHistoryRequestTypeUnknown, 3 as Add and 4 as GetChatHistory.
        int i = source.ReadInt32();
        if (i == 0)
        {
            return 0;
        }
        else if (i == 1)
        {
            return (MeldaRa.ChatHistoryRequestType)1;
        }
        if (i == 2) { return MeldaRa.ChatHistoryRequestType.ChatHistoryRequestTypeUnknown; }
        if (i == 3) { return MeldaRa.ChatHistoryRequestType.Add; }
        if (i == 4) { return MeldaRa.ChatHistoryRequestType.GetChatHistory; }
        // Code 5 or higher, or below 0, throws here.
        source.ThrowEnumException(typeof(MeldaRa.ChatHistoryRequestType), i);
        return default(MeldaRa.ChatHistoryRequestType);
    }

    /// <summary>
    /// Codes 0 to 7 are sent as field 1; any other value throws.
    /// </summary>
    static void Write(MeldaRa.EntityRequestType value, global::ProtoBuf.ProtoWriter sink) {
        // Codes 0 to 3 go out by cast and 4 to 7 by named member, so Release encodes as 08 07.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, sink);
        if (value == 0)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(0, sink);
        }
        else if (value == (MeldaRa.EntityRequestType)1)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(1, sink);
        }
        else if (value == (MeldaRa.EntityRequestType)2)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(2, sink);
        }
        else if (value == (MeldaRa.EntityRequestType)3)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(3, sink);
        }
        else if (value == MeldaRa.EntityRequestType.EntityRequestTypeUnknown) { global::ProtoBuf.ProtoWriter.WriteInt32(4, sink); }
        else if (value == MeldaRa.EntityRequestType.Create) { global::ProtoBuf.ProtoWriter.WriteInt32(5, sink); }
        else if (value == MeldaRa.EntityRequestType.Acquire) { global::ProtoBuf.ProtoWriter.WriteInt32(6, sink); }
        else if (value == MeldaRa.EntityRequestType.Release) { global::ProtoBuf.ProtoWriter.WriteInt32(7, sink); }
        else
        {
            // Any other value throws after the field-1 header is written.
            global::ProtoBuf.ProtoWriter.ThrowEnumException(sink, value);
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
}
