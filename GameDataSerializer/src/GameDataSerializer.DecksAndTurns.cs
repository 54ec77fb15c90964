/*
 * Converts the game's state enums and four message types (deck slot counters, decks, turn updates
 * and HP updates) to and from the protobuf wire format through protobuf-net's ProtoWriter and
 * ProtoReader. Each type has a static Write and Read overload pair, chosen by parameter type.
 * Writers check the exact runtime type, then emit each member under a fixed field number, only
 * when it differs from its zero or default member. Enum members pass through explicit number
 * tables in both directions. Readers loop over field headers until the message ends, create the
 * target lazily and register it with NoteObject before the first assignment, skip unknown fields,
 * and return the passed-in or new instance. DeckData nests DeckSlot messages through sub-item
 * tokens and the DeckSlot overloads, so the writer and reader tables for every enum must stay in
 * step.
 */
using System.Collections.Generic;
using ProtoBuf.Meta;
using MeldaRa;

public sealed partial class GameDataSerializer : TypeModel
{
    /// <summary>
    /// Writes a top-level GameState as field 1. The wire numbers are fixed here, not taken from
    /// the enum's underlying values. Reordering the enum members leaves the wire unchanged, but
    /// editing these constants breaks peers. Values outside the listed members throw instead of
    /// being sent as a raw number.
    /// </summary>
    private static void Write(GameState value, ProtoBuf.ProtoWriter writer)
    {
        // Field 1 is always written, even for WaitingOnPlayers, which maps to 0, so a state value
        // is never dropped the way zero counters are. For example, GameState.Started goes out as
        // the two bytes 08 05, where the tag is (1 << 3) | 0 = 08 for field 1 with the varint wire
        // type.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // Each member is mapped to the number in its case, 0 to 6 here, whatever the member's
        // underlying value is. A member added to GameState without a case here falls into the
        // default branch.
        switch (value)
        {
            case GameState.WaitingOnPlayers:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case GameState.BoardGenerating:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case GameState.GamePlaying:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case GameState.None: ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
            case GameState.StartingWaitPeriod: ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
            case GameState.Started: ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
            case GameState.Waiting: ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
            default:
                // The field 1 header has already been emitted when this is reached, so a failed
                // write leaves a tag with no value behind it and the partial output is not a valid
                // message.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }
    /// <summary>
    /// The caller has already consumed the field header, so this reads only the varint payload. The
    /// incoming value is ignored because enums are not merged. An unknown number throws, so a
    /// sender with a newer member makes this read fail instead of falling back to a default.
    /// </summary>
    private static GameState Read(GameState value, ProtoBuf.ProtoReader reader)
    {
        // The default value only gives result a value on every path. Unknown numbers reach the
        // throwing branch below, so this initial value is never what an unknown number returns.
        GameState result = default(GameState);
        // ReadInt32 decodes the varint payload as a signed 32-bit value. Numbers 0 to 6 are always
        // one byte, so a payload of 05 reads back as 5 and becomes Started.
        int wireValue = reader.ReadInt32();
        // This table must stay the exact inverse of the writer's table above. If a number differed
        // between the two, a value would silently round-trip to a different member with no
        // exception.
        switch (wireValue)
        {
            case 0:
                result = GameState.WaitingOnPlayers;
                break;
            case 1:
                result = GameState.BoardGenerating;
                break;
            case 2:
                result = GameState.GamePlaying;
                break;
            case 3: result = GameState.None; break;
            case 4: result = GameState.StartingWaitPeriod; break;
            case 5: result = GameState.Started; break;
            case 6: result = GameState.Waiting; break;
            default:
                // A wire value of 7, or any negative value, throws here with GameState and the
                // number, which aborts the read of the enclosing message.
                reader.ThrowEnumException(typeof(GameState), wireValue);
                break;
        }
        // The value parameter is never consulted, so the result depends only on the wire number
        // just read.
        return result;
    }
    /// <summary>
    /// Each counter is sent only when non-zero. For example, SlotId 5, TilesMatched 300 and
    /// ExecutiveUsedCount 0 encode as 08 05 10 AC 02, five bytes in total. WriteInt32 sign-extends
    /// negatives, so a value such as -1 takes a ten-byte varint.
    /// </summary>
    private static void Write(DeckSlotCounters counters, ProtoBuf.ProtoWriter writer)
    {
        // Only these three members are written, so a subclass would lose its extra state on the
        // wire. An exact type match is required instead.
        if (counters.GetType() != typeof(DeckSlotCounters))
        {
            // This throws before any field is written, so a rejected subtype leaves no partial
            // counters on the wire.
            TypeModel.ThrowUnexpectedSubtype(typeof(DeckSlotCounters), counters.GetType());
        }
        // Zero is not sent. When reading into an existing instance, an absent field leaves the old
        // value in place. A sender therefore cannot reset a counter to zero by merging.
        int slotId = counters.SlotId;
        // Each counter is tested on its own. A counters object with all three values at zero
        // writes no bytes at all, and the reader below turns that empty body into a fresh
        // instance.
        if (slotId != 0)
        {
            // The tag for field 1 as a varint is (1 << 3) | 0 = 08, and it comes before the value.
            // The same rule gives 10 for field 2 and 18 for field 3.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(slotId, writer);
        }
        // Tracing TilesMatched 300: the low seven bits are 0x2C, and with the continuation bit set
        // that gives AC. The remaining 300 >> 7 = 2 gives the final byte 02.
        int tilesMatched = counters.TilesMatched;
        if (tilesMatched != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tilesMatched, writer);
        }
        // Any counter from 0 to 127 fits in one varint byte, and values of 128 or more take at
        // least two.
        int executiveUsedCount = counters.ExecutiveUsedCount;
        if (executiveUsedCount != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(executiveUsedCount, writer);
        }
    }
    /// <summary>
    /// Merges into counters when it is non-null; otherwise the instance is created when the first
    /// field arrives. This never returns null: a message with no fields, such as all counters zero,
    /// still yields a fresh instance.
    /// </summary>
    private static DeckSlotCounters Read(DeckSlotCounters counters, ProtoBuf.ProtoReader reader)
    {
        // fieldNumber holds the number of the field whose header was just read, and the switch
        // below dispatches on it.
        int fieldNumber;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop. Each iteration must consume its field's payload, by reading it or by
        // SkipField, before the next header is read.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // Fields may arrive in any order and may repeat. Each case assigns directly, so when a
            // field number repeats, the last value read wins.
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Each new instance is passed to NoteObject straight after construction
                        // and before its value is read. This keeps the reader's object tracking in
                        // step with what is returned, and every branch that creates an object must
                        // keep that order.
                        if (counters == null)
                        {
                            DeckSlotCounters created = new DeckSlotCounters();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            counters = created;
                        }
                        // The value is assigned even when it is zero. A zero that does appear on
                        // the wire therefore resets SlotId, although the writer above never
                        // produces one.
                        int slotId = reader.ReadInt32();
                        counters.SlotId = slotId;
                    }
                    break;
                case 2:
                    {
                        if (counters == null)
                        {
                            DeckSlotCounters created = new DeckSlotCounters();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            counters = created;
                        }
                        // A negative TilesMatched arrives as a ten-byte varint and ReadInt32 folds
                        // it back to the original negative int, so the sign survives the round
                        // trip.
                        int tilesMatched = reader.ReadInt32();
                        counters.TilesMatched = tilesMatched;
                    }
                    break;
                case 3:
                    {
                        if (counters == null)
                        {
                            DeckSlotCounters created = new DeckSlotCounters();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            counters = created;
                        }
                        // Same pattern as the other two counters. Only field numbers 1, 2 and 3
                        // reach a property, and every other number goes to the default branch.
                        int executiveUsedCount = reader.ReadInt32();
                        counters.ExecutiveUsedCount = executiveUsedCount;
                    }
                    break;
                // Unknown field numbers are skipped, not rejected, so messages from a sender with
                // extra fields still parse.
                default:
                    {
                        // The instance is created even for a field this reader does not know, so a
                        // message carrying only unknown fields still yields a new object rather
                        // than null.
                        if (counters == null)
                        {
                            DeckSlotCounters created = new DeckSlotCounters();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            counters = created;
                        }
                        // SkipField consumes the payload according to the header's wire type,
                        // which leaves the stream positioned on the next header.
                        reader.SkipField();
                    }
                    break;
            }
        }
        // Reached only when the message carried no fields at all.
        if (counters == null)
        {
            // When counters was non-null and no field arrived, this block is skipped and the
            // caller's object comes back untouched.
            DeckSlotCounters created = new DeckSlotCounters();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            counters = created;
        }
        // When counters was passed in non-null, this is the same object, now updated. Otherwise it
        // is the instance created and noted above.
        return counters;
    }
    /// <summary>
    /// A null Id or Name is left out, but an empty string is still sent as a zero-length field (Id
    /// "" encodes as 0A 00). Null and "" therefore read back differently.
    /// </summary>
    private static void Write(DeckData deck, ProtoBuf.ProtoWriter writer)
    {
        // The exact-type check matches the counters writer. A subclass of DeckData throws here
        // before its Id is written.
        if (deck.GetType() != typeof(DeckData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DeckData), deck.GetType());
        }
        // Id is field 1 with the length-delimited String wire type, so its tag is (1 << 3) | 2 =
        // 0A. Name is field 2, with tag 12.
        string id = deck.Id;
        if (id != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // WriteString writes the UTF-8 byte length as a varint, followed by the bytes. An Id
            // of "ab" therefore encodes as 0A 02 61 62.
            ProtoBuf.ProtoWriter.WriteString(id, writer);
        }
        string name = deck.Name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        // Each slot is its own field 3 entry, not a packed block. A null list and an empty list
        // both write nothing, so the reader cannot tell them apart.
        List<DeckSlot> slots = deck.Slots;
        // Slots are written in list order, and the reader appends them in arrival order, so list
        // order survives a round trip into an empty deck.
        if (slots != null)
        {
            // Enumerating a List<T> throws if the list changes during the loop, so the slots must
            // not be modified while the deck is being written.
            foreach (DeckSlot slot in slots)
            {
                // Each slot gets its own tag, (3 << 3) | 2 = 1A, ahead of its length-prefixed
                // body.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem must stay paired around the slot body, because the
                // length prefix after tag 1A is only known once the body is written.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(slot, writer);
                // Overload resolution picks the DeckSlot writer from the static type of slot. It
                // writes the slot's fields inside the sub-item opened just above.
                Write(slot, writer);
                // Tokens nest, so every sub-item the DeckSlot writer opens must be closed before
                // this call. This call closes the slot's own token and fixes its length.
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Merges into deck when it is non-null. A null Id or Name from the reader never overwrites an
    /// existing value. Like the other readers, it always returns an instance.
    /// </summary>
    private static DeckData Read(DeckData deck, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // This uses the same header loop and lazy creation as the counters reader: a deck is
        // created and noted on its first field, whatever the field number.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (deck == null)
                        {
                            DeckData created = new DeckData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            deck = created;
                        }
                        // ReadString reads the length prefix and then that many UTF-8 bytes. A
                        // zero-length field gives an empty string, which is non-null and does
                        // replace an existing Id.
                        string id = reader.ReadString();
                        if (id != null)
                        {
                            deck.Id = id;
                        }
                    }
                    break;
                case 2:
                    {
                        if (deck == null)
                        {
                            DeckData created = new DeckData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            deck = created;
                        }
                        // Name follows the same rule. If field 2 repeats, the last non-null string
                        // stays on the deck.
                        string name = reader.ReadString();
                        if (name != null)
                        {
                            deck.Name = name;
                        }
                    }
                    break;
                case 3:
                    {
                        // The deck must exist before the list, so that the slots read below have a
                        // deck to attach to.
                        if (deck == null)
                        {
                            DeckData created = new DeckData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            deck = created;
                        }
                        // Slots are appended to the deck's existing list, not substituted for it.
                        // Reading into a deck that already holds slots therefore accumulates them.
                        List<DeckSlot> slots = deck.Slots;
                        // existing keeps the original reference, so the code after the loop can
                        // tell whether a new list was made here.
                        List<DeckSlot> existing = slots;
                        if (slots == null)
                        {
                            // A new list is created only when the deck had none, and this is the
                            // only path on which deck.Slots is assigned afterwards.
                            slots = new List<DeckSlot>();
                        }
                        // Consecutive field 3 entries are consumed in one pass. TryReadFieldHeader
                        // takes the next header only when it carries the same number and otherwise
                        // leaves it for the outer loop. Field 3 entries interleaved with other
                        // fields re-enter this case and append to the list already stored on deck.
                        int slotFieldNumber = reader.FieldNumber;
                        // For example, take fields 3, 3, 1, 3 in that order. The first two slots
                        // are read in one pass of this loop, and field 1 goes through the outer
                        // switch. The last slot re-enters this case and is appended to the list
                        // already stored on the deck, which gives three slots.
                        do
                        {
                            // StartSubItem reads the slot's length prefix and limits the reader to
                            // that many bytes. The DeckSlot reader's own header loop therefore
                            // ends at the slot's end instead of running on into the deck's next
                            // field.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each slot starts from default(DeckSlot), not from an entry already
                            // in the list, so a slot is never merged into an earlier one.
                            DeckSlot slot = Read(default(DeckSlot), reader);
                            // EndSubItem restores the outer limit. It must run before
                            // TryReadFieldHeader so that the next header is read at deck level.
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            // Append order follows wire order, so consecutive slots keep the
                            // sequence in which the writer emitted them.
                            slots.Add(slot);
                        }
                        while (reader.TryReadFieldHeader(slotFieldNumber));
                        // deck.Slots is assigned only when a new list was created here. When the
                        // existing list was reused, the items were already added in place.
                        List<DeckSlot> replacement = ReferenceEquals(existing, slots) ? null : slots;
                        // For example, a deck whose Slots is null reads two slots and gets a new
                        // two-item list assigned here. A deck already holding one slot reads two
                        // more into that same list, ends with three, and skips this assignment.
                        if (replacement != null)
                        {
                            deck.Slots = replacement;
                        }
                    }
                    break;
                default:
                    {
                        if (deck == null)
                        {
                            DeckData created = new DeckData();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            deck = created;
                        }
                        // An unknown field is skipped, but the deck is still created, so the
                        // result is never null.
                        reader.SkipField();
                    }
                    break;
            }
        }
        // Only a message with no fields at all reaches this creation while deck is still null.
        if (deck == null)
        {
            DeckData created = new DeckData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            deck = created;
        }
        // When deck was passed in non-null, the same object comes back, holding any slots appended
        // to its list.
        return deck;
    }
    /// <summary>
    /// Same rules as the GameState writer, with the wire numbers fixed by its table.
    /// </summary>
    private static void Write(PlayerGameState value, ProtoBuf.ProtoWriter writer)
    {
        // Field 1 is always written, as with GameState. For example, Join goes out as 08 10,
        // because 16 still fits in one varint byte.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // No member is assigned the numbers 12 to 15. The table jumps from PlayerWon at 11 to Join
        // at 16.
        switch (value)
        {
            case PlayerGameState.Connecting:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case PlayerGameState.Loading:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case PlayerGameState.Ready:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case PlayerGameState.Left:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case PlayerGameState.Ai: ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
            case PlayerGameState.Connected: ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
            case PlayerGameState.Disconnected: ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
            case PlayerGameState.Quit: ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
            case PlayerGameState.MatchmakingIdle: ProtoBuf.ProtoWriter.WriteInt32(8, writer); break;
            case PlayerGameState.ReadyToStart: ProtoBuf.ProtoWriter.WriteInt32(9, writer); break;
            case PlayerGameState.InGameIdle: ProtoBuf.ProtoWriter.WriteInt32(10, writer); break;
            case PlayerGameState.PlayerWon: ProtoBuf.ProtoWriter.WriteInt32(11, writer); break;
            case PlayerGameState.Join: ProtoBuf.ProtoWriter.WriteInt32(16, writer); break;
            case PlayerGameState.Abandoned: ProtoBuf.ProtoWriter.WriteInt32(17, writer); break;
            case PlayerGameState.Playing: ProtoBuf.ProtoWriter.WriteInt32(18, writer); break;
            default:
                // Any PlayerGameState value outside the fifteen listed members lands here after
                // the header has already been written.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }
    /// <summary>
    /// Reads only the payload after the header. Unknown numbers throw.
    /// </summary>
    private static PlayerGameState Read(PlayerGameState value, ProtoBuf.ProtoReader reader)
    {
        // This initial value only makes result assigned on every path. Unknown numbers throw
        // below.
        PlayerGameState result = default(PlayerGameState);
        int wireValue = reader.ReadInt32();
        // The reader's table mirrors the writer's, gap included, so a wire value of 12, 13, 14 or
        // 15 throws just as 19 or a negative number does.
        switch (wireValue)
        {
            case 0:
                result = PlayerGameState.Connecting;
                break;
            case 1:
                result = PlayerGameState.Loading;
                break;
            case 2:
                result = PlayerGameState.Ready;
                break;
            case 3:
                result = PlayerGameState.Left;
                break;
            case 4: result = PlayerGameState.Ai; break;
            case 5: result = PlayerGameState.Connected; break;
            case 6: result = PlayerGameState.Disconnected; break;
            case 7: result = PlayerGameState.Quit; break;
            case 8: result = PlayerGameState.MatchmakingIdle; break;
            case 9: result = PlayerGameState.ReadyToStart; break;
            case 10: result = PlayerGameState.InGameIdle; break;
            case 11: result = PlayerGameState.PlayerWon; break;
            case 16: result = PlayerGameState.Join; break;
            case 17: result = PlayerGameState.Abandoned; break;
            case 18: result = PlayerGameState.Playing; break;
            default:
                reader.ThrowEnumException(typeof(PlayerGameState), wireValue);
                break;
        }
        // The value parameter is never read, so the result depends only on the wire number.
        return result;
    }
    /// <summary>
    /// The exact type is enforced for the same reason as in the other writers. Every field is
    /// omitted at its zero or first-member value, and field numbers 1–10 must match on both ends.
    /// </summary>
    private static void Write(TurnUpdate update, ProtoBuf.ProtoWriter writer)
    {
        if (update.GetType() != typeof(TurnUpdate))
        {
            // This throws before PlayerId is written, so a subclass produces no partial TurnUpdate
            // bytes.
            TypeModel.ThrowUnexpectedSubtype(typeof(TurnUpdate), update.GetType());
        }
        // PlayerId is field 1 as a varint, with tag 08. For example, PlayerId 7 writes 08 07.
        int playerId = update.PlayerId;
        if (playerId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(playerId, writer);
        }
        // Doubles travel as their raw IEEE 754 bytes in little-endian order, so any value,
        // including a fraction such as 1.5, reads back bit for bit.
        double turnStateStart = update.TurnStateStart;
        // A double always takes nine bytes: tag 11 for field 2 as Fixed64, then eight bytes.
        // Negative zero compares equal to 0.0 and is not sent, while NaN compares unequal and is
        // sent.
        if (turnStateStart != 0.0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(turnStateStart, writer);
        }
        // TurnStateEnd is field 3 with the Fixed64 wire type, so its tag is (3 << 3) | 1 = 19. The
        // same zero and NaN rules apply as for TurnStateStart.
        double turnStateEnd = update.TurnStateEnd;
        if (turnStateEnd != 0.0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(turnStateEnd, writer);
        }
        // BoardId is field 4, with tag 20. BoardMonsterId is field 5, with tag 28. Both are
        // varints and both are omitted at zero.
        int boardId = update.BoardId;
        if (boardId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(boardId, writer);
        }
        int boardMonsterId = update.BoardMonsterId;
        if (boardMonsterId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(boardMonsterId, writer);
        }
        // PlayerTurnState is field 6, with tag 30. For example, Attacking writes 30 04.
        PlayerTurnState playerTurnState = update.PlayerTurnState;
        // None is not sent. A reader merging into an existing TurnUpdate keeps
        // whatever PlayerTurnState that object already held.
        if (playerTurnState != PlayerTurnState.None)
        {
            // The header goes out only after the None check, so a None state adds no bytes to the
            // message.
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            // Members map explicitly to numbers. A value outside them throws after the header has been
            // written.
            switch (playerTurnState)
            {
                // The wire numbers for this enum run from 0 to 22 with no gaps, and each fits in a
                // single varint byte.
                case PlayerTurnState.WaitingOnPlayers:
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case PlayerTurnState.Pickpocket:
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case PlayerTurnState.SelectingCard:
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case PlayerTurnState.PickingTiles:
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case PlayerTurnState.Attacking:
                    ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case PlayerTurnState.Ended:
                    ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case PlayerTurnState.Removed:
                    ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case PlayerTurnState.None: ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
                case PlayerTurnState.StartOfTurn: ProtoBuf.ProtoWriter.WriteInt32(8, writer); break;
                case PlayerTurnState.EndOfTurn: ProtoBuf.ProtoWriter.WriteInt32(9, writer); break;
                case PlayerTurnState.PreGame: ProtoBuf.ProtoWriter.WriteInt32(10, writer); break;
                case PlayerTurnState.SwapWindow: ProtoBuf.ProtoWriter.WriteInt32(11, writer); break;
                case PlayerTurnState.PlayerEffectWindow: ProtoBuf.ProtoWriter.WriteInt32(12, writer); break;
                case PlayerTurnState.MonsterWindow: ProtoBuf.ProtoWriter.WriteInt32(13, writer); break;
                case PlayerTurnState.Update: ProtoBuf.ProtoWriter.WriteInt32(14, writer); break;
                case PlayerTurnState.PobPlaceOwnCivic: ProtoBuf.ProtoWriter.WriteInt32(15, writer); break;
                case PlayerTurnState.PobPlaceEnemyCivic: ProtoBuf.ProtoWriter.WriteInt32(16, writer); break;
                case PlayerTurnState.PobPlace1StarPower: ProtoBuf.ProtoWriter.WriteInt32(17, writer); break;
                case PlayerTurnState.PobPlace2StarPower: ProtoBuf.ProtoWriter.WriteInt32(18, writer); break;
                case PlayerTurnState.PobPlace3StarPower: ProtoBuf.ProtoWriter.WriteInt32(19, writer); break;
                case PlayerTurnState.PobChoosingMovement: ProtoBuf.ProtoWriter.WriteInt32(20, writer); break;
                case PlayerTurnState.WaitMove: ProtoBuf.ProtoWriter.WriteInt32(21, writer); break;
                case PlayerTurnState.WaitSwap: ProtoBuf.ProtoWriter.WriteInt32(22, writer); break;
                default:
                    // A PlayerTurnState value outside the listed members throws after field 6's
                    // header has been written.
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, playerTurnState);
                    break;
            }
        }
        // TurnStateTrigger is field 7, with tag 38. For example, NewSwap maps to 47 and writes 38
        // 2F.
        TurnStateTrigger turnStateTrigger = update.TurnStateTrigger;
        // None is treated as the unsent default here, in the same way as in PlayerTurnState
        // above.
        if (turnStateTrigger != TurnStateTrigger.None)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            // No member is assigned the numbers 22 to 32. The table jumps from Move at 21 to
            // StartPlayerTurn at 33, and the reader's table must keep the same gap.
            switch (turnStateTrigger)
            {
                case TurnStateTrigger.GameStart:
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case TurnStateTrigger.TurnStart:
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case TurnStateTrigger.PickPocket:
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case TurnStateTrigger.CardSelectionStart:
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case TurnStateTrigger.CardSelectionEnd:
                    ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case TurnStateTrigger.TileSelectionStart:
                    ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case TurnStateTrigger.TileSelectionEnd:
                    ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case TurnStateTrigger.TileMatched:
                    ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case TurnStateTrigger.AttackAnimationStart:
                    ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case TurnStateTrigger.AttackAnimationComplete:
                    ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                case TurnStateTrigger.TurnComplete:
                    ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                case TurnStateTrigger.None: ProtoBuf.ProtoWriter.WriteInt32(11, writer); break;
                case TurnStateTrigger.StartTurn: ProtoBuf.ProtoWriter.WriteInt32(12, writer); break;
                case TurnStateTrigger.EndTurn: ProtoBuf.ProtoWriter.WriteInt32(13, writer); break;
                case TurnStateTrigger.StartPreGame: ProtoBuf.ProtoWriter.WriteInt32(14, writer); break;
                case TurnStateTrigger.StartMonsterWindow: ProtoBuf.ProtoWriter.WriteInt32(15, writer); break;
                case TurnStateTrigger.EndMonsterActions: ProtoBuf.ProtoWriter.WriteInt32(16, writer); break;
                case TurnStateTrigger.StartPlayerEffectWindow: ProtoBuf.ProtoWriter.WriteInt32(17, writer); break;
                case TurnStateTrigger.StartSwapWindow: ProtoBuf.ProtoWriter.WriteInt32(18, writer); break;
                case TurnStateTrigger.BonusMove: ProtoBuf.ProtoWriter.WriteInt32(19, writer); break;
                case TurnStateTrigger.ExecMove: ProtoBuf.ProtoWriter.WriteInt32(20, writer); break;
                case TurnStateTrigger.Move: ProtoBuf.ProtoWriter.WriteInt32(21, writer); break;
                case TurnStateTrigger.StartPlayerTurn: ProtoBuf.ProtoWriter.WriteInt32(33, writer); break;
                case TurnStateTrigger.EndPlayerTurn: ProtoBuf.ProtoWriter.WriteInt32(34, writer); break;
                case TurnStateTrigger.StartMonsterTurn: ProtoBuf.ProtoWriter.WriteInt32(35, writer); break;
                case TurnStateTrigger.EndMonsterTurn: ProtoBuf.ProtoWriter.WriteInt32(36, writer); break;
                case TurnStateTrigger.TurnOver: ProtoBuf.ProtoWriter.WriteInt32(37, writer); break;
                case TurnStateTrigger.BoardUpdating: ProtoBuf.ProtoWriter.WriteInt32(38, writer); break;
                case TurnStateTrigger.ReadyClickTimedout: ProtoBuf.ProtoWriter.WriteInt32(39, writer); break;
                case TurnStateTrigger.MoveClickTimedout: ProtoBuf.ProtoWriter.WriteInt32(40, writer); break;
                case TurnStateTrigger.ChainBonusActivated: ProtoBuf.ProtoWriter.WriteInt32(41, writer); break;
                case TurnStateTrigger.ChainBonusResultNotice: ProtoBuf.ProtoWriter.WriteInt32(42, writer); break;
                case TurnStateTrigger.WaitingForMatchResults: ProtoBuf.ProtoWriter.WriteInt32(43, writer); break;
                case TurnStateTrigger.ReadyClick: ProtoBuf.ProtoWriter.WriteInt32(44, writer); break;
                case TurnStateTrigger.ReadyClickSuccess: ProtoBuf.ProtoWriter.WriteInt32(45, writer); break;
                case TurnStateTrigger.NewMove: ProtoBuf.ProtoWriter.WriteInt32(46, writer); break;
                case TurnStateTrigger.NewSwap: ProtoBuf.ProtoWriter.WriteInt32(47, writer); break;
                default:
                    // Any unlisted trigger value throws here, after field 7's header.
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, turnStateTrigger);
                    break;
            }
        }
        // Turn is field 8, with tag (8 << 3) | 0 = 40. For example, Turn 3 writes 40 03.
        int turn = update.Turn;
        if (turn != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(turn, writer);
        }
        // PvpTurnPhase is field 9, with tag 48. For example, Swap writes 48 08.
        PvpTurnPhase pvpTurnPhase = update.PvpTurnPhase;
        // None is the unsent default.
        if (pvpTurnPhase != PvpTurnPhase.None)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            // No member is assigned wire number 3. The table jumps from SELECTION at 2 to One at
            // 4.
            switch (pvpTurnPhase)
            {
                case PvpTurnPhase.None:
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case PvpTurnPhase.REVEALING:
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case PvpTurnPhase.SELECTION:
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case PvpTurnPhase.One: ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
                case PvpTurnPhase.Two: ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
                case PvpTurnPhase.Idle: ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
                case PvpTurnPhase.Select: ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
                case PvpTurnPhase.Swap: ProtoBuf.ProtoWriter.WriteInt32(8, writer); break;
                case PvpTurnPhase.FightBegan: ProtoBuf.ProtoWriter.WriteInt32(9, writer); break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, pvpTurnPhase);
                    break;
            }
        }
        // KeyTilesMatched is field 10, with tag (10 << 3) | 0 = 50. For example, 12 writes 50 0C.
        // Field numbers up to 15 keep a one-byte tag, so every tag in this message is a single
        // byte.
        int keyTilesMatched = update.KeyTilesMatched;
        if (keyTilesMatched != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(keyTilesMatched, writer);
        }
    }
    /// <summary>
    /// Fields may arrive in any order. If a field number repeats, the later value wins, because
    /// each case assigns the value directly.
    /// </summary>
    private static TurnUpdate Read(TurnUpdate update, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // This uses the same header loop and lazy creation as the other readers: a TurnUpdate is
        // created and noted on its first field, whatever the field number.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // The value is assigned even when it is zero, which this class's writer
                        // never sends.
                        int playerId = reader.ReadInt32();
                        update.PlayerId = playerId;
                    }
                    break;
                case 2:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // ReadDouble reads the eight Fixed64 bytes back into a double, so a NaN
                        // the writer sent arrives as NaN.
                        double turnStateStart = reader.ReadDouble();
                        update.TurnStateStart = turnStateStart;
                    }
                    break;
                case 3:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        double turnStateEnd = reader.ReadDouble();
                        update.TurnStateEnd = turnStateEnd;
                    }
                    break;
                case 4:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        int boardId = reader.ReadInt32();
                        update.BoardId = boardId;
                    }
                    break;
                case 5:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        int boardMonsterId = reader.ReadInt32();
                        update.BoardMonsterId = boardMonsterId;
                    }
                    break;
                case 6:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // An unknown PlayerTurnState number throws and fails the whole message.
                        // Unlike unknown field numbers, it is not skipped.
                        int wireValue = reader.ReadInt32();
                        // Numbers 0 to 22 all map, so 4 becomes Attacking and 7 becomes None. When
                        // this throws, update keeps whatever fields were read before field 6.
                        switch (wireValue)
                        {
                            case 0:
                                update.PlayerTurnState = PlayerTurnState.WaitingOnPlayers;
                                break;
                            case 1:
                                update.PlayerTurnState = PlayerTurnState.Pickpocket;
                                break;
                            case 2:
                                update.PlayerTurnState = PlayerTurnState.SelectingCard;
                                break;
                            case 3:
                                update.PlayerTurnState = PlayerTurnState.PickingTiles;
                                break;
                            case 4:
                                update.PlayerTurnState = PlayerTurnState.Attacking;
                                break;
                            case 5:
                                update.PlayerTurnState = PlayerTurnState.Ended;
                                break;
                            case 6:
                                update.PlayerTurnState = PlayerTurnState.Removed;
                                break;
                            case 7: update.PlayerTurnState = PlayerTurnState.None; break;
                            case 8: update.PlayerTurnState = PlayerTurnState.StartOfTurn; break;
                            case 9: update.PlayerTurnState = PlayerTurnState.EndOfTurn; break;
                            case 10: update.PlayerTurnState = PlayerTurnState.PreGame; break;
                            case 11: update.PlayerTurnState = PlayerTurnState.SwapWindow; break;
                            case 12: update.PlayerTurnState = PlayerTurnState.PlayerEffectWindow; break;
                            case 13: update.PlayerTurnState = PlayerTurnState.MonsterWindow; break;
                            case 14: update.PlayerTurnState = PlayerTurnState.Update; break;
                            case 15: update.PlayerTurnState = PlayerTurnState.PobPlaceOwnCivic; break;
                            case 16: update.PlayerTurnState = PlayerTurnState.PobPlaceEnemyCivic; break;
                            case 17: update.PlayerTurnState = PlayerTurnState.PobPlace1StarPower; break;
                            case 18: update.PlayerTurnState = PlayerTurnState.PobPlace2StarPower; break;
                            case 19: update.PlayerTurnState = PlayerTurnState.PobPlace3StarPower; break;
                            case 20: update.PlayerTurnState = PlayerTurnState.PobChoosingMovement; break;
                            case 21: update.PlayerTurnState = PlayerTurnState.WaitMove; break;
                            case 22: update.PlayerTurnState = PlayerTurnState.WaitSwap; break;
                            default:
                                reader.ThrowEnumException(typeof(PlayerTurnState), wireValue);
                                break;
                        }
                    }
                    break;
                case 7:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // The same applies to TurnStateTrigger: numbers above 10 throw.
                        int wireValue = reader.ReadInt32();
                        // This table accepts 0 to 21 and 33 to 47. A number from 22 to 32, or
                        // above 47, throws.
                        switch (wireValue)
                        {
                            case 0:
                                update.TurnStateTrigger = TurnStateTrigger.GameStart;
                                break;
                            case 1:
                                update.TurnStateTrigger = TurnStateTrigger.TurnStart;
                                break;
                            case 2:
                                update.TurnStateTrigger = TurnStateTrigger.PickPocket;
                                break;
                            case 3:
                                update.TurnStateTrigger = TurnStateTrigger.CardSelectionStart;
                                break;
                            case 4:
                                update.TurnStateTrigger = TurnStateTrigger.CardSelectionEnd;
                                break;
                            case 5:
                                update.TurnStateTrigger = TurnStateTrigger.TileSelectionStart;
                                break;
                            case 6:
                                update.TurnStateTrigger = TurnStateTrigger.TileSelectionEnd;
                                break;
                            case 7:
                                update.TurnStateTrigger = TurnStateTrigger.TileMatched;
                                break;
                            case 8:
                                update.TurnStateTrigger = TurnStateTrigger.AttackAnimationStart;
                                break;
                            case 9:
                                update.TurnStateTrigger = TurnStateTrigger.AttackAnimationComplete;
                                break;
                            case 10:
                                update.TurnStateTrigger = TurnStateTrigger.TurnComplete;
                                break;
                            case 11: update.TurnStateTrigger = TurnStateTrigger.None; break;
                            case 12: update.TurnStateTrigger = TurnStateTrigger.StartTurn; break;
                            case 13: update.TurnStateTrigger = TurnStateTrigger.EndTurn; break;
                            case 14: update.TurnStateTrigger = TurnStateTrigger.StartPreGame; break;
                            case 15: update.TurnStateTrigger = TurnStateTrigger.StartMonsterWindow; break;
                            case 16: update.TurnStateTrigger = TurnStateTrigger.EndMonsterActions; break;
                            case 17: update.TurnStateTrigger = TurnStateTrigger.StartPlayerEffectWindow; break;
                            case 18: update.TurnStateTrigger = TurnStateTrigger.StartSwapWindow; break;
                            case 19: update.TurnStateTrigger = TurnStateTrigger.BonusMove; break;
                            case 20: update.TurnStateTrigger = TurnStateTrigger.ExecMove; break;
                            case 21: update.TurnStateTrigger = TurnStateTrigger.Move; break;
                            case 33: update.TurnStateTrigger = TurnStateTrigger.StartPlayerTurn; break;
                            case 34: update.TurnStateTrigger = TurnStateTrigger.EndPlayerTurn; break;
                            case 35: update.TurnStateTrigger = TurnStateTrigger.StartMonsterTurn; break;
                            case 36: update.TurnStateTrigger = TurnStateTrigger.EndMonsterTurn; break;
                            case 37: update.TurnStateTrigger = TurnStateTrigger.TurnOver; break;
                            case 38: update.TurnStateTrigger = TurnStateTrigger.BoardUpdating; break;
                            case 39: update.TurnStateTrigger = TurnStateTrigger.ReadyClickTimedout; break;
                            case 40: update.TurnStateTrigger = TurnStateTrigger.MoveClickTimedout; break;
                            case 41: update.TurnStateTrigger = TurnStateTrigger.ChainBonusActivated; break;
                            case 42: update.TurnStateTrigger = TurnStateTrigger.ChainBonusResultNotice; break;
                            case 43: update.TurnStateTrigger = TurnStateTrigger.WaitingForMatchResults; break;
                            case 44: update.TurnStateTrigger = TurnStateTrigger.ReadyClick; break;
                            case 45: update.TurnStateTrigger = TurnStateTrigger.ReadyClickSuccess; break;
                            case 46: update.TurnStateTrigger = TurnStateTrigger.NewMove; break;
                            case 47: update.TurnStateTrigger = TurnStateTrigger.NewSwap; break;
                            default:
                                reader.ThrowEnumException(typeof(TurnStateTrigger), wireValue);
                                break;
                        }
                    }
                    break;
                case 8:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // Turn is assigned directly, so a repeated field 8 leaves the last value
                        // read.
                        int turn = reader.ReadInt32();
                        update.Turn = turn;
                    }
                    break;
                case 9:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // Only the listed numbers are accepted.
                        int wireValue = reader.ReadInt32();
                        // The accepted numbers are 0 to 2 and 4 to 9, so a 3 throws. A 0, which
                        // the writer never sends, still stores None explicitly.
                        switch (wireValue)
                        {
                            case 0:
                                update.PvpTurnPhase = PvpTurnPhase.None;
                                break;
                            case 1:
                                update.PvpTurnPhase = PvpTurnPhase.REVEALING;
                                break;
                            case 2:
                                update.PvpTurnPhase = PvpTurnPhase.SELECTION;
                                break;
                            case 4: update.PvpTurnPhase = PvpTurnPhase.One; break;
                            case 5: update.PvpTurnPhase = PvpTurnPhase.Two; break;
                            case 6: update.PvpTurnPhase = PvpTurnPhase.Idle; break;
                            case 7: update.PvpTurnPhase = PvpTurnPhase.Select; break;
                            case 8: update.PvpTurnPhase = PvpTurnPhase.Swap; break;
                            case 9: update.PvpTurnPhase = PvpTurnPhase.FightBegan; break;
                            default:
                                reader.ThrowEnumException(typeof(PvpTurnPhase), wireValue);
                                break;
                        }
                    }
                    break;
                case 10:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // Field 10 is the highest known number. Any field numbered 11 or above
                        // goes to the default branch and is skipped.
                        int keyTilesMatched = reader.ReadInt32();
                        update.KeyTilesMatched = keyTilesMatched;
                    }
                    break;
                default:
                    {
                        if (update == null)
                        {
                            TurnUpdate created = new TurnUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // The unknown payload is skipped, but the TurnUpdate is still created and
                        // noted.
                        reader.SkipField();
                    }
                    break;
            }
        }
        // Only an empty message reaches this point with update still null. A new TurnUpdate is
        // then returned, never null.
        if (update == null)
        {
            TurnUpdate created = new TurnUpdate();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            update = created;
        }
        return update;
    }
    /// <summary>
    /// The entity kind travels in the lowercase member type as field 1. HP values use Fixed32, so
    /// field 3 is tag 1D followed by four bytes.
    /// </summary>
    private static void Write(HpUpdate update, ProtoBuf.ProtoWriter writer)
    {
        if (update.GetType() != typeof(HpUpdate))
        {
            // This throws before the type field is written, for the same reason as in the other
            // writers.
            TypeModel.ThrowUnexpectedSubtype(typeof(HpUpdate), update.GetType());
        }
        // The entity kind is field 1, with tag 08. For example, Team writes 08 02 and GameEntity
        // writes 08 01.
        HpUpdate.Type entityType = update.type;
        // Player is the unsent default. A receiver merging into an object whose type is GameEntity
        // will not see a change back to Player.
        if (entityType != HpUpdate.Type.Player)
        {
            // The header comes after the Player check, so a Player entry contributes no bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            switch (entityType)
            {
                case HpUpdate.Type.Player:
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case HpUpdate.Type.GameEntity:
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case HpUpdate.Type.Team: ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                default:
                    // Any HpUpdate.Type value outside the three listed members throws here, after
                    // field 1's header.
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, entityType);
                    break;
            }
        }
        // GameEntityId is field 2, with tag 10. For example, 42 writes 10 2A.
        int gameEntityId = update.GameEntityId;
        if (gameEntityId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(gameEntityId, writer);
        }
        // An Hp of exactly zero is never sent. A receiver merging into an existing HpUpdate keeps
        // its previous Hp, and a fresh one keeps whatever its constructor set.
        float hp = update.Hp;
        // Comparing with 0f also treats negative zero as zero, so -0f is not sent, while NaN
        // compares unequal and is sent.
        if (hp != 0f)
        {
            // The tag is (3 << 3) | 5 = 1D, and WriteSingle then writes the float's four IEEE 754
            // bytes in little-endian order, so each Hp sent costs five bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(hp, writer);
        }
        // StartHp follows the same zero-omission rule as Hp.
        float startHp = update.StartHp;
        // StartHp is field 4, with tag (4 << 3) | 5 = 25, and also takes five bytes when present.
        if (startHp != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(startHp, writer);
        }
        // TeamId is field 5, with tag 28. For example, TeamId 3 writes 28 03.
        int teamId = update.TeamId;
        if (teamId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(teamId, writer);
        }
    }
    /// <summary>
    /// Merges field by field into update, or into a lazily created instance. An empty message
    /// returns a new HpUpdate, never null.
    /// </summary>
    private static HpUpdate Read(HpUpdate update, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // This uses the same header loop as the other readers. Each case creates and notes the
        // instance before reading its payload.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (update == null)
                        {
                            HpUpdate created = new HpUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // Only the listed numbers are valid. Any other number throws.
                        int wireValue = reader.ReadInt32();
                        // The numbers 0, 1 and 2 map to Player, GameEntity and Team. An explicit
                        // 0, which this class's writer never sends, still resets type to Player.
                        switch (wireValue)
                        {
                            case 0:
                                update.type = HpUpdate.Type.Player;
                                break;
                            case 1:
                                update.type = HpUpdate.Type.GameEntity;
                                break;
                            case 2: update.type = HpUpdate.Type.Team; break;
                            default:
                                reader.ThrowEnumException(typeof(HpUpdate.Type), wireValue);
                                break;
                        }
                    }
                    break;
                case 2:
                    {
                        if (update == null)
                        {
                            HpUpdate created = new HpUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        int gameEntityId = reader.ReadInt32();
                        update.GameEntityId = gameEntityId;
                    }
                    break;
                case 3:
                    {
                        if (update == null)
                        {
                            HpUpdate created = new HpUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // ReadSingle reads the four Fixed32 bytes, and the value is assigned even
                        // when it is zero.
                        float hp = reader.ReadSingle();
                        update.Hp = hp;
                    }
                    break;
                case 4:
                    {
                        if (update == null)
                        {
                            HpUpdate created = new HpUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        float startHp = reader.ReadSingle();
                        // StartHp follows the same rule as Hp. A repeated field 4 leaves the last
                        // value read.
                        update.StartHp = startHp;
                    }
                    break;
                case 5:
                    {
                        if (update == null)
                        {
                            HpUpdate created = new HpUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        int teamId = reader.ReadInt32();
                        // TeamId is the last known field. Numbers 6 and above go to the default
                        // branch.
                        update.TeamId = teamId;
                    }
                    break;
                default:
                    {
                        if (update == null)
                        {
                            HpUpdate created = new HpUpdate();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            update = created;
                        }
                        // The unknown payload is skipped by its wire type, and the instance still
                        // exists afterwards.
                        reader.SkipField();
                    }
                    break;
            }
        }
        if (update == null)
        {
            HpUpdate created = new HpUpdate();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            update = created;
        }
        // When update was passed in non-null, the same object is returned with the fields from
        // this message merged in.
        return update;
    }
}
