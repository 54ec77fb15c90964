/*
 * Converts a player record, a health pool, several enums and a gacha result to and from the
 * protobuf wire format for a TypeModel subclass. Each Write emits only non-default fields, in
 * ascending field number. Each Read loops until ReadFieldHeader returns 0, creates its target only
 * when none was passed, assigns only the fields it sees and skips unknown ones. Enum pairs
 * translate members through explicit switch tables, so each writer table and its reader table must
 * stay exact inverses. No state is shared between calls; everything flows through the obj, writer
 * and reader arguments.
 */
using System;
using System.Collections.Generic;



using ProtoBuf.Meta;

public sealed partial class GameDataSerializer : TypeModel
{
    /// <summary>
    /// Emits ClientPlayer fields 1 to 6, 14 to 16, 18, 19, 21 and 22, strictly in ascending order,
    /// and skips every value equal to its type's default. Numbers 7 to 13, 17 and 20 are never
    /// written, and the reader's default case skips them if they arrive. obj must not be null,
    /// because GetType is called on it before anything else and a null reference throws at that
    /// point.
    /// </summary>
    private static void Write(global::MeldaRa.ClientModels.ClientPlayer obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted, because no subtype fields are written and a derived
        // instance would lose its extra state.
        if(obj.GetType() != typeof(global::MeldaRa.ClientModels.ClientPlayer)) ThrowUnexpectedSubtype(typeof(global::MeldaRa.ClientModels.ClientPlayer), obj.GetType());

        // Zero is never written, so a reader merging into an existing object keeps its old Id
        // rather than resetting it to 0. The same holds for every numeric, string and enum field
        // below.
        int __value3 = obj.Id;
        // Example: Id 150 produces three bytes, 0x08 for the header, then 0x96 0x01 for the value.
        // Id 1 produces just 0x08 0x01.
        if(__value3 != 0)
        {
            // The field-1 varint header is the single byte 0x08.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(__value3, writer);
        }

        // Only null is skipped here. An empty ShortId is not null, so it is written as the header
        // 0x12, that is (2 << 3) | 2, followed by a zero length byte, and the reader then assigns
        // the empty string.
        string __value5 = obj.ShortId;
        if(__value5 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(__value5, writer);
        }

        string __value6 = obj.Nickname;
        if(__value6 != null)
        {
            // The header is (3 << 3) | 2 = 26, the byte 0x1A, followed by the string's length and
            // its UTF-8 bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(__value6, writer);
        }

        string __value7 = obj.PortraitId;
        if(__value7 != null)
        {
            // The header is (4 << 3) | 2 = 34. A null PortraitId sends nothing, which leaves the
            // reader's existing value in place.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(__value7, writer);
        }

        // A zero BoardId is omitted just like Id, so 0 cannot be told apart from a field that was
        // never sent.
        int __value8 = obj.BoardId;
        if(__value8 != 0)
        {
            // The header byte is (5 << 3) | 0 = 40, that is 0x28.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(__value8, writer);
        }

        // Only zero is skipped, so a negative Mana is still written, and as a sign-extended Int32
        // it costs the header plus ten value bytes.
        int __value9 = obj.Mana;
        if(__value9 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(__value9, writer);
        }

        // Ai, the enum's default, is not sent, so a reader sees it only when the object it merges
        // into already holds that value.
        global::MeldaRa.PlayerGameState __value11 = obj.PlayerGameState;
        // The check is made against the member, not against its wire number. Ai maps to 4 and so
        // is never sent, while MatchmakingIdle, whose wire number is 0, is sent as an explicit 0.
        if(__value11 != global::MeldaRa.PlayerGameState.Ai)
        {
            // The header byte is (14 << 3) | 0 = 112, which fits in one byte. From field 16 onward
            // the header needs two bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
            // Wire values come from these cases, not from the enum's numeric values, so reordering
            // enum members leaves the format unchanged. An unlisted member throws instead of being
            // written. The reader's table must map the same numbers back.
            switch(__value11)
            {
                // Example: MatchmakingIdle becomes wire 0. The reader's case 0 turns that back
                // into MatchmakingIdle.
                case global::MeldaRa.PlayerGameState.MatchmakingIdle:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::MeldaRa.PlayerGameState.ReadyToStart:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::MeldaRa.PlayerGameState.InGameIdle:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::MeldaRa.PlayerGameState.PlayerWon:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case global::MeldaRa.PlayerGameState.Ai: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
                case global::MeldaRa.PlayerGameState.Connected: global::ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
                case global::MeldaRa.PlayerGameState.Disconnected: global::ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
                case global::MeldaRa.PlayerGameState.Quit: global::ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
                // Wire numbers jump from 7 to 12 here. Numbers 8 to 11 belong to no member, and
                // the reader has no cases for them, so receiving one throws.
                case global::MeldaRa.PlayerGameState.Connecting: global::ProtoBuf.ProtoWriter.WriteInt32(12, writer); break;
                case global::MeldaRa.PlayerGameState.Loading: global::ProtoBuf.ProtoWriter.WriteInt32(13, writer); break;
                case global::MeldaRa.PlayerGameState.Ready: global::ProtoBuf.ProtoWriter.WriteInt32(14, writer); break;
                case global::MeldaRa.PlayerGameState.Left: global::ProtoBuf.ProtoWriter.WriteInt32(15, writer); break;
                case global::MeldaRa.PlayerGameState.Join: global::ProtoBuf.ProtoWriter.WriteInt32(16, writer); break;
                case global::MeldaRa.PlayerGameState.Abandoned: global::ProtoBuf.ProtoWriter.WriteInt32(17, writer); break;
                case global::MeldaRa.PlayerGameState.Playing: global::ProtoBuf.ProtoWriter.WriteInt32(18, writer); break;
                default:
                    // By the time this throws, the field-14 header has already been handed to the
                    // writer, so the value that should follow it is missing.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, __value11);
                    break;
            }
        }

        // Field 15 is the last number whose header fits in one byte: (15 << 3) | 0 = 120.
        int __value12 = obj.Level;
        // Example: Level 20 writes 0x78 0x14. Level 0 writes nothing.
        if(__value12 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(__value12, writer);
        }

        // As with the other strings, null is skipped and an empty string is sent with a zero
        // length.
        string __value13 = obj.ConnectedPlayerNickname;
        if(__value13 != null)
        {
            // The header is (16 << 3) | 2 = 130, which is encoded as two varint bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(__value13, writer);
        }

        // -0.0 compares equal to 0 and is omitted, while NaN compares unequal and is written.
        double __value14 = obj.TurnStateStart;
        // Example: 1.5 writes the header bytes 0x91 0x01 followed by the eight bytes of its
        // IEEE-754 representation. 0.0 writes nothing.
        if(__value14 != 0)
        {
            // Fixed64 always takes 8 bytes. The header (18 << 3) | 1 = 145 takes two more bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Fixed64, writer);
            // The value is written as the raw 64-bit pattern, so the reader gets back the exact
            // same double, including NaN payloads and infinities.
            global::ProtoBuf.ProtoWriter.WriteDouble(__value14, writer);
        }

        // TurnStateEnd follows the same rules as TurnStateStart, under field 19 with header (19 <<
        // 3) | 1 = 153.
        double __value15 = obj.TurnStateEnd;
        if(__value15 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Fixed64, writer);
            global::ProtoBuf.ProtoWriter.WriteDouble(__value15, writer);
        }

