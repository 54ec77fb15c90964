/*
 * Converts a set of game types to and from the protobuf wire format by hand, with one static Write
 * and Read pair per type, all overloads of the same two names so that each nested call resolves by
 * the member's static type. Message types (PlayerQuests, PlayerItem, ClientLoot, GameInvite) write
 * their members as numbered fields, skipping null references and, for scalars, default values.
 * Their Read methods loop over field headers, create the target object lazily and register it with
 * NoteObject before filling it. Enum types map each member to a fixed wire number through switches
 * that must stay in step between Write and Read, and an unlisted value throws in either direction.
 * Nested messages go between StartSubItem and EndSubItem on both sides, so those token calls must
 * stay balanced.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;


public sealed partial class GameDataSerializer : global::ProtoBuf.Meta.TypeModel {
    
    /// <summary>
    /// Writes each quest as its own field 1 entry, then Version as field 2. A null or empty Quests
    /// list writes nothing, so the reader then keeps whatever list the object already holds.
    /// </summary>
    private static void Write(global::MeldaRa.Quests.PlayerQuests obj, global::ProtoBuf.ProtoWriter writer) {
        // Only the exact type is accepted, because this writer emits PlayerQuests members alone
        // and a derived object's extra members would be dropped without notice.
        if(object.ReferenceEquals(obj.GetType(), typeof(global::MeldaRa.Quests.PlayerQuests)) == false) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.Quests.PlayerQuests), obj.GetType());
        // A null list and an empty list produce the same bytes, so the reader cannot tell them
        // apart. Both leave the receiving object's Quests as it was.
        if(obj.Quests != null)  {
            var pos_0 = obj.Quests;
            if(pos_0 != null) {
                // Quests are written in list order, and Read appends them in arrival order, so the
                // order survives a round trip. Two quests come out as 0x0A, a length, the first
                // quest's bytes, then 0x0A, a length and the second quest's bytes.
                foreach(var pos_1 in pos_0) {
                    // Each element gets its own header, with no packing. Field 1 with wire type 2
                    // is the byte 0x0A, and it is repeated once per quest.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem and EndSubItem must pair around the nested write. The token
                    // carries the position where the length prefix is filled in once the child's
                    // size is known.
                    var writeToken = global::ProtoBuf.ProtoWriter.StartSubItem(pos_1, writer);
                    // Resolves to the Quest overload of Write by the element's static type. The
                    // header and the enclosing block are handled here, so the nested Write only
                    // emits the quest's own fields inside that block.
                    GameDataSerializer.Write(pos_1, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(writeToken, writer);
                }
            }
        }
        {
            var pos_2 = obj.Version;
            // A zero Version is never written, and on read an absent field leaves whatever the
            // object holds. For example, Version 5 is written as 0x10 0x05, where 0x10 is field 2
            // shifted left by 3 with wire type 0. A negative value takes ten bytes, because int32
            // varints are sign-extended.
            if(pos_2 != default(int)) {
                // The header must come before the value, and its wire type must match the varint
                // that WriteInt32 emits, because the reader decodes the value according to that
                // wire type.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(pos_2, writer);
            }
        }
    }
    /// <summary>
    /// Reads into obj when it is given, or into a new object created on the first field. When
    /// called with null, the result is never null.
    /// </summary>
    private static global::MeldaRa.Quests.PlayerQuests Read(global::MeldaRa.Quests.PlayerQuests obj, global::ProtoBuf.ProtoReader reader) {
        // tag holds the field number of the header just read. tag_match is the number each branch
        // compares against, and it is set afresh before each test.
        int tag;
        int tag_match;
        // ReadFieldHeader yields a positive field number for each field and 0 when the current
        // message or sub-item ends. A Read called inside StartSubItem therefore stops at the end
        // of the child's block, not at the end of the stream.
        while((tag = reader.ReadFieldHeader()) > 0) {
            tag_match = 1;
            // Branches are nested else blocks, so exactly one of them handles each header: field
            // 1, field 2, or the skip branch for anything else.
            if(tag == tag_match) {
                // The object is created lazily and registered with NoteObject before any member is
                // read. Reference tracking therefore knows it before nested items are read.
                if(object.ReferenceEquals(obj, null)) {
                    var newobj = new global::MeldaRa.Quests.PlayerQuests();
                    global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                    obj = newobj;
                }
                var tmp_1 = obj.Quests;
                // Saved before the null check can replace tmp_1. The reference compared after the
                // loop is this one, and that comparison tells whether the list came from obj or
                // was created here.
                var memberArr_1 = tmp_1;
                if(tmp_1 == null) {
                    // The new list is not attached to obj until after the loop. If reading an
                    // element throws, obj.Quests therefore stays null rather than holding a
                    // half-filled list.
                    tmp_1 = new global::System.Collections.Generic.List<global::MeldaRa.Quests.Quest>();
                }
                var mems_1 = tmp_1;
                // FieldNumber is the number of the header the outer loop just consumed, 1 here.
                // TryReadFieldHeader compares the next header against it to decide whether the run
                // continues.
                var field_1 = reader.FieldNumber;
                // The outer loop has already consumed the first header. TryReadFieldHeader
                // consumes the next header only when it carries the same field number, and
                // otherwise leaves it for the outer loop, so a run of adjacent quest entries is
                // read here in one pass.
                do {
                    var stated_builder_1 = mems_1;
                    // The token records where this element's block ends, taken from the length
                    // that follows the 0x0A header. The nested Read stops there because
                    // ReadFieldHeader reports the end of the sub-item.
                    var stated_token_1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each element is read with a null target, so every entry becomes a fresh
                    // Quest rather than merging into an existing one.
                    var stated_value_1 = GameDataSerializer.Read((global::MeldaRa.Quests.Quest)null, reader);
                    // Returns the reader to the parent's limit, so the next header read belongs to
                    // PlayerQuests again and not to the quest just read.
                    global::ProtoBuf.ProtoReader.EndSubItem(stated_token_1, reader);
                    // Appended in arrival order. Three adjacent field 1 entries add three quests
                    // here before control returns to the outer loop.
                    stated_builder_1.Add(stated_value_1);
                } while (reader.TryReadFieldHeader(field_1));
                // The list is assigned back only when this read created it. An existing list is
                // appended to in place, so reading into a populated object merges rather than
                // replaces. A later, non-adjacent run of field 1 entries finds the list already
                // set and keeps appending.
                global::System.Collections.Generic.List<global::MeldaRa.Quests.Quest> memberSet_1 = object.ReferenceEquals(memberArr_1, mems_1) ? null : mems_1;
                if(memberSet_1 != null) {
                    obj.Quests = memberSet_1;
                }
            }
            else {
                tag_match = 2;
                if(tag == tag_match) {
                    // Every branch repeats the lazy creation, so whichever field comes first
                    // creates the object. A message that starts with Version creates it here.
                    if(object.ReferenceEquals(obj, null)) {
                        var newobj = new global::MeldaRa.Quests.PlayerQuests();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    // The varint is read as a signed 32-bit value, so the ten-byte form that a
                    // negative Version takes decodes back to the same negative number.
                    var tmp_3 = reader.ReadInt32();
                    var memberSet_3 = tmp_3;
                    // Assigned on every field 2 entry, so a repeated Version keeps the last value
                    // read. No zero check is made here, so an explicit 0 on the wire does
                    // overwrite an existing Version.
                    obj.Version = memberSet_3;
                }
                else {
                    if(object.ReferenceEquals(obj, null)) {
                        var newobj = new global::MeldaRa.Quests.PlayerQuests();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    // Unrecognised fields are skipped whatever their wire type. The object is
                    // still created, so a message holding only unknown fields yields an empty
                    // instance.
                    reader.SkipField();
                }
            }
        }
        // A message with no fields at all reaches here with obj still null, and still returns a
        // new, registered object.
        if(object.ReferenceEquals(obj, null)) {
            var newobj = new global::MeldaRa.Quests.PlayerQuests();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        // With a non-null obj the same instance comes back, filled in place. With null input the
        // caller must use the returned object, since that is the only reference to it.
        return obj;
    }
    
    /// <summary>
    /// Field map: 1 is PlayerItemType, 2 is Item, 3 is ClientCard and 4 is PlayerItemDefId. Only an
    /// exact PlayerItem is accepted, for the same reason as above.
    /// </summary>
    private static void Write(global::MeldaRa.PlayerItem obj, global::ProtoBuf.ProtoWriter writer) {
        // GetType is called on obj without a null check, so obj must not be null. The message
        // writers in this file test each member for null before calling a nested Write.
        if(object.ReferenceEquals(obj.GetType(), typeof(global::MeldaRa.PlayerItem)) == false) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.PlayerItem), obj.GetType());
        {
            var pos_0 = obj.PlayerItemType;
            // PlayerItemType.Currency is the enum's default and is never written. A reader then leaves
            // PlayerItemType as the object already has it.
            if(pos_0 != default(global::MeldaRa.PlayerItemType)) {
                // The header for field 1 with wire type 0 is the single byte 0x08, that is (1 <<
                // 3) | 0. The switch below supplies the value that follows it.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                {global::MeldaRa.PlayerItemType write_4 = pos_0;
                // Wire numbers are fixed per member here, not taken from the enum's underlying
                // value, so renumbering the enum does not change the format. A member added to the
                // enum needs a case here and in the matching Read; otherwise writing it throws,
                // and reading its number throws.
                switch(write_4) {
                    case global::MeldaRa.PlayerItemType.Item : 
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::MeldaRa.PlayerItemType.Catalysts : 
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::MeldaRa.PlayerItemType.Currency: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                    case global::MeldaRa.PlayerItemType.Card: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
                    // Wire numbers 4 and 5 are not used, so NotOwned goes out as 6 (bytes 0x08
                    // 0x06) and Owned as 7 (0x08 0x07). The matching Read maps these same numbers
                    // back.
                    case global::MeldaRa.PlayerItemType.NotOwned: global::ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
                    case global::MeldaRa.PlayerItemType.Owned: global::ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
                    default:
                        // Reached for any PlayerItemType value that has no case above, such as an
                        // integer cast to the enum.
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, write_4);
                        break;
                }
                };
            }
        }
        // Item is a nested message on field 2, with header byte 0x12 from (2 << 3) | 2. When it is
        // null no field 2 appears at all, and a reader keeps whatever Item its object already has.
        if(obj.Item != null)  {
            var pos_5 = obj.Item;
            if(pos_5 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                var writeToken = global::ProtoBuf.ProtoWriter.StartSubItem(pos_5, writer);
                // Resolves to the Write overload for Item's declared type. That overload writes
                // only the item's fields, because the field 2 header and the length block are
                // handled here.
                GameDataSerializer.Write(pos_5, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(writeToken, writer);
            }
        }
        if(obj.ClientCard != null)  {
            var pos_7 = obj.ClientCard;
            if(pos_7 != null) {
                // ClientCard is a separate nested message on field 3, written only when non-null.
                // Item and ClientCard can each be present or absent independently.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                var writeToken = global::ProtoBuf.ProtoWriter.StartSubItem(pos_7, writer);
                GameDataSerializer.Write(pos_7, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(writeToken, writer);
            }
        }
        if(obj.PlayerItemDefId != null)  {
            var pos_9 = obj.PlayerItemDefId;
            if(pos_9 != null) {
                // Field 4 with wire type 2 is the header byte 0x22, that is (4 << 3) | 2 = 34. A
                // null id writes nothing.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                // WriteString writes the byte length and then the UTF-8 bytes. Only null is
                // skipped, so an empty string is still written, as 0x22 0x00.
                global::ProtoBuf.ProtoWriter.WriteString(pos_9, writer);
            }
        }
    }
    /// <summary>
    /// Fields may arrive in any order and any number of times. For a repeated field, the last enum
    /// or string value wins and nested messages merge.
    /// </summary>
    private static global::MeldaRa.PlayerItem Read(global::MeldaRa.PlayerItem obj, global::ProtoBuf.ProtoReader reader) {
        int tag;
        int tag_match;
        // Each header selects one branch. Field 1 ends with continue, while fields 2 to 4 and
        // unknown fields run through nested else blocks to the end of the loop body.
        while((tag = reader.ReadFieldHeader()) > 0) {
            tag_match = 1;
            if(tag == tag_match) {
                if(object.ReferenceEquals(obj, null)) {
                    var newobj = new global::MeldaRa.PlayerItem();
                    global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                    obj = newobj;
                }
                // The raw varint is read first and mapped through the switch, so the stored value
                // comes from the case table and never from the wire number itself. 6 becomes
                // NotOwned whatever NotOwned's underlying value is.
                var tmp_1 = reader.ReadInt32();
                global::MeldaRa.PlayerItemType pos_1 = default(global::MeldaRa.PlayerItemType);
                // Only the listed numbers are accepted. Any other number throws rather than
                // producing an undefined enum value, so the initial default assignment exists only
                // to satisfy definite assignment.
                switch(tmp_1) {
                    // For example, the bytes 0x08 0x07 select Owned. Header 0x08 is field 1 with
                    // wire type 0, and 7 matches the Owned case.
                    case 0 : 
                        pos_1 = global::MeldaRa.PlayerItemType.Item;
                        break;
                    case 1 : 
                        pos_1 = global::MeldaRa.PlayerItemType.Catalysts;
                        break;
                    case 2: pos_1 = global::MeldaRa.PlayerItemType.Currency; break;
                    case 3: pos_1 = global::MeldaRa.PlayerItemType.Card; break;
                    case 6: pos_1 = global::MeldaRa.PlayerItemType.NotOwned; break;
                    case 7: pos_1 = global::MeldaRa.PlayerItemType.Owned; break;
                    default:
                        reader.ThrowEnumException(typeof(global::MeldaRa.PlayerItemType), tmp_1);
                        break;
                }
                {
                    var memberSet_1 = pos_1;
                    // Unlike the writer, the reader assigns even when the decoded value equals the
                    // enum's default, so an explicit field 1 entry always overwrites the member.
                    obj.PlayerItemType = memberSet_1;
                }
                // Handling of field 1 ends here, and the loop moves to the next header. tag_match
                // is reset at the top of each pass, so the later comparisons start from 2.
                continue;
            }
            else {
                tag_match = 2;
            }
            if(tag == tag_match) {
                if(object.ReferenceEquals(obj, null)) {
                    var newobj = new global::MeldaRa.PlayerItem();
                    global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                    obj = newobj;
                }
                // The existing Item is passed in, so a second field 2 entry merges into the same
                // object instead of replacing it.
                var tmp_3 = obj.Item;
                var stated_token_3 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                // The nested Read receives the current Item, which is null on the first field 2
                // entry and the existing object on later ones. The existing comment above covers
                // the merge this produces.
                var stated_value_3 = GameDataSerializer.Read(tmp_3, reader);
                // Called after the nested Read returns, so the reader is back at the parent's
                // limit before the next PlayerItem header is read.
                global::ProtoBuf.ProtoReader.EndSubItem(stated_token_3, reader);
                var tmp_3_2 = stated_value_3;
                {
                    var pos_2 = tmp_3_2;
                    var memberSet_2 = pos_2;
                    // A null result never clears a member that is already set.
                    if(memberSet_2 != null) {
                        obj.Item = memberSet_2;
                    }
                }
            }
            else {
                tag_match = 3;
                if(tag == tag_match) {
                    if(object.ReferenceEquals(obj, null)) {
                        var newobj = new global::MeldaRa.PlayerItem();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    // Same merge rule as Item, applied to ClientCard on field 3 with header byte
                    // 0x1A, that is (3 << 3) | 2. A second field 3 entry fills the object read by
                    // the first.
                    var tmp_4 = obj.ClientCard;
                    var stated_token_4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var stated_value_4 = GameDataSerializer.Read(tmp_4, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(stated_token_4, reader);
                    var tmp_4_2 = stated_value_4;
                    {
                        var pos_3 = tmp_4_2;
                        var memberSet_3 = pos_3;
                        if(memberSet_3 != null) {
                            obj.ClientCard = memberSet_3;
                        }
                    }
                }
                else {
                    tag_match = 4;
                    if(tag == tag_match) {
                        if(object.ReferenceEquals(obj, null)) {
                            var newobj = new global::MeldaRa.PlayerItem();
                            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                            obj = newobj;
                        }
                        // ReadString decodes the length-prefixed UTF-8 bytes. A zero length yields
                        // an empty string, which is not null and so is assigned.
                        var tmp_5 = reader.ReadString();
                        {
                            var pos_4 = tmp_5;
                            var memberSet_4 = pos_4;
                            // A null string is not assigned, so an existing PlayerItemDefId
                            // survives.
                            if(memberSet_4 != null) {
                                obj.PlayerItemDefId = memberSet_4;
                            }
                        }
                    }
                    else {
                        if(object.ReferenceEquals(obj, null)) {
                            var newobj = new global::MeldaRa.PlayerItem();
                            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                            obj = newobj;
                        }
                        // Any field number other than 1 to 4 is skipped here, so extra fields from
                        // another writer do not stop the read. The object is still created before
                        // the skip.
                        reader.SkipField();
                    }
                }
            }
        }
        if(object.ReferenceEquals(obj, null)) {
            var newobj = new global::MeldaRa.PlayerItem();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        // An empty message read with a null obj returns a new PlayerItem that holds only what its
        // constructor sets.
        return obj;
    }
    
    /// <summary>
    /// Writes each container as its own field 1 entry. A null or empty list writes nothing.
    /// </summary>
    private static void Write(global::MeldaRa.ClientLoot obj, global::ProtoBuf.ProtoWriter writer) {
        // As with the other message writers, obj must be non-null, because GetType is called on it
        // directly.
        if(object.ReferenceEquals(obj.GetType(), typeof(global::MeldaRa.ClientLoot)) == false) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.ClientLoot), obj.GetType());
        if(obj.Containers != null)  {
            var pos_0 = obj.Containers;
            if(pos_0 != null) {
                // Each container is a length-delimited block under header 0x0A. Three containers
                // produce three such blocks back to back, which Read collects in one do-while pass
                // when they are adjacent.
                foreach(var pos_1 in pos_0) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var writeToken = global::ProtoBuf.ProtoWriter.StartSubItem(pos_1, writer);
                    // Resolves to the ClientLootContainer overload of Write by the element's
                    // static type.
                    GameDataSerializer.Write(pos_1, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(writeToken, writer);
                }
            }
        }
    }
    /// <summary>
    /// Follows the same list rules as PlayerQuests: containers are appended to an existing list,
    /// each is read into a fresh object, and a new list is assigned only when this read created it.
    /// </summary>
    private static global::MeldaRa.ClientLoot Read(global::MeldaRa.ClientLoot obj, global::ProtoBuf.ProtoReader reader) {
        int tag;
        int tag_match;
        // Same header loop as PlayerQuests. Field 1 is the only known field, so the other branch
        // skips everything else.
        while((tag = reader.ReadFieldHeader()) > 0) {
            tag_match = 1;
            if(tag == tag_match) {
                if(object.ReferenceEquals(obj, null)) {
                    var newobj = new global::MeldaRa.ClientLoot();
                    global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                    obj = newobj;
                }
                var tmp_1 = obj.Containers;
                var memberArr_1 = tmp_1;
                if(tmp_1 == null) {
                    tmp_1 = new global::System.Collections.Generic.List<global::MeldaRa.ClientLootContainer>();
                }
                var mems_1 = tmp_1;
                var field_1 = reader.FieldNumber;
                do {
                    var stated_builder_1 = mems_1;
                    var stated_token_1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // A null target makes every container a new object. Containers already in an
                    // existing list are left untouched, and the new ones go after them.
                    var stated_value_1 = GameDataSerializer.Read((global::MeldaRa.ClientLootContainer)null, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(stated_token_1, reader);
                    stated_builder_1.Add(stated_value_1);
                } while (reader.TryReadFieldHeader(field_1));
                // Equal references mean the list came from obj and was updated in place, so
                // nothing is assigned. Different references mean this read created it, so it is
                // attached.
                global::System.Collections.Generic.List<global::MeldaRa.ClientLootContainer> memberSet_1 = object.ReferenceEquals(memberArr_1, mems_1) ? null : mems_1;
                if(memberSet_1 != null) {
                    obj.Containers = memberSet_1;
                }
            }
            else {
                if(object.ReferenceEquals(obj, null)) {
                    var newobj = new global::MeldaRa.ClientLoot();
                    global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                    obj = newobj;
                }
                // ClientLoot has one known field, so every other field number lands here and is
                // skipped whatever its wire type.
                reader.SkipField();
            }
        }
        if(object.ReferenceEquals(obj, null)) {
            var newobj = new global::MeldaRa.ClientLoot();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        // Returns the passed object when there was one, otherwise the one created during the loop
        // or just above.
        return obj;
    }
    
    /// <summary>
    /// A bare enum is written as field 1. The header is written even for the zero member, unlike
    /// enum members of a message, so the output is never empty.
    /// </summary>
    private static void Write(global::MeldaRa.GameActionContext.Type obj, global::ProtoBuf.ProtoWriter writer) {
        // For GameActionContext.Type, End writes 0x08 0x03 and Battlegrounds writes 0x08 0x00.
        // Those two bytes are the whole output.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        {global::MeldaRa.GameActionContext.Type write_1 = obj;
        switch(write_1) {
            case global::MeldaRa.GameActionContext.Type.Battlegrounds : 
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.GameActionContext.Type.CoopSingleTarget : 
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::MeldaRa.GameActionContext.Type.Start: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
            case global::MeldaRa.GameActionContext.Type.End: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
            default:
                // Any value outside the four listed members throws here.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, write_1);
                break;
        }
        };
    }
    /// <summary>
    /// The obj argument is ignored. The caller must already have consumed the field header, so this
    /// reads only the varint value.
    /// </summary>
    private static global::MeldaRa.GameActionContext.Type Read(global::MeldaRa.GameActionContext.Type obj, global::ProtoBuf.ProtoReader reader) {
        var tmp_1 = reader.ReadInt32();
        global::MeldaRa.GameActionContext.Type pos_1 = default(global::MeldaRa.GameActionContext.Type);
        // For example, a 2 read from the wire returns Start and a 3 returns End, while a 4 reaches
        // the default branch.
        switch(tmp_1) {
            case 0 : 
                pos_1 = global::MeldaRa.GameActionContext.Type.Battlegrounds;
                break;
            case 1 : 
                pos_1 = global::MeldaRa.GameActionContext.Type.CoopSingleTarget;
                break;
            case 2: pos_1 = global::MeldaRa.GameActionContext.Type.Start; break;
            case 3: pos_1 = global::MeldaRa.GameActionContext.Type.End; break;
            default:
                // Only the listed numbers are accepted; any other number throws.
                reader.ThrowEnumException(typeof(global::MeldaRa.GameActionContext.Type), tmp_1);
                break;
        }
        // pos_1 keeps the default it was given only on the path through ThrowEnumException. Every
        // listed case overwrites it first.
        return pos_1;
    }
    
    /// <summary>
    /// Wire numbers follow the order of the cases below. Changing any of them breaks data
    /// already written in the other direction.
    /// </summary>
    private static void Write(global::MeldaRa.PlayerMessageType obj, global::ProtoBuf.ProtoWriter writer) {
        // Every wire number below is under 128, so the value is one varint byte and the whole
        // output is two bytes. Player, for example, gives 0x08 0x1B.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        {global::MeldaRa.PlayerMessageType write_1 = obj;
        switch(write_1) {
            case global::MeldaRa.PlayerMessageType.FriendRequest : 
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.PlayerMessageType.JoinGame : 
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::MeldaRa.PlayerMessageType.ClaimGuildChampion : 
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::MeldaRa.PlayerMessageType.ShareGuildQuest : 
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case global::MeldaRa.PlayerMessageType.RequestLegendary : 
                global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case global::MeldaRa.PlayerMessageType.InviteRequest : 
                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case global::MeldaRa.PlayerMessageType.PartyInvite : 
                global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            case global::MeldaRa.PlayerMessageType.AllianceRequest : 
                global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                break;
            case global::MeldaRa.PlayerMessageType.GuildRequest : 
                global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                break;
            case global::MeldaRa.PlayerMessageType.AllianceMail : 
                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                break;
            case global::MeldaRa.PlayerMessageType.GuildMail : 
                global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                break;
            case global::MeldaRa.PlayerMessageType.Mail : 
                global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                break;
            case global::MeldaRa.PlayerMessageType.Claim : 
                global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                break;
            // Wire number 13 is not used: Claim is 12 and AcceptFriendRequest is 14. Read has no
            // case for 13 either, so a 13 on the wire throws.
            case global::MeldaRa.PlayerMessageType.AcceptFriendRequest: global::ProtoBuf.ProtoWriter.WriteInt32(14, writer); break;
            case global::MeldaRa.PlayerMessageType.RemoveFriend: global::ProtoBuf.ProtoWriter.WriteInt32(15, writer); break;
            case global::MeldaRa.PlayerMessageType.Notice: global::ProtoBuf.ProtoWriter.WriteInt32(16, writer); break;
            case global::MeldaRa.PlayerMessageType.Chat: global::ProtoBuf.ProtoWriter.WriteInt32(17, writer); break;
            case global::MeldaRa.PlayerMessageType.Private: global::ProtoBuf.ProtoWriter.WriteInt32(18, writer); break;
            case global::MeldaRa.PlayerMessageType.GuildJoinRequest: global::ProtoBuf.ProtoWriter.WriteInt32(19, writer); break;
            case global::MeldaRa.PlayerMessageType.GameInvite: global::ProtoBuf.ProtoWriter.WriteInt32(20, writer); break;
            case global::MeldaRa.PlayerMessageType.GameMeta: global::ProtoBuf.ProtoWriter.WriteInt32(21, writer); break;
            case global::MeldaRa.PlayerMessageType.SubscribeChannel: global::ProtoBuf.ProtoWriter.WriteInt32(22, writer); break;
            case global::MeldaRa.PlayerMessageType.UnsubscribeChannel: global::ProtoBuf.ProtoWriter.WriteInt32(23, writer); break;
            case global::MeldaRa.PlayerMessageType.UnclaimedItem: global::ProtoBuf.ProtoWriter.WriteInt32(24, writer); break;
            case global::MeldaRa.PlayerMessageType.Any: global::ProtoBuf.ProtoWriter.WriteInt32(25, writer); break;
            case global::MeldaRa.PlayerMessageType.ClientNotification: global::ProtoBuf.ProtoWriter.WriteInt32(26, writer); break;
            case global::MeldaRa.PlayerMessageType.Player: global::ProtoBuf.ProtoWriter.WriteInt32(27, writer); break;
            default:
                // Any PlayerMessageType value without a case above throws here, after the field
                // header has been written.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, write_1);
                break;
        }
        };
    }
    /// <summary>
    /// Accepts the listed numbers only and throws on anything else, including negative numbers.
    /// </summary>
    private static global::MeldaRa.PlayerMessageType Read(global::MeldaRa.PlayerMessageType obj, global::ProtoBuf.ProtoReader reader) {
        var tmp_1 = reader.ReadInt32();
        global::MeldaRa.PlayerMessageType pos_1 = default(global::MeldaRa.PlayerMessageType);
        // The cases mirror the writer one for one. A member added only to the writer would produce
        // a number that this switch rejects.
        switch(tmp_1) {
            case 0 : 
                pos_1 = global::MeldaRa.PlayerMessageType.FriendRequest;
                break;
            case 1 : 
                pos_1 = global::MeldaRa.PlayerMessageType.JoinGame;
                break;
            case 2 : 
                pos_1 = global::MeldaRa.PlayerMessageType.ClaimGuildChampion;
                break;
            case 3 : 
                pos_1 = global::MeldaRa.PlayerMessageType.ShareGuildQuest;
                break;
            case 4 : 
                pos_1 = global::MeldaRa.PlayerMessageType.RequestLegendary;
                break;
            case 5 : 
                pos_1 = global::MeldaRa.PlayerMessageType.InviteRequest;
                break;
            case 6 : 
                pos_1 = global::MeldaRa.PlayerMessageType.PartyInvite;
                break;
            case 7 : 
                pos_1 = global::MeldaRa.PlayerMessageType.AllianceRequest;
                break;
            case 8 : 
                pos_1 = global::MeldaRa.PlayerMessageType.GuildRequest;
                break;
            case 9 : 
                pos_1 = global::MeldaRa.PlayerMessageType.AllianceMail;
                break;
            case 10 : 
                pos_1 = global::MeldaRa.PlayerMessageType.GuildMail;
                break;
            case 11 : 
                pos_1 = global::MeldaRa.PlayerMessageType.Mail;
                break;
            case 12 : 
                pos_1 = global::MeldaRa.PlayerMessageType.Claim;
                break;
            // 13 has no case here, which matches the gap in the writer.
            case 14: pos_1 = global::MeldaRa.PlayerMessageType.AcceptFriendRequest; break;
            case 15: pos_1 = global::MeldaRa.PlayerMessageType.RemoveFriend; break;
            case 16: pos_1 = global::MeldaRa.PlayerMessageType.Notice; break;
            case 17: pos_1 = global::MeldaRa.PlayerMessageType.Chat; break;
            case 18: pos_1 = global::MeldaRa.PlayerMessageType.Private; break;
            case 19: pos_1 = global::MeldaRa.PlayerMessageType.GuildJoinRequest; break;
            case 20: pos_1 = global::MeldaRa.PlayerMessageType.GameInvite; break;
            case 21: pos_1 = global::MeldaRa.PlayerMessageType.GameMeta; break;
            case 22: pos_1 = global::MeldaRa.PlayerMessageType.SubscribeChannel; break;
            case 23: pos_1 = global::MeldaRa.PlayerMessageType.UnsubscribeChannel; break;
            case 24: pos_1 = global::MeldaRa.PlayerMessageType.UnclaimedItem; break;
            case 25: pos_1 = global::MeldaRa.PlayerMessageType.Any; break;
            case 26: pos_1 = global::MeldaRa.PlayerMessageType.ClientNotification; break;
            case 27: pos_1 = global::MeldaRa.PlayerMessageType.Player; break;
            default:
                reader.ThrowEnumException(typeof(global::MeldaRa.PlayerMessageType), tmp_1);
                break;
        }
        // The obj argument is not used. The result depends only on the varint read.
        return pos_1;
    }
    
    /// <summary>
    /// Field 1 is GameMeta and field 2 is JoinGameStage. Only an exact GameInvite is accepted.
    /// </summary>
    private static void Write(global::MeldaRa.GameInvite obj, global::ProtoBuf.ProtoWriter writer) {
        // obj must be non-null, because GetType is called on it directly.
        if(object.ReferenceEquals(obj.GetType(), typeof(global::MeldaRa.GameInvite)) == false) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.GameInvite), obj.GetType());
        // GameMeta is field 1 with header byte 0x0A, written as a nested block only when it is
        // non-null.
        if(obj.GameMeta != null)  {
            var pos_0 = obj.GameMeta;
            if(pos_0 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var writeToken = global::ProtoBuf.ProtoWriter.StartSubItem(pos_0, writer);
                // Resolves to the Write overload for GameMeta's declared type. That overload
                // writes only the nested fields inside the block opened here.
                GameDataSerializer.Write(pos_0, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(writeToken, writer);
            }
        }
        {
            var pos_1 = obj.JoinGameStage;
            // JoinGameStage.Queue is the default, so it is never written. The reader then keeps
            // whatever stage the object already holds.
            if(pos_1 != default(global::MeldaRa.JoinGameStage)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                {global::MeldaRa.JoinGameStage write_6 = pos_1;
                // The numbers are not a plain 0 to 5 run: Create is 6 and Response is 7, and 4 and
                // 5 are unused. The Read below uses the same table.
                switch(write_6) {
                    case global::MeldaRa.JoinGameStage.Start : 
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case global::MeldaRa.JoinGameStage.Accept : 
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::MeldaRa.JoinGameStage.Queue: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                    case global::MeldaRa.JoinGameStage.Join: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
                    // Create writes 0x10 0x06, where 0x10 is the header (2 << 3) | 0 and 6 is the
                    // value.
                    case global::MeldaRa.JoinGameStage.Create: global::ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
                    case global::MeldaRa.JoinGameStage.Response: global::ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, write_6);
                        break;
                }
                };
            }
        }
    }
    /// <summary>
    /// Follows the PlayerItem pattern. Fields may come in any order, GameMeta merges across
    /// repeats, JoinGameStage keeps the last value, unknown fields are skipped, and a null obj
    /// always yields a new registered object.
    /// </summary>
    private static global::MeldaRa.GameInvite Read(global::MeldaRa.GameInvite obj, global::ProtoBuf.ProtoReader reader) {
        int tag;
        int tag_match;
        while((tag = reader.ReadFieldHeader()) > 0) {
            tag_match = 1;
            if(tag == tag_match) {
                if(object.ReferenceEquals(obj, null)) {
                    var newobj = new global::MeldaRa.GameInvite();
                    global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                    obj = newobj;
                }
                // Passing the current GameMeta makes repeated field 1 entries merge into one
                // object. A null result leaves the member unchanged.
                var tmp_1 = obj.GameMeta;
                var stated_token_1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                // On the first field 1 entry tmp_1 is null, so the nested Read creates a new
                // GameMeta. On later entries it fills the existing one.
                var stated_value_1 = GameDataSerializer.Read(tmp_1, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(stated_token_1, reader);
                var tmp_1_2 = stated_value_1;
                {
                    var pos_0 = tmp_1_2;
                    var memberSet_1 = pos_0;
                    if(memberSet_1 != null) {
                        obj.GameMeta = memberSet_1;
                    }
                }
            }
            else {
                tag_match = 2;
                if(tag == tag_match) {
                    if(object.ReferenceEquals(obj, null)) {
                        var newobj = new global::MeldaRa.GameInvite();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    // Only the listed stage numbers are valid; any other value
                    // throws.
                    var tmp_3 = reader.ReadInt32();
                    global::MeldaRa.JoinGameStage pos_3 = default(global::MeldaRa.JoinGameStage);
                    // For example, a 6 becomes Create and a 7 becomes Response, while 4 and 5
                    // reach the default branch like any other unlisted number.
                    switch(tmp_3) {
                        case 0 : 
                            pos_3 = global::MeldaRa.JoinGameStage.Start;
                            break;
                        case 1 : 
                            pos_3 = global::MeldaRa.JoinGameStage.Accept;
                            break;
                        case 2: pos_3 = global::MeldaRa.JoinGameStage.Queue; break;
                        case 3: pos_3 = global::MeldaRa.JoinGameStage.Join; break;
                        case 6: pos_3 = global::MeldaRa.JoinGameStage.Create; break;
                        case 7: pos_3 = global::MeldaRa.JoinGameStage.Response; break;
                        default:
                            reader.ThrowEnumException(typeof(global::MeldaRa.JoinGameStage), tmp_3);
                            break;
                    }
                    {
                        var memberSet_3 = pos_3;
                        // Assigned on every field 2 entry, including a value that the writer would
                        // have skipped as the default.
                        obj.JoinGameStage = memberSet_3;
                    }
                }
                else {
                    if(object.ReferenceEquals(obj, null)) {
                        var newobj = new global::MeldaRa.GameInvite();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    // Every field number other than 1 and 2 is skipped here, after the object has
                    // been created.
                    reader.SkipField();
                }
            }
        }
        if(object.ReferenceEquals(obj, null)) {
            var newobj = new global::MeldaRa.GameInvite();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        // With a non-null obj the same instance is returned. Otherwise the instance created in the
        // loop or just above is returned.
        return obj;
    }
    
    /// <summary>
    /// As a bare value, None is still written, as 0 under field 1. It is not skipped the way a
    /// default member is.
    /// </summary>
    private static void Write(global::MeldaRa.PlayerMessageResult obj, global::ProtoBuf.ProtoWriter writer) {
        // Error writes 0x08 0x03, and None writes 0x08 0x00.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        {global::MeldaRa.PlayerMessageResult write_1 = obj;
        switch(write_1) {
            case global::MeldaRa.PlayerMessageResult.None : 
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.PlayerMessageResult.Accept : 
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::MeldaRa.PlayerMessageResult.Success: global::ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
            case global::MeldaRa.PlayerMessageResult.Error: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, write_1);
                break;
        }
        };
    }
    /// <summary>
    /// Maps 0 to 3 back to None, Accept, Success and Error. The obj argument is not used.
    /// </summary>
    private static global::MeldaRa.PlayerMessageResult Read(global::MeldaRa.PlayerMessageResult obj, global::ProtoBuf.ProtoReader reader) {
        var tmp_1 = reader.ReadInt32();
        global::MeldaRa.PlayerMessageResult pos_1 = default(global::MeldaRa.PlayerMessageResult);
        switch(tmp_1) {
            case 0 : 
                pos_1 = global::MeldaRa.PlayerMessageResult.None;
                break;
            case 1 : 
                pos_1 = global::MeldaRa.PlayerMessageResult.Accept;
                break;
            case 2: pos_1 = global::MeldaRa.PlayerMessageResult.Success; break;
            case 3: pos_1 = global::MeldaRa.PlayerMessageResult.Error; break;
            default:
                // Any number other than 0 to 3 throws here, including a negative value.
                reader.ThrowEnumException(typeof(global::MeldaRa.PlayerMessageResult), tmp_1);
                break;
        }
        return pos_1;
    }
    
    /// <summary>
    /// Wire numbers are fixed per member and must match the Read below case for case. A gap
    /// or reuse would decode as a different request.
    /// </summary>
    private static void Write(global::MeldaRa.GuildRequestType obj, global::ProtoBuf.ProtoWriter writer) {
        // The numbers run 0 to 33 in order, then FindByName jumps to 51. No member is written as
        // 34 to 50.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        {global::MeldaRa.GuildRequestType write_1 = obj;
        switch(write_1) {
            case global::MeldaRa.GuildRequestType.RequestJoin : 
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.GuildRequestType.RequestAccept : 
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::MeldaRa.GuildRequestType.RequestDecline : 
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::MeldaRa.GuildRequestType.RequestDemote : 
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case global::MeldaRa.GuildRequestType.RequestPromote : 
                global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case global::MeldaRa.GuildRequestType.RequestKickoff : 
                global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case global::MeldaRa.GuildRequestType.AllianceRequest : 
                global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            case global::MeldaRa.GuildRequestType.AllianceAccept : 
                global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                break;
            case global::MeldaRa.GuildRequestType.AllianceDecline : 
                global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                break;
            case global::MeldaRa.GuildRequestType.AllianceKickOff : 
                global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                break;
            case global::MeldaRa.GuildRequestType.AllianceLeave : 
                global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                break;
            case global::MeldaRa.GuildRequestType.AllianceConfirmClash : 
                global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                break;
            case global::MeldaRa.GuildRequestType.AllianceChampionChosen : 
                global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                break;
            case global::MeldaRa.GuildRequestType.RequestTransferLeadership : 
                global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                break;
            case global::MeldaRa.GuildRequestType.RequestClaimSeasonReward : 
                global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                break;
            case global::MeldaRa.GuildRequestType.RequestAssignAllianceChampion : 
                global::ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                break;
            case global::MeldaRa.GuildRequestType.AllianceConfirmClashProposal : 
                global::ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                break;
            case global::MeldaRa.GuildRequestType.SetGuildInfo: global::ProtoBuf.ProtoWriter.WriteInt32(17, writer); break;
            case global::MeldaRa.GuildRequestType.GetActiveGuilds: global::ProtoBuf.ProtoWriter.WriteInt32(18, writer); break;
            case global::MeldaRa.GuildRequestType.GuildInfo: global::ProtoBuf.ProtoWriter.WriteInt32(19, writer); break;
            case global::MeldaRa.GuildRequestType.JoinRequest: global::ProtoBuf.ProtoWriter.WriteInt32(20, writer); break;
            case global::MeldaRa.GuildRequestType.Leave: global::ProtoBuf.ProtoWriter.WriteInt32(21, writer); break;
            case global::MeldaRa.GuildRequestType.AcceptJoinRequest: global::ProtoBuf.ProtoWriter.WriteInt32(22, writer); break;
            case global::MeldaRa.GuildRequestType.RemoveMember: global::ProtoBuf.ProtoWriter.WriteInt32(23, writer); break;
            case global::MeldaRa.GuildRequestType.SetRank: global::ProtoBuf.ProtoWriter.WriteInt32(24, writer); break;
            case global::MeldaRa.GuildRequestType.Create: global::ProtoBuf.ProtoWriter.WriteInt32(25, writer); break;
            case global::MeldaRa.GuildRequestType.Donation: global::ProtoBuf.ProtoWriter.WriteInt32(26, writer); break;
            case global::MeldaRa.GuildRequestType.GuildHq: global::ProtoBuf.ProtoWriter.WriteInt32(27, writer); break;
            case global::MeldaRa.GuildRequestType.GetRivals: global::ProtoBuf.ProtoWriter.WriteInt32(28, writer); break;
            case global::MeldaRa.GuildRequestType.GetHelpers: global::ProtoBuf.ProtoWriter.WriteInt32(29, writer); break;
            case global::MeldaRa.GuildRequestType.GetMembers: global::ProtoBuf.ProtoWriter.WriteInt32(30, writer); break;
            case global::MeldaRa.GuildRequestType.GetGuildHqData: global::ProtoBuf.ProtoWriter.WriteInt32(31, writer); break;
            case global::MeldaRa.GuildRequestType.FindGuild: global::ProtoBuf.ProtoWriter.WriteInt32(32, writer); break;
            case global::MeldaRa.GuildRequestType.GetTopRankedGuilds: global::ProtoBuf.ProtoWriter.WriteInt32(33, writer); break;
            // 51 still fits in one varint byte, so FindByName writes 0x08 0x33.
            case global::MeldaRa.GuildRequestType.FindByName: global::ProtoBuf.ProtoWriter.WriteInt32(51, writer); break;
            default:
                // Any GuildRequestType value without a case above throws here.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, write_1);
                break;
        }
        };
    }
    /// <summary>
    /// Accepts the listed numbers only and throws on any other number.
    /// </summary>
    private static global::MeldaRa.GuildRequestType Read(global::MeldaRa.GuildRequestType obj, global::ProtoBuf.ProtoReader reader) {
        // The value is read as a signed 32-bit varint and then matched against the table below.
        var tmp_1 = reader.ReadInt32();
        global::MeldaRa.GuildRequestType pos_1 = default(global::MeldaRa.GuildRequestType);
        switch(tmp_1) {
            case 0 : 
                pos_1 = global::MeldaRa.GuildRequestType.RequestJoin;
                break;
            case 1 : 
                pos_1 = global::MeldaRa.GuildRequestType.RequestAccept;
                break;
            case 2 : 
                pos_1 = global::MeldaRa.GuildRequestType.RequestDecline;
                break;
            case 3 : 
                pos_1 = global::MeldaRa.GuildRequestType.RequestDemote;
                break;
            case 4 : 
                pos_1 = global::MeldaRa.GuildRequestType.RequestPromote;
                break;
            case 5 : 
                pos_1 = global::MeldaRa.GuildRequestType.RequestKickoff;
                break;
            case 6 : 
                pos_1 = global::MeldaRa.GuildRequestType.AllianceRequest;
                break;
            case 7 : 
                pos_1 = global::MeldaRa.GuildRequestType.AllianceAccept;
                break;
            case 8 : 
                pos_1 = global::MeldaRa.GuildRequestType.AllianceDecline;
                break;
            case 9 : 
                pos_1 = global::MeldaRa.GuildRequestType.AllianceKickOff;
                break;
            case 10 : 
                pos_1 = global::MeldaRa.GuildRequestType.AllianceLeave;
                break;
            case 11 : 
                pos_1 = global::MeldaRa.GuildRequestType.AllianceConfirmClash;
                break;
            case 12 : 
                pos_1 = global::MeldaRa.GuildRequestType.AllianceChampionChosen;
                break;
            case 13 : 
                pos_1 = global::MeldaRa.GuildRequestType.RequestTransferLeadership;
                break;
            case 14 : 
                pos_1 = global::MeldaRa.GuildRequestType.RequestClaimSeasonReward;
                break;
            case 15 : 
                pos_1 = global::MeldaRa.GuildRequestType.RequestAssignAllianceChampion;
                break;
            case 16 : 
                pos_1 = global::MeldaRa.GuildRequestType.AllianceConfirmClashProposal;
                break;
            case 17: pos_1 = global::MeldaRa.GuildRequestType.SetGuildInfo; break;
            case 18: pos_1 = global::MeldaRa.GuildRequestType.GetActiveGuilds; break;
            case 19: pos_1 = global::MeldaRa.GuildRequestType.GuildInfo; break;
            case 20: pos_1 = global::MeldaRa.GuildRequestType.JoinRequest; break;
            case 21: pos_1 = global::MeldaRa.GuildRequestType.Leave; break;
            case 22: pos_1 = global::MeldaRa.GuildRequestType.AcceptJoinRequest; break;
            case 23: pos_1 = global::MeldaRa.GuildRequestType.RemoveMember; break;
            case 24: pos_1 = global::MeldaRa.GuildRequestType.SetRank; break;
            case 25: pos_1 = global::MeldaRa.GuildRequestType.Create; break;
            case 26: pos_1 = global::MeldaRa.GuildRequestType.Donation; break;
            case 27: pos_1 = global::MeldaRa.GuildRequestType.GuildHq; break;
            case 28: pos_1 = global::MeldaRa.GuildRequestType.GetRivals; break;
            case 29: pos_1 = global::MeldaRa.GuildRequestType.GetHelpers; break;
            case 30: pos_1 = global::MeldaRa.GuildRequestType.GetMembers; break;
            case 31: pos_1 = global::MeldaRa.GuildRequestType.GetGuildHqData; break;
            case 32: pos_1 = global::MeldaRa.GuildRequestType.FindGuild; break;
            case 33: pos_1 = global::MeldaRa.GuildRequestType.GetTopRankedGuilds; break;
            // The jump from 33 to 51 means that 34 to 50 have no case and throw, like any other
            // unlisted number.
            case 51: pos_1 = global::MeldaRa.GuildRequestType.FindByName; break;
            default:
                reader.ThrowEnumException(typeof(global::MeldaRa.GuildRequestType), tmp_1);
                break;
        }
        return pos_1;
    }
    
    /// <summary>
    /// Rank numbers on the wire are 0 for Member, 1 for SecondInCommand, 2 for Leader and 3 for
    /// TrialMember. They do not reflect the order of authority.
    /// </summary>
    private static void Write(global::MeldaRa.GuildRank obj, global::ProtoBuf.ProtoWriter writer) {
        // The numbers 5, 8, 9 and 10 are unused. None is 4, Officer and Master are 6 and 7, and
        // the last four ranks run from 11 to 14.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        {global::MeldaRa.GuildRank write_1 = obj;
        switch(write_1) {
            case global::MeldaRa.GuildRank.Member : 
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.GuildRank.SecondInCommand : 
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::MeldaRa.GuildRank.Leader : 
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::MeldaRa.GuildRank.TrialMember : 
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            // None writes 0x08 0x04, and Read maps 4 back to None.
            case global::MeldaRa.GuildRank.None: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
            case global::MeldaRa.GuildRank.Officer: global::ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
            case global::MeldaRa.GuildRank.Master: global::ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
            case global::MeldaRa.GuildRank.GuildRankUnknown: global::ProtoBuf.ProtoWriter.WriteInt32(11, writer); break;
            case global::MeldaRa.GuildRank.Reserved: global::ProtoBuf.ProtoWriter.WriteInt32(12, writer); break;
            case global::MeldaRa.GuildRank.Veteran: global::ProtoBuf.ProtoWriter.WriteInt32(13, writer); break;
            case global::MeldaRa.GuildRank.ViceCommander: global::ProtoBuf.ProtoWriter.WriteInt32(14, writer); break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, write_1);
                break;
        }
        };
    }
    /// <summary>
    /// Accepts the listed numbers only and throws on any other number.
    /// </summary>
    private static global::MeldaRa.GuildRank Read(global::MeldaRa.GuildRank obj, global::ProtoBuf.ProtoReader reader) {
        // The value is read as a signed varint. For example, 14 (0x0E) returns ViceCommander.
        var tmp_1 = reader.ReadInt32();
        global::MeldaRa.GuildRank pos_1 = default(global::MeldaRa.GuildRank);
        switch(tmp_1) {
            case 0 : 
                pos_1 = global::MeldaRa.GuildRank.Member;
                break;
            case 1 : 
                pos_1 = global::MeldaRa.GuildRank.SecondInCommand;
                break;
            case 2 : 
                pos_1 = global::MeldaRa.GuildRank.Leader;
                break;
            case 3 : 
                pos_1 = global::MeldaRa.GuildRank.TrialMember;
                break;
            case 4: pos_1 = global::MeldaRa.GuildRank.None; break;
            case 6: pos_1 = global::MeldaRa.GuildRank.Officer; break;
            case 7: pos_1 = global::MeldaRa.GuildRank.Master; break;
            case 11: pos_1 = global::MeldaRa.GuildRank.GuildRankUnknown; break;
            case 12: pos_1 = global::MeldaRa.GuildRank.Reserved; break;
            case 13: pos_1 = global::MeldaRa.GuildRank.Veteran; break;
            case 14: pos_1 = global::MeldaRa.GuildRank.ViceCommander; break;
            default:
                // Gap numbers such as 5 or 10, and any number above 14, throw here.
                reader.ThrowEnumException(typeof(global::MeldaRa.GuildRank), tmp_1);
                break;
        }
        return pos_1;
    }
    
    /// <summary>
    /// Wire numbers are 0 for Currency, 1 for WOD and 2 for Item. Anything else throws when
    /// written.
    /// </summary>
    private static void Write(global::MeldaRa.DonationType obj, global::ProtoBuf.ProtoWriter writer) {
        // The whole output is two bytes, for example Gem100 as 0x08 0x05.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        {global::MeldaRa.DonationType write_1 = obj;
        switch(write_1) {
            case global::MeldaRa.DonationType.Currency : 
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::MeldaRa.DonationType.WOD : 
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::MeldaRa.DonationType.Item : 
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            // Free, Gold100000 and Gem100 are written too, as 3, 4 and 5. Only a value without a
            // case reaches the throw below.
            case global::MeldaRa.DonationType.Free: global::ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
            case global::MeldaRa.DonationType.Gold100000: global::ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
            case global::MeldaRa.DonationType.Gem100: global::ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, write_1);
                break;
        }
        };
    }
    /// <summary>
    /// Accepts the listed numbers only. The obj argument is ignored, and the value read is returned.
    /// </summary>
    private static global::MeldaRa.DonationType Read(global::MeldaRa.DonationType obj, global::ProtoBuf.ProtoReader reader) {
        // The value is read as a signed varint and mapped by the table below. For example, 4
        // returns Gold100000.
        var tmp_1 = reader.ReadInt32();
        global::MeldaRa.DonationType pos_1 = default(global::MeldaRa.DonationType);
        switch(tmp_1) {
            case 0 : 
                pos_1 = global::MeldaRa.DonationType.Currency;
                break;
            case 1 : 
                pos_1 = global::MeldaRa.DonationType.WOD;
                break;
            case 2 : 
                pos_1 = global::MeldaRa.DonationType.Item;
                break;
            case 3: pos_1 = global::MeldaRa.DonationType.Free; break;
            case 4: pos_1 = global::MeldaRa.DonationType.Gold100000; break;
            case 5: pos_1 = global::MeldaRa.DonationType.Gem100; break;
            default:
                // Any number other than 0 to 5 throws here.
                reader.ThrowEnumException(typeof(global::MeldaRa.DonationType), tmp_1);
                break;
        }
        return pos_1;
    }
}