        // This enum is handled like PlayerGameState: it is compared against a member, then
        // translated through an explicit table into a wire number.
        global::MeldaRa.PlayerTurnState __value17 = obj.PlayerTurnState;
        // None is the default and is omitted, just like Ai above.
        if(__value17 != global::MeldaRa.PlayerTurnState.None)
        {
            // The header is (21 << 3) | 0 = 168, encoded as the two bytes 0xA8 0x01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
            switch(__value17)
            {
                // Example: Update becomes wire 0 and PobChoosingMovement becomes wire 6. The
                // reader's cases 0 and 6 restore them.
                case global::MeldaRa.PlayerTurnState.Update:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::MeldaRa.PlayerTurnState.PobPlaceOwnCivic:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::MeldaRa.PlayerTurnState.PobPlaceEnemyCivic:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::MeldaRa.PlayerTurnState.PobPlace1StarPower:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case global::MeldaRa.PlayerTurnState.PobPlace2StarPower:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case global::MeldaRa.PlayerTurnState.PobPlace3StarPower:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case global::MeldaRa.PlayerTurnState.PobChoosingMovement:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case global::MeldaRa.PlayerTurnState.None: global::ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
                case global::MeldaRa.PlayerTurnState.StartOfTurn: global::ProtoBuf.ProtoWriter.WriteInt32(8, writer); break;
                case global::MeldaRa.PlayerTurnState.EndOfTurn: global::ProtoBuf.ProtoWriter.WriteInt32(9, writer); break;
                case global::MeldaRa.PlayerTurnState.PreGame: global::ProtoBuf.ProtoWriter.WriteInt32(10, writer); break;
                case global::MeldaRa.PlayerTurnState.SwapWindow: global::ProtoBuf.ProtoWriter.WriteInt32(11, writer); break;
                case global::MeldaRa.PlayerTurnState.PlayerEffectWindow: global::ProtoBuf.ProtoWriter.WriteInt32(12, writer); break;
                case global::MeldaRa.PlayerTurnState.MonsterWindow: global::ProtoBuf.ProtoWriter.WriteInt32(13, writer); break;
                // Wire numbers jump from 13 to 21 here. Numbers 14 to 20 have no member, and the
                // reader has no cases for them, so they throw when received.
                case global::MeldaRa.PlayerTurnState.WaitingOnPlayers: global::ProtoBuf.ProtoWriter.WriteInt32(21, writer); break;
                case global::MeldaRa.PlayerTurnState.Pickpocket: global::ProtoBuf.ProtoWriter.WriteInt32(22, writer); break;
                case global::MeldaRa.PlayerTurnState.SelectingCard: global::ProtoBuf.ProtoWriter.WriteInt32(23, writer); break;
                case global::MeldaRa.PlayerTurnState.PickingTiles: global::ProtoBuf.ProtoWriter.WriteInt32(24, writer); break;
                case global::MeldaRa.PlayerTurnState.Attacking: global::ProtoBuf.ProtoWriter.WriteInt32(25, writer); break;
                case global::MeldaRa.PlayerTurnState.Ended: global::ProtoBuf.ProtoWriter.WriteInt32(26, writer); break;
                case global::MeldaRa.PlayerTurnState.Removed: global::ProtoBuf.ProtoWriter.WriteInt32(27, writer); break;
                case global::MeldaRa.PlayerTurnState.WaitMove: global::ProtoBuf.ProtoWriter.WriteInt32(28, writer); break;
                case global::MeldaRa.PlayerTurnState.WaitSwap: global::ProtoBuf.ProtoWriter.WriteInt32(29, writer); break;
                default:
                    // As in the PlayerGameState switch, the field-21 header has already been
                    // written when this throws.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, __value17);
                    break;
            }
        }

        // A null portrait id is omitted, so the reader keeps whatever value the target object
        // already holds.
        string __value18 = obj.ConnectedPlayerPortraitId;
        if(__value18 != null)
        {
            // The header is (22 << 3) | 2 = 178, encoded as the two bytes 0xB2 0x01. This is the
            // last field written.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(__value18, writer);
        }
    }

    /// <summary>
    /// Merges into obj when one is passed. Only fields present on the wire are assigned, and
    /// omitted defaults leave prior values untouched. Each case must match the field number and
    /// encoding used in the writer above.
    /// </summary>
    private static global::MeldaRa.ClientModels.ClientPlayer Read(global::MeldaRa.ClientModels.ClientPlayer obj, global::ProtoBuf.ProtoReader reader)
    {
        // These are declared once per call. Each enum case assigns its local before copying it
        // into obj, and an unknown value throws before the assignment happens.
        global::MeldaRa.PlayerGameState __value19 = default(global::MeldaRa.PlayerGameState);
        // Both enum locals start at the enum's default and stay there until a matching field
        // arrives. A message holding field 14 twice assigns PlayerGameState twice, and the last
        // occurrence wins.
        global::MeldaRa.PlayerTurnState __value20 = default(global::MeldaRa.PlayerTurnState);
        // num holds the field number returned by ReadFieldHeader, and it drives the switch below.
        int num;
        // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop.
        while((num = reader.ReadFieldHeader()) > 0)
        {
            // __value4 is the one scratch int used by every Int32 field and by both enum fields to
            // hold the raw wire number before translation.
            int __value4;

            // The cases cover exactly the field numbers the writer emits. Any other number,
            // including 7 to 13, 17 and 20, falls through to default.
            switch(num)
            {
                case 1:
                    // The instance is created on the first field seen, so a caller passing null
                    // gets a new object only once data or the end of the message arrives.
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        // The new instance is registered with the reader before any field is
                        // assigned.
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    // A 0 that is actually present on the wire is assigned. Only a field that is
                    // absent keeps the old value, so a sender that writes zeros explicitly can
                    // still clear Id.
                    __value4 = reader.ReadInt32();
                    obj.Id = __value4;
                    break;
                case 2:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    // An empty string on the wire is not null, so it overwrites ShortId with the
                    // empty string.
                    string __value6 = reader.ReadString();
                    // A null read keeps the current string instead of clearing it.
                    if(__value6 != null) obj.ShortId = __value6;
                    break;
                case 3:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    string __value7 = reader.ReadString();
                    if(__value7 != null) obj.Nickname = __value7;
                    break;
                case 4:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    string __value8 = reader.ReadString();
                    if(__value8 != null) obj.PortraitId = __value8;
                    break;
                case 5:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    // BoardId, Mana and Level all reuse __value4. Each value is consumed right
                    // away, so the previous case's value never leaks into the next one.
                    __value4 = reader.ReadInt32();
                    obj.BoardId = __value4;
                    break;
                case 6:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    __value4 = reader.ReadInt32();
                    obj.Mana = __value4;
                    break;
                case 14:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    // This reads the raw wire number, not the member. The switch below maps it
                    // back through the same table the writer uses.
                    __value4 = reader.ReadInt32();
                    switch(__value4)
                    {
                        case 0: __value19 = global::MeldaRa.PlayerGameState.MatchmakingIdle; break;
                        case 1: __value19 = global::MeldaRa.PlayerGameState.ReadyToStart; break;
                        case 2: __value19 = global::MeldaRa.PlayerGameState.InGameIdle; break;
                        case 3: __value19 = global::MeldaRa.PlayerGameState.PlayerWon; break;
                        // Wire 4 becomes Ai. The writer never emits Ai, but a message from another
                        // sender that does contain 4 still sets it here.
                        case 4: __value19 = global::MeldaRa.PlayerGameState.Ai; break;
                        case 5: __value19 = global::MeldaRa.PlayerGameState.Connected; break;
                        case 6: __value19 = global::MeldaRa.PlayerGameState.Disconnected; break;
                        case 7: __value19 = global::MeldaRa.PlayerGameState.Quit; break;
                        // Example: wire 12 becomes Connecting. Because 8 to 11 have no case, they
                        // reach default and throw.
                        case 12: __value19 = global::MeldaRa.PlayerGameState.Connecting; break;
                        case 13: __value19 = global::MeldaRa.PlayerGameState.Loading; break;
                        case 14: __value19 = global::MeldaRa.PlayerGameState.Ready; break;
                        case 15: __value19 = global::MeldaRa.PlayerGameState.Left; break;
                        case 16: __value19 = global::MeldaRa.PlayerGameState.Join; break;
                        case 17: __value19 = global::MeldaRa.PlayerGameState.Abandoned; break;
                        case 18: __value19 = global::MeldaRa.PlayerGameState.Playing; break;
                        // The value is rejected rather than stored when the number has no
                        // case.
                        default: reader.ThrowEnumException(typeof(global::MeldaRa.PlayerGameState), __value4); break;
                    }
                    // This line is reached only when one of the cases above assigned __value19, so
                    // PlayerGameState always receives a declared member.
                    obj.PlayerGameState = __value19;
                    break;
                case 15:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    __value4 = reader.ReadInt32();
                    // Level is assigned last in its case, so a read that fails partway leaves
                    // Level unchanged.
                    obj.Level = __value4;
                    break;
                case 16:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    string __value13 = reader.ReadString();
                    if(__value13 != null) obj.ConnectedPlayerNickname = __value13;
                    break;
                case 18:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    // ReadDouble consumes eight bytes. The field must use the Fixed64 wire type to
                    // line up with the writer's encoding.
                    double __value14 = (double)reader.ReadDouble();
                    obj.TurnStateStart = __value14;
                    break;
                case 19:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    double __value15 = (double)reader.ReadDouble();
                    // TurnStateEnd is assigned independently of TurnStateStart. A message carrying
                    // only one of them updates only that one.
                    obj.TurnStateEnd = __value15;
                    break;
                case 21:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    // This is the raw PlayerTurnState wire number. It is translated below through
                    // the inverse of the writer's field-21 table.
                    __value4 = reader.ReadInt32();
                    switch(__value4)
                    {
                        case 0: __value20 = global::MeldaRa.PlayerTurnState.Update; break;
                        case 1: __value20 = global::MeldaRa.PlayerTurnState.PobPlaceOwnCivic; break;
                        case 2: __value20 = global::MeldaRa.PlayerTurnState.PobPlaceEnemyCivic; break;
                        case 3: __value20 = global::MeldaRa.PlayerTurnState.PobPlace1StarPower; break;
                        case 4: __value20 = global::MeldaRa.PlayerTurnState.PobPlace2StarPower; break;
                        case 5: __value20 = global::MeldaRa.PlayerTurnState.PobPlace3StarPower; break;
                        case 6: __value20 = global::MeldaRa.PlayerTurnState.PobChoosingMovement; break;
                        // Wire 7 becomes None. The writer omits None, so this case only matters
                        // for messages that carry 7 explicitly.
                        case 7: __value20 = global::MeldaRa.PlayerTurnState.None; break;
                        case 8: __value20 = global::MeldaRa.PlayerTurnState.StartOfTurn; break;
                        case 9: __value20 = global::MeldaRa.PlayerTurnState.EndOfTurn; break;
                        case 10: __value20 = global::MeldaRa.PlayerTurnState.PreGame; break;
                        case 11: __value20 = global::MeldaRa.PlayerTurnState.SwapWindow; break;
                        case 12: __value20 = global::MeldaRa.PlayerTurnState.PlayerEffectWindow; break;
                        case 13: __value20 = global::MeldaRa.PlayerTurnState.MonsterWindow; break;
                        // Example: wire 21 becomes WaitingOnPlayers. Numbers 14 to 20 have no case
                        // and throw.
                        case 21: __value20 = global::MeldaRa.PlayerTurnState.WaitingOnPlayers; break;
                        case 22: __value20 = global::MeldaRa.PlayerTurnState.Pickpocket; break;
                        case 23: __value20 = global::MeldaRa.PlayerTurnState.SelectingCard; break;
                        case 24: __value20 = global::MeldaRa.PlayerTurnState.PickingTiles; break;
                        case 25: __value20 = global::MeldaRa.PlayerTurnState.Attacking; break;
                        case 26: __value20 = global::MeldaRa.PlayerTurnState.Ended; break;
                        case 27: __value20 = global::MeldaRa.PlayerTurnState.Removed; break;
                        case 28: __value20 = global::MeldaRa.PlayerTurnState.WaitMove; break;
                        case 29: __value20 = global::MeldaRa.PlayerTurnState.WaitSwap; break;
                        // Only the listed numbers are accepted. Anything else throws before
                        // PlayerTurnState is assigned.
                        default: reader.ThrowEnumException(typeof(global::MeldaRa.PlayerTurnState), __value4); break;
                    }
                    obj.PlayerTurnState = __value20;
                    break;
                case 22:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    string __value18 = reader.ReadString();
                    // An empty string on the wire replaces ConnectedPlayerPortraitId with the
                    // empty string. Only a null read leaves the old value.
                    if(__value18 != null) obj.ConnectedPlayerPortraitId = __value18;
                    break;
                default:
                    // Even a skipped field creates the instance, so a message made up only of
                    // unknown fields still returns an object that the reader has noted.
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    // Unknown field numbers are skipped rather than rejected, so this reader
                    // accepts messages carrying fields it does not know.
                    reader.SkipField();
                    break;
            }
        }
        // An empty message still yields a new, registered instance, never null.
        if(obj == null)
        {
            var __newItem = new global::MeldaRa.ClientModels.ClientPlayer();
            global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
            obj = __newItem;
        }
        // When the caller passed an instance, that same reference comes back with its fields
        // updated in place. Otherwise the instance created above is returned.
        return obj;
    }
    /// <summary>
    /// Writes both floats as Fixed32 (4 bytes each). As with the doubles above, 0f and -0f are
    /// omitted and NaN is written.
    /// </summary>
    private static void Write(global::MeldaRa.ClientHealthPool obj, global::ProtoBuf.ProtoWriter writer)
    {
        // As with ClientPlayer, a derived instance throws instead of being written without its
        // extra state. A null obj throws on the GetType call.
        if(obj.GetType() != typeof(global::MeldaRa.ClientHealthPool)) ThrowUnexpectedSubtype(typeof(global::MeldaRa.ClientHealthPool), obj.GetType());

        // Example: Health 100f writes the header 0x0D, that is (1 << 3) | 5, then the four bytes
        // of the float.
        float __value21 = obj.Health;
        if(__value21 != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(__value21, writer);
        }

        float __value22 = obj.BaseHealth;
        if(__value22 != 0f)
        {
            // The header is (2 << 3) | 5 = 21, the byte 0x15. BaseHealth is independent of Health,
            // so either one can be absent.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(__value22, writer);
        }
    }

    /// <summary>
    /// Merges like the ClientPlayer reader. Fields that are absent leave Health or BaseHealth as
    /// they were on a passed-in obj.
    /// </summary>
    private static global::MeldaRa.ClientHealthPool Read(global::MeldaRa.ClientHealthPool obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // The loop stops when ReadFieldHeader returns 0, at the end of the message or sub-item,
        // just as in the ClientPlayer reader.
        while((num = reader.ReadFieldHeader()) > 0)
        {
            // __value23 is the scratch float shared by both cases. It is assigned right after each
            // ReadSingle.
            float __value23;

            switch(num)
            {
                case 1:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientHealthPool();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    // ReadSingle consumes four bytes, which matches the writer's Fixed32 encoding
                    // of Health.
                    __value23 = reader.ReadSingle();
                    obj.Health = __value23;
                    break;
                case 2:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientHealthPool();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    __value23 = reader.ReadSingle();
                    obj.BaseHealth = __value23;
                    break;
                default:
                    if(obj == null)
                    {
                        var __newItem = new global::MeldaRa.ClientHealthPool();
                        global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
                        obj = __newItem;
                    }
                    // Unknown fields, such as a number 3 sent by another writer, are skipped, and
                    // Health and BaseHealth keep their values.
                    reader.SkipField();
                    break;
            }
        }
        // An empty sub-message returns a new instance, with Health and BaseHealth left at whatever
        // the constructor sets.
        if(obj == null)
        {
            var __newItem = new global::MeldaRa.ClientHealthPool();
            global::ProtoBuf.ProtoReader.NoteObject(__newItem, reader);
            obj = __newItem;
        }
        return obj;
    }
    /// <summary>
    /// Unlike the other enums, the wire value is the enum's own numeric value. Renumbering TileType
    /// members therefore changes what peers decode.
    /// </summary>
    private static void Write(global::MeldaRa.TileType obj, global::ProtoBuf.ProtoWriter writer)
    {
        // WriteInt32 sign-extends negatives, so a negative value occupies 10 varint bytes. For
        // example, 300 takes two bytes (0xAC 0x02).
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32((int)obj, writer);
    }

    /// <summary>
    /// Reads one varint at the reader's current position. No field header is consumed here, and the
    /// incoming obj value is replaced, not merged.
    /// </summary>
    private static global::MeldaRa.TileType Read(global::MeldaRa.TileType obj, global::ProtoBuf.ProtoReader reader)
    {
        // Any integer is cast without validation, so values outside the declared members pass
        // straight through. The other enum readers throw in that case.
        obj = (global::MeldaRa.TileType)reader.ReadInt32();
        return obj;
    }
    /// <summary>
    /// Writes the action under field 1. Place..ReviveTile map to 0..8 in declaration order of these
    /// cases, and the members after them to 9 on.
    /// </summary>
    private static void Write(global::MeldaRa.TileUpdate.Action obj, global::ProtoBuf.ProtoWriter writer)
    {
        // The header is the single byte 0x08. The wire number follows from the table below.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(obj)
        {
            case global::MeldaRa.TileUpdate.Action.Place:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.TileUpdate.Action.Remove:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::MeldaRa.TileUpdate.Action.Move:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::MeldaRa.TileUpdate.Action.ActivateWhiteTile:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case global::MeldaRa.TileUpdate.Action.ActivateBlackTile:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case global::MeldaRa.TileUpdate.Action.ActivateSpecialTile:
                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case global::MeldaRa.TileUpdate.Action.ForceBuff:
                global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            case global::MeldaRa.TileUpdate.Action.ForceDebuff:
                global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                break;
            case global::MeldaRa.TileUpdate.Action.ReviveTile:
                global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                break;
            case global::MeldaRa.TileUpdate.Action.Add: global::ProtoBuf.ProtoWriter.WriteInt32(9, writer); break;
            case global::MeldaRa.TileUpdate.Action.ChangeBmType: global::ProtoBuf.ProtoWriter.WriteInt32(10, writer); break;
            case global::MeldaRa.TileUpdate.Action.SetAsBasicTile: global::ProtoBuf.ProtoWriter.WriteInt32(11, writer); break;
            case global::MeldaRa.TileUpdate.Action.SetAsSpecialTile: global::ProtoBuf.ProtoWriter.WriteInt32(12, writer); break;
            case global::MeldaRa.TileUpdate.Action.SetBlind: global::ProtoBuf.ProtoWriter.WriteInt32(13, writer); break;
            // None maps to 14, the highest number in the table. Its value is not omitted here,
            // because this writer has no default check.
            case global::MeldaRa.TileUpdate.Action.None: global::ProtoBuf.ProtoWriter.WriteInt32(14, writer); break;
            default:
                // An undeclared Action value, for example one produced by casting an arbitrary
                // int, throws after the header has already been written.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }

    /// <summary>
    /// This is the inverse of the table above. A number without a case throws rather than producing
    /// an undeclared action.
    /// </summary>
    private static global::MeldaRa.TileUpdate.Action Read(global::MeldaRa.TileUpdate.Action obj, global::ProtoBuf.ProtoReader reader)
    {
        // Reads the wire number without consuming a field header. The incoming obj is overwritten
        // by whichever case matches.
        int num = reader.ReadInt32();
        switch(num)
        {
            case 0: obj = global::MeldaRa.TileUpdate.Action.Place; break;
            case 1: obj = global::MeldaRa.TileUpdate.Action.Remove; break;
            case 2: obj = global::MeldaRa.TileUpdate.Action.Move; break;
            case 3: obj = global::MeldaRa.TileUpdate.Action.ActivateWhiteTile; break;
            case 4: obj = global::MeldaRa.TileUpdate.Action.ActivateBlackTile; break;
            case 5: obj = global::MeldaRa.TileUpdate.Action.ActivateSpecialTile; break;
            case 6: obj = global::MeldaRa.TileUpdate.Action.ForceBuff; break;
            case 7: obj = global::MeldaRa.TileUpdate.Action.ForceDebuff; break;
            case 8: obj = global::MeldaRa.TileUpdate.Action.ReviveTile; break;
            // Example: wire 9 becomes Add. The numbers 0 to 14 are all used, so only values
            // outside that range throw.
            case 9: obj = global::MeldaRa.TileUpdate.Action.Add; break;
            case 10: obj = global::MeldaRa.TileUpdate.Action.ChangeBmType; break;
            case 11: obj = global::MeldaRa.TileUpdate.Action.SetAsBasicTile; break;
            case 12: obj = global::MeldaRa.TileUpdate.Action.SetAsSpecialTile; break;
            case 13: obj = global::MeldaRa.TileUpdate.Action.SetBlind; break;
            case 14: obj = global::MeldaRa.TileUpdate.Action.None; break;
            default: reader.ThrowEnumException(typeof(global::MeldaRa.TileUpdate.Action), num); break;
        }
        return obj;
    }
    /// <summary>
    /// The wire value is one less than the rating: One is 0, Two is 1 and Three is 2.
    /// </summary>
    private static void Write(global::MeldaRa.StarRating obj, global::ProtoBuf.ProtoWriter writer)
    {
        // The header byte is 0x08. The rating's wire number is chosen by the switch that follows.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(obj)
        {
            case global::MeldaRa.StarRating.One:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.StarRating.Two:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::MeldaRa.StarRating.Three:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            // Four maps to 4, not 3. Wire 3 belongs to no member here, and the reader has no case
            // for it, so a received 3 throws.
            case global::MeldaRa.StarRating.Four: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
            case global::MeldaRa.StarRating.Five: global::ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }

    private static global::MeldaRa.StarRating Read(global::MeldaRa.StarRating obj, global::ProtoBuf.ProtoReader reader)
    {
        // Translates the wire number back using the inverse of the writer's table. For example, 0
        // becomes One and 5 becomes Five.
        int num = reader.ReadInt32();
        switch(num)
        {
            case 0: obj = global::MeldaRa.StarRating.One; break;
            case 1: obj = global::MeldaRa.StarRating.Two; break;
            case 2: obj = global::MeldaRa.StarRating.Three; break;
            // Wire 4 becomes Four. A 3 falls through to default and throws.
            case 4: obj = global::MeldaRa.StarRating.Four; break;
            case 5: obj = global::MeldaRa.StarRating.Five; break;
            default: reader.ThrowEnumException(typeof(global::MeldaRa.StarRating), num); break;
        }
        return obj;
    }
    /// <summary>
    /// Writes field 1 with the game type's wire number. The eight members map to 0 through 7 in the
    /// order of the cases, with no gaps.
    /// </summary>
    private static void Write(global::MeldaRa.Quests.PlayGameObjective.PlayGameType obj, global::ProtoBuf.ProtoWriter writer)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(obj)
        {
            case global::MeldaRa.Quests.PlayGameObjective.PlayGameType.Unranked:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.Quests.PlayGameObjective.PlayGameType.Ranked:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::MeldaRa.Quests.PlayGameObjective.PlayGameType.AIEasy:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::MeldaRa.Quests.PlayGameObjective.PlayGameType.AIHard:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case global::MeldaRa.Quests.PlayGameObjective.PlayGameType.StoryBattleOrEventBattle: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
            case global::MeldaRa.Quests.PlayGameObjective.PlayGameType.StoryBattle: global::ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
            case global::MeldaRa.Quests.PlayGameObjective.PlayGameType.EventBattle: global::ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
            case global::MeldaRa.Quests.PlayGameObjective.PlayGameType.GuildBattle: global::ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }

    /// <summary>
    /// This is the inverse of the PlayGameType writer. Any number outside 0 to 7 throws rather than
    /// producing an undeclared member.
    /// </summary>
    private static global::MeldaRa.Quests.PlayGameObjective.PlayGameType Read(global::MeldaRa.Quests.PlayGameObjective.PlayGameType obj, global::ProtoBuf.ProtoReader reader)
    {
        int num = reader.ReadInt32();
        switch(num)
        {
            case 0: obj = global::MeldaRa.Quests.PlayGameObjective.PlayGameType.Unranked; break;
            case 1: obj = global::MeldaRa.Quests.PlayGameObjective.PlayGameType.Ranked; break;
            case 2: obj = global::MeldaRa.Quests.PlayGameObjective.PlayGameType.AIEasy; break;
            case 3: obj = global::MeldaRa.Quests.PlayGameObjective.PlayGameType.AIHard; break;
            // Example: wire 4 becomes StoryBattleOrEventBattle. That member is distinct from
            // StoryBattle (5) and EventBattle (6).
            case 4: obj = global::MeldaRa.Quests.PlayGameObjective.PlayGameType.StoryBattleOrEventBattle; break;
            case 5: obj = global::MeldaRa.Quests.PlayGameObjective.PlayGameType.StoryBattle; break;
            case 6: obj = global::MeldaRa.Quests.PlayGameObjective.PlayGameType.EventBattle; break;
            case 7: obj = global::MeldaRa.Quests.PlayGameObjective.PlayGameType.GuildBattle; break;
            default: reader.ThrowEnumException(typeof(global::MeldaRa.Quests.PlayGameObjective.PlayGameType), num); break;
        }
        return obj;
    }
    /// <summary>
    /// The store types map to 0..2 in the order listed, and the enum's other members from 3 on. The
    /// reader rejects anything else.
    /// </summary>
    private static void Write(global::MeldaRa.Iap.IapPurchaseStoreType obj, global::ProtoBuf.ProtoWriter writer)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(obj)
        {
            case global::MeldaRa.Iap.IapPurchaseStoreType.AppleAppStore:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.Iap.IapPurchaseStoreType.GooglePlay:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::MeldaRa.Iap.IapPurchaseStoreType.SteamStore:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::MeldaRa.Iap.IapPurchaseStoreType.Android: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
            case global::MeldaRa.Iap.IapPurchaseStoreType.iOs: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
            case global::MeldaRa.Iap.IapPurchaseStoreType.ForceIapValidation: global::ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
            // Wire numbers jump from 5 to 9. Numbers 6 to 8 belong to no member, and the reader
            // has no cases for them, so they throw.
            case global::MeldaRa.Iap.IapPurchaseStoreType.Google: global::ProtoBuf.ProtoWriter.WriteInt32(9, writer); break;
            case global::MeldaRa.Iap.IapPurchaseStoreType.Apple: global::ProtoBuf.ProtoWriter.WriteInt32(10, writer); break;
            case global::MeldaRa.Iap.IapPurchaseStoreType.Facebook: global::ProtoBuf.ProtoWriter.WriteInt32(11, writer); break;
            case global::MeldaRa.Iap.IapPurchaseStoreType.Debug: global::ProtoBuf.ProtoWriter.WriteInt32(12, writer); break;
            case global::MeldaRa.Iap.IapPurchaseStoreType.OtherAndroidPurchaseMethod: global::ProtoBuf.ProtoWriter.WriteInt32(13, writer); break;
            case global::MeldaRa.Iap.IapPurchaseStoreType.OtherApplePurchaseMethod: global::ProtoBuf.ProtoWriter.WriteInt32(14, writer); break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }

    private static global::MeldaRa.Iap.IapPurchaseStoreType Read(global::MeldaRa.Iap.IapPurchaseStoreType obj, global::ProtoBuf.ProtoReader reader)
    {
        // Reads the store-type wire number. The incoming obj is replaced, not merged.
        int num = reader.ReadInt32();
        switch(num)
        {
            case 0: obj = global::MeldaRa.Iap.IapPurchaseStoreType.AppleAppStore; break;
            case 1: obj = global::MeldaRa.Iap.IapPurchaseStoreType.GooglePlay; break;
            case 2: obj = global::MeldaRa.Iap.IapPurchaseStoreType.SteamStore; break;
            case 3: obj = global::MeldaRa.Iap.IapPurchaseStoreType.Android; break;
            case 4: obj = global::MeldaRa.Iap.IapPurchaseStoreType.iOs; break;
            case 5: obj = global::MeldaRa.Iap.IapPurchaseStoreType.ForceIapValidation; break;
            // Example: wire 9 becomes Google. A 7 reaches default and throws.
            case 9: obj = global::MeldaRa.Iap.IapPurchaseStoreType.Google; break;
            case 10: obj = global::MeldaRa.Iap.IapPurchaseStoreType.Apple; break;
            case 11: obj = global::MeldaRa.Iap.IapPurchaseStoreType.Facebook; break;
            case 12: obj = global::MeldaRa.Iap.IapPurchaseStoreType.Debug; break;
            case 13: obj = global::MeldaRa.Iap.IapPurchaseStoreType.OtherAndroidPurchaseMethod; break;
            case 14: obj = global::MeldaRa.Iap.IapPurchaseStoreType.OtherApplePurchaseMethod; break;
            default: reader.ThrowEnumException(typeof(global::MeldaRa.Iap.IapPurchaseStoreType), num); break;
        }
        return obj;
    }
    /// <summary>
    /// Only BasicPurchase (0) is accepted, so any other member throws on write and any other number
    /// throws on read.
    /// </summary>
    private static void Write(global::MeldaRa.GachaRequestType obj, global::ProtoBuf.ProtoWriter writer)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(obj)
        {
            case global::MeldaRa.GachaRequestType.BasicPurchase:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            // Purchase is written as 1 and GachaPull as 3. Wire 2 has no member, so a received 2
            // throws in the reader.
            case global::MeldaRa.GachaRequestType.Purchase: global::ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
            case global::MeldaRa.GachaRequestType.GachaPull: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }

    private static global::MeldaRa.GachaRequestType Read(global::MeldaRa.GachaRequestType obj, global::ProtoBuf.ProtoReader reader)
    {
        // Inverse of the table above: 0, 1 and 3 are accepted, and every other number throws.
        int num = reader.ReadInt32();
        switch(num)
        {
            case 0: obj = global::MeldaRa.GachaRequestType.BasicPurchase; break;
            case 1: obj = global::MeldaRa.GachaRequestType.Purchase; break;
            // Example: wire 3 becomes GachaPull.
            case 3: obj = global::MeldaRa.GachaRequestType.GachaPull; break;
            default: reader.ThrowEnumException(typeof(global::MeldaRa.GachaRequestType), num); break;
        }
        return obj;
    }
    /// <summary>
    /// Hard is 0 and Soft is 1 on the wire. Other values throw on both sides.
    /// </summary>
    private static void Write(global::MeldaRa.CurrencyPricePref obj, global::ProtoBuf.ProtoWriter writer)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(obj)
        {
            case global::MeldaRa.CurrencyPricePref.Hard:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.CurrencyPricePref.Soft:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            // Default is 2 and Alt is 3. Gems then jumps to 6, so wire 4 and 5 belong to no member
            // and throw when read.
            case global::MeldaRa.CurrencyPricePref.Default: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
            case global::MeldaRa.CurrencyPricePref.Alt: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
            case global::MeldaRa.CurrencyPricePref.Gems: global::ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
            case global::MeldaRa.CurrencyPricePref.Free: global::ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
            case global::MeldaRa.CurrencyPricePref.UsePremium: global::ProtoBuf.ProtoWriter.WriteInt32(8, writer); break;
            case global::MeldaRa.CurrencyPricePref.UseTickets: global::ProtoBuf.ProtoWriter.WriteInt32(9, writer); break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }

    private static global::MeldaRa.CurrencyPricePref Read(global::MeldaRa.CurrencyPricePref obj, global::ProtoBuf.ProtoReader reader)
    {
        // Inverse of the CurrencyPricePref writer. For example, 9 becomes UseTickets and 4 throws.
        int num = reader.ReadInt32();
        switch(num)
        {
            case 0: obj = global::MeldaRa.CurrencyPricePref.Hard; break;
            case 1: obj = global::MeldaRa.CurrencyPricePref.Soft; break;
            case 2: obj = global::MeldaRa.CurrencyPricePref.Default; break;
            case 3: obj = global::MeldaRa.CurrencyPricePref.Alt; break;
            case 6: obj = global::MeldaRa.CurrencyPricePref.Gems; break;
            case 7: obj = global::MeldaRa.CurrencyPricePref.Free; break;
            case 8: obj = global::MeldaRa.CurrencyPricePref.UsePremium; break;
            case 9: obj = global::MeldaRa.CurrencyPricePref.UseTickets; break;
            default: reader.ThrowEnumException(typeof(global::MeldaRa.CurrencyPricePref), num); break;
        }
        return obj;
    }
    /// <summary>
    /// Writes the three collections in field order 1, 2, 3. A null collection contributes no bytes.
    /// </summary>
    private static void Write(global::MeldaRa.GachaResult obj, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact type is required here too. A null obj throws on the GetType call.
        if(obj.GetType() != typeof(global::MeldaRa.GachaResult)) ThrowUnexpectedSubtype(typeof(global::MeldaRa.GachaResult), obj.GetType());

        // RollResults is written first under field 1, ItemsGranted under field 2 and
        // CurrentStepsForGachas under field 3.
        List<global::MeldaRa.PlayerItemDef> __value24;
        // A null list and an empty list both write nothing, so the reader cannot tell them apart.
        if((__value24 = obj.RollResults) != null)
        {
            foreach(var item in __value24)
            {
                // Each element gets its own field-1 header, as an unpacked repeated field. The
                // elements are read back in this order.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // The sub-item is length-prefixed, which is why the header uses the String wire
                // type for a nested message.
                var __key = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // Calls the PlayerItemDef overload of Write, which writes the element's own fields
                // inside the sub-item opened just above.
                Write(item, writer);
                // EndSubItem closes the sub-item opened with the matching token. Start and end
                // calls must pair and nest, or the length prefix will not line up.
                global::ProtoBuf.ProtoWriter.EndSubItem(__key, writer);
            }
        }

        List<global::MeldaRa.PlayerItem> __value25;
        if((__value25 = obj.ItemsGranted) != null)
        {
            // Each granted item becomes its own field-2 sub-message, and they are read back in
            // list order.
            foreach(var item in __value25)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                var __key = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(__key, writer);
            }
        }

        // The dictionary is not written as a single block. Each entry becomes its own field-3
        // sub-message.
        Dictionary<string, int> __value26;
        if((__value26 = obj.CurrentStepsForGachas) != null)
        {
            foreach(var item in __value26)
            {
                // Each key/value pair is written as its own nested field-3 message. The pairs
                // appear in the dictionary's enumeration order.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                // Here null is passed as the instance to StartSubItem, whereas the two list loops
                // pass their elements.
                var __key = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                // Calls the Write overload for KeyValuePair<string, int>, which writes the entry's
                // key and value inside this sub-item.
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(__key, writer);
            }
        }
    }
}
