/*
 * Converts player, player-search and game-metadata objects to and from the protobuf wire format by
 * hand, as part of a TypeModel. Each Write emits a fixed set of field numbers in ascending order,
 * skipping null references and zero numbers. Nested objects are handed to the matching Write
 * overload between a StartSubItem/EndSubItem pair. Each Read loops over field headers until the
 * reader reports none left and dispatches on the field number, so fields may arrive in any order
 * and unknown ones are skipped. Reads create their target lazily and register it with NoteObject.
 * When an object is passed in, Read merges into it rather than replacing it: lists are appended
 * to, and existing nested instances are handed to the nested Read.
 */
using System.Collections.Generic;
using ProtoBuf;
using MeldaRa;
using MeldaRa.ClientModels;
using MeldaRa.Ecs;
using MeldaRa.Quests;
using ProtoBuf.Meta;

public sealed partial class GameDataSerializer : TypeModel {
    /// <summary>
    /// Writes a PlayerData as a sequence of tagged fields. Any runtime type other than PlayerData
    /// itself goes to ThrowUnexpectedSubtype before any field is written.
    /// </summary>
    private static void Write(MeldaRa.PlayerData obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(PlayerData)) {
            ThrowUnexpectedSubtype(typeof (PlayerData), obj.GetType());
        }
        // Items is a repeated field, so each item gets its own field-1 header and length-delimited
        // body; three items produce three consecutive field-1 records. A null list and an empty
        // list both write nothing, so the reader cannot tell them apart.
        if(obj.Items != null) {
            foreach(var child0 in obj.Items) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // StartSubItem opens a length-delimited body and returns a token. EndSubItem with
                // that same token closes it, so the nested Write must run between them and the two
                // calls must stay paired one to one.
                var tok_17 = ProtoWriter.StartSubItem(child0, dest);
                Write(child0, dest);
                ProtoWriter.EndSubItem(tok_17, dest);
            }
        }
        // PlayerQuests is a single nested message rather than a list, so it is written once under
        // field 4 when present.
        if(obj.PlayerQuests != null) {
            var child1 = obj.PlayerQuests;
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            var tok_16 = ProtoWriter.StartSubItem(child1, dest);
            Write(child1, dest);
            ProtoWriter.EndSubItem(tok_16, dest);
        }
        if(obj.PlayerMessages != null) {
            foreach(var child2 in obj.PlayerMessages) {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                var tok_15 = ProtoWriter.StartSubItem(child2, dest);
                Write(child2, dest);
                ProtoWriter.EndSubItem(tok_15, dest);
            }
        }
        if(obj.Friends != null) {
            foreach(var child3 in obj.Friends) {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                var tok_14 = ProtoWriter.StartSubItem(child3, dest);
                Write(child3, dest);
                ProtoWriter.EndSubItem(tok_14, dest);
            }
        }
        if(obj.Strangers != null) {
            foreach(var child4 in obj.Strangers) {
                ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                var tok_13 = ProtoWriter.StartSubItem(child4, dest);
                Write(child4, dest);
                ProtoWriter.EndSubItem(tok_13, dest);
            }
        }
        if(obj.GameInstalls != null) {
            foreach(var child5 in obj.GameInstalls) {
                ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                var tok_12 = ProtoWriter.StartSubItem(child5, dest);
                Write(child5, dest);
                ProtoWriter.EndSubItem(tok_12, dest);
            }
        }
        // Only null is skipped here; an empty string is still written as field 11 with a length of
        // zero.
        var val0 = obj.PortraitId;
        if(val0 != null) {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoWriter.WriteString(val0,dest);
        }
        if(obj.PersistentBuffs != null) {
            foreach(var child6 in obj.PersistentBuffs) {
                ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
                var tok_11 = ProtoWriter.StartSubItem(child6, dest);
                Write(child6, dest);
                ProtoWriter.EndSubItem(tok_11, dest);
            }
        }
        // SharedEntityPool is written last. Fields go out in the order 1, 4, 6, 8, 9, 10, 11, 12,
        // 13, although the reader's switch does not depend on that order.
        if(obj.SharedEntityPool != null) {
            var child7 = obj.SharedEntityPool;
            ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
            var tok_10 = ProtoWriter.StartSubItem(child7, dest);
            Write(child7, dest);
            ProtoWriter.EndSubItem(tok_10, dest);
        }
    }
    /// <summary>
    /// Reads PlayerData fields until ReadFieldHeader returns 0 at the end of the current message or
    /// sub-item. A non-null obj is filled in place. When obj is null, the instance is created on
    /// the first field of any kind, or after the loop if no field arrived, and then returned.
    /// </summary>
    private static MeldaRa.PlayerData Read(MeldaRa.PlayerData obj, ProtoReader source) {
        int num;
        int num2;
        while ((num = source.ReadFieldHeader()) > 0)
        switch (num)
        {
            // Unrecognised field numbers, including 2, 3, 5 and 7 which Write never emits, still
            // create the object. They are then skipped with SkipField so the reader stays aligned
            // on the next header.
            default:
                if(obj == null) {
                    obj = new MeldaRa.PlayerData();
                    // NoteObject registers the fresh instance with the reader right after
                    // construction, before any nested sub-item belonging to it is read.
                    ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            case 1:
                if(obj == null) {
                    obj = new MeldaRa.PlayerData();
                    ProtoReader.NoteObject(obj, source);
                }
                // val_20 keeps the original reference so the code can later tell whether the list
                // was created here or already existed.
                var val_19 = obj.Items;
                var val_20 = val_19;
                if(val_19 == null) {
                    val_19 = new List<MeldaRa.Item>();
                }
                // The field number is remembered so TryReadFieldHeader only consumes the next
                // header when it repeats field 1. Consecutive items are read in one pass, and a
                // header for any other field is left for the outer loop.
                num2 = source.FieldNumber;
                do
                {
                    var tok_5 = ProtoReader.StartSubItem(source);
                    // Each element is read with a null target, so a new Item is built for every
                    // entry.
                    var val_23 = Read((MeldaRa.Item)null, source);
                    ProtoReader.EndSubItem(tok_5, source);
                    val_19.Add(val_23);
                }
                while(source.TryReadFieldHeader(num2));
                // If an existing list was reused, items were appended in place and no assignment
                // is needed, so val_20 becomes null and the break is taken. Only a newly created
                // list is stored back on obj. For example, obj.Items already holding 2 items plus
                // 3 arriving on the wire ends with 5 items, not 3.
                val_20 = val_19 == val_20 ? null : val_19;
                if(val_20 == null) {
                        break;
                }
                obj.Items = val_20;
                break;
            case 4:
                if(obj == null) {
                    obj = new MeldaRa.PlayerData();
                    ProtoReader.NoteObject(obj, source);
                }
                var val_24 = obj.PlayerQuests;
                var tok_6 = ProtoReader.StartSubItem(source);
                // The current PlayerQuests, possibly null, is passed to the nested Read so
                // incoming data merges into it. The result is stored only if it is non-null.
                var val_25 = Read(val_24, source);
                ProtoReader.EndSubItem(tok_6, source);
                var val_26 = val_25;
                if(val_26 == null) {
                        break;
                }
                obj.PlayerQuests = val_26;
                break;
            case 6:
                if(obj == null) {
                    obj = new MeldaRa.PlayerData();
                    ProtoReader.NoteObject(obj, source);
                }
                // PlayerMessages uses the same append-or-create pattern as Items under field 6,
                // building a new PlayerMessage for every entry.
                var val_28 = obj.PlayerMessages;
                var val_29 = val_28;
                if(val_28 == null) {
                    val_28 = new List<MeldaRa.PlayerMessage>();
                }
                num2 = source.FieldNumber;
                do
                {
                    var tok_7 = ProtoReader.StartSubItem(source);
                    var val_32 = Read((MeldaRa.PlayerMessage)null, source);
                    ProtoReader.EndSubItem(tok_7, source);
                    val_28.Add(val_32);
                }
                while(source.TryReadFieldHeader(num2));
                val_29 = val_28 == val_29 ? null : val_28;
                if(val_29 == null) {
                        break;
                }
                obj.PlayerMessages = val_29;
                break;
            case 8:
                if(obj == null) {
                    obj = new MeldaRa.PlayerData();
                    ProtoReader.NoteObject(obj, source);
                }
                // Friends, Strangers (field 9) and GameInstalls (field 10) are all read as
                // GameInstall elements with the same append-or-create pattern.
                var val_33 = obj.Friends;
                var val_34 = val_33;
                if(val_33 == null) {
                    val_33 = new List<MeldaRa.GameInstall>();
                }
                num2 = source.FieldNumber;
                do
                {
                    var tok_8 = ProtoReader.StartSubItem(source);
                    var val_37 = Read((MeldaRa.GameInstall)null, source);
                    ProtoReader.EndSubItem(tok_8, source);
                    val_33.Add(val_37);
                }
                while(source.TryReadFieldHeader(num2));
                val_34 = val_33 == val_34 ? null : val_33;
                if(val_34 == null) {
                        break;
                }
                obj.Friends = val_34;
                break;
            case 9:
                if(obj == null) {
                    obj = new MeldaRa.PlayerData();
                    ProtoReader.NoteObject(obj, source);
                }
                var val_38 = obj.Strangers;
                var val_39 = val_38;
                if(val_38 == null) {
                    val_38 = new List<MeldaRa.GameInstall>();
                }
                num2 = source.FieldNumber;
                do
                {
                    var tok_9 = ProtoReader.StartSubItem(source);
                    var val_42 = Read((MeldaRa.GameInstall)null, source);
                    ProtoReader.EndSubItem(tok_9, source);
                    val_38.Add(val_42);
                }
                while(source.TryReadFieldHeader(num2));
                val_39 = val_38 == val_39 ? null : val_38;
                if(val_39 == null) {
                        break;
                }
                obj.Strangers = val_39;
                break;
            case 10:
                if(obj == null) {
                    obj = new MeldaRa.PlayerData();
                    ProtoReader.NoteObject(obj, source);
                }
                var val_43 = obj.GameInstalls;
                var val_44 = val_43;
                if(val_43 == null) {
                    val_43 = new List<MeldaRa.GameInstall>();
                }
                num2 = source.FieldNumber;
                do
                {
                    var tok_10 = ProtoReader.StartSubItem(source);
                    var val_47 = Read((MeldaRa.GameInstall)null, source);
                    ProtoReader.EndSubItem(tok_10, source);
                    val_43.Add(val_47);
                }
                while(source.TryReadFieldHeader(num2));
                val_44 = val_43 == val_44 ? null : val_43;
                if(val_44 == null) {
                        break;
                }
                obj.GameInstalls = val_44;
                break;
            case 11:
                if(obj == null) {
                    obj = new MeldaRa.PlayerData();
                    ProtoReader.NoteObject(obj, source);
                }
                // A null result leaves PortraitId unchanged. If field 11 occurs more than once,
                // the last value read wins.
                var val_48 = source.ReadString();
                if(val_48 == null) {
                        break;
                }
                obj.PortraitId = val_48;
                break;
            case 12:
                if(obj == null) {
                    obj = new MeldaRa.PlayerData();
                    ProtoReader.NoteObject(obj, source);
                }
                // Persistent buffs are read as ClientBuff elements with the same append-or-create
                // pattern.
                var val_49 = obj.PersistentBuffs;
                var val_50 = val_49;
                if(val_49 == null) {
                    val_49 = new List<ClientBuff>();
                }
                num2 = source.FieldNumber;
                do
                {
                    var tok_11 = ProtoReader.StartSubItem(source);
                    var val_53 = Read((ClientBuff)null, source);
                    ProtoReader.EndSubItem(tok_11, source);
                    val_49.Add(val_53);
                }
                while(source.TryReadFieldHeader(num2));
                val_50 = val_49 == val_50 ? null : val_49;
                if(val_50 == null) {
                        break;
                }
                obj.PersistentBuffs = val_50;
                break;
            case 13:
                if(obj == null) {
                    obj = new MeldaRa.PlayerData();
                    ProtoReader.NoteObject(obj, source);
                }
                // As with field 4, the existing pool is handed to the nested Read so it is merged
                // rather than replaced. A null result keeps the current value.
                var val_54 = obj.SharedEntityPool;
                var tok_12 = ProtoReader.StartSubItem(source);
                var val_55 = Read(val_54, source);
                ProtoReader.EndSubItem(tok_12, source);
                var val_56 = val_55;
                if(val_56 == null) {
                        break;
                }
                obj.SharedEntityPool = val_56;
                break;
        }
        
        // An empty message with no fields at all still yields a new, registered PlayerData instead
        // of null.
        if(obj == null) {
            obj = new MeldaRa.PlayerData();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes a PlayerSearchResult, whose only serialized member is the GameInstalls list under
    /// field 1. A null list returns early, leaving an empty message.
    /// </summary>
    private static void Write(MeldaRa.PlayerSearchResult obj, ProtoWriter dest) {
        if(obj.GetType() != typeof(PlayerSearchResult)) {
            ThrowUnexpectedSubtype(typeof (PlayerSearchResult), obj.GetType());
        }
        if(obj.GameInstalls == null) {
            return;
        }
        foreach(var child0 in obj.GameInstalls) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            var tok_18 = ProtoWriter.StartSubItem(child0, dest);
            Write(child0, dest);
            ProtoWriter.EndSubItem(tok_18, dest);
        }
    }
    /// <summary>
    /// Reads a PlayerSearchResult with the same lazy creation and append-or-create list handling as
    /// PlayerData. It uses if/continue instead of a switch because field 1 is the only number
    /// recognised.
    /// </summary>
    private static MeldaRa.PlayerSearchResult Read(MeldaRa.PlayerSearchResult obj, ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if(num != 1) {
                if(obj == null) {
                    obj = new MeldaRa.PlayerSearchResult();
                    ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                continue;
            }
            
            if(obj == null) {
                obj = new MeldaRa.PlayerSearchResult();
                ProtoReader.NoteObject(obj, source);
            }
            var val_7 = obj.GameInstalls;
            var val_8 = val_7;
            if(val_7 == null) {
                val_7 = new List<MeldaRa.GameInstall>();
            }
            // A run of consecutive field-1 headers is consumed here. If field-1 records are
            // interleaved with other fields, the outer loop comes back to this code and val_7 is
            // then the list already set on obj.GameInstalls, so later items append to the same
            // list.
            int num2 = source.FieldNumber;
            do
            {
                var tok_15 = ProtoReader.StartSubItem(source);
                var val_11 = Read((MeldaRa.GameInstall)null, source);
                ProtoReader.EndSubItem(tok_15, source);
                val_7.Add(val_11);
            }
            while(source.TryReadFieldHeader(num2));
            
            val_8 = val_7 == val_8 ? null : val_7;
            if(val_8 != null) {
                    obj.GameInstalls = val_8;
            }
            
        }
        
        if(obj == null) {
            obj = new MeldaRa.PlayerSearchResult();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes GameMeta, omitting null strings and zero numbers. A GameId, CreatedAt, StartedAt or
    /// EndedAt of 0 is never put on the wire, so on read that property keeps whatever the target
    /// object already holds.
    /// </summary>
    private static void Write(MeldaRa.GameMeta obj, ProtoWriter dest) {
        if(obj.GetType() != typeof(GameMeta)) {
            ThrowUnexpectedSubtype(typeof (GameMeta), obj.GetType());
        }
        var val_0 = obj.Host;
        if(val_0 != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(val_0,dest);
        }
        // Numeric fields use WireType.Variant. Only zero is skipped, so a negative long is still
        // written, as a ten-byte varint.
        long val_59 = obj.GameId;
        if(val_59 != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val_59,dest);
        }
        // The value 0 is omitted like the other defaults. Only the enum's values are written; any
        // other value throws instead of being sent.
        GameType val_4 = obj.GameType;
        int val_2 = (int)val_4;
        if(val_2 != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            // For example, (GameType)(-1) is non-zero, fails both range tests and reaches
            // ThrowEnumException.
            if(val_2 == 1 || val_2 == 2) {
                ProtoWriter.WriteInt32(val_2, dest);
            }
            else if(val_2 >= 3 && val_2 <= (int)GameType.Unreal) { ProtoWriter.WriteInt32(val_2, dest); }
            else {
                ProtoWriter.ThrowEnumException(dest, val_4);
            }
        }
        
        // CreatedAt goes to field 6 under the same zero-skip rule as GameId.
        long val_60 = obj.CreatedAt;
        if(val_60 != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val_60,dest);
        }
        
        // val_59 is reused for StartedAt after GameId has already been written; the two fields
        // share only the local variable.
        val_59 = obj.StartedAt;
        if(val_59 != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt64(val_59,dest);
        }
        
        var val_33 = obj.CreatorId;
        if(val_33 != null) {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(val_33,dest);
        }
        var val_34 = obj.GameName;
        if(val_34 != null) {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(val_34,dest);
        }
        
        // val_2 is reused to hold the subtype's numeric value for the same zero test and range
        // checks as GameType.
        GameSubType val_6 = obj.GameSubType;
        val_2 = (int)val_6;
        if(val_2 != 0) {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            // GameSubType allows its values from 1 on the wire; 0 is omitted and anything else throws.
            if(val_2 == 1 || val_2 == 2 || val_2 == 3) {
                ProtoWriter.WriteInt32(val_2, dest);
            }
            else if(val_2 >= 4 && val_2 <= (int)GameSubType.PVP_STREET_FIGHT) { ProtoWriter.WriteInt32(val_2, dest); }
            else {
                ProtoWriter.ThrowEnumException(dest, val_6);
            }
        }
        
        // TeamsMeta is nested as a length-delimited sub-item under field 11 and is handed to its
        // own Write overload between the paired token calls.
        var val_7 = obj.TeamsMeta;
        if(val_7 != null) {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            var tok_21 = ProtoWriter.StartSubItem(val_7, dest);
            Write(val_7, dest);
            ProtoWriter.EndSubItem(tok_21, dest);
        }
        
        var val_9 = obj.ChatChannelName;
        if(val_9 != null) {
            ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
            ProtoWriter.WriteString(val_9,dest);
        }
        
        // EndedAt is the last field, so a zero value simply returns from the method.
        long val_61 = obj.EndedAt;
        if(val_61 == 0) {
            return;
        }
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
        ProtoWriter.WriteInt64(val_61,dest);
    }
    /// <summary>
    /// Reads GameMeta fields in any order into obj, creating it lazily as the other Read methods
    /// do. A field absent from the stream leaves its property untouched, which matters when obj is
    /// passed in already populated.
    /// </summary>
    private static MeldaRa.GameMeta Read(MeldaRa.GameMeta obj, ProtoReader source) {
        // The enum locals sit outside the loop. Each one is set from the wire value before being
        // copied to obj, and a rejected value reaches ThrowEnumException before that assignment.
        MeldaRa.GameType val_4 = default(MeldaRa.GameType);
        MeldaRa.GameSubType val_8 = default(MeldaRa.GameSubType);
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    // A null string leaves Host as it was. If field 1 repeats, the later value
                    // overwrites the earlier one.
                    var val_49 = source.ReadString();
                    if(val_49 != null) {
                            obj.Host = val_49;
                    }
                    break;
                }
                case 2:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    // Numbers are assigned unconditionally, including 0 when a stream carries it
                    // explicitly. A repeated field number overwrites the earlier value.
                    long val_50 = source.ReadInt64();
                    obj.GameId = val_50;
                    break;
                }
                case 5:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    var val_51 = source.ReadInt32();
                    // Reading accepts 0 as well as the other values, although the writer never
                    // emits 0. Any other number throws.
                    if(val_51 == 0 || val_51 == 1 || val_51 == 2) {
                        val_4 = (MeldaRa.GameType)val_51;
                    }
                    else if(val_51 >= 3 && val_51 <= (int)MeldaRa.GameType.Unreal) { val_4 = (MeldaRa.GameType)val_51; }
                    else {
                        source.ThrowEnumException(typeof(GameType), val_51);
                    }
                    // Only a value that passed one of the range tests reaches this assignment.
                    obj.GameType = val_4;
                    break;
                }
                case 6:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    long val_52 = source.ReadInt64();
                    obj.CreatedAt = val_52;
                    break;
                }
                case 7:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    long val_53 = source.ReadInt64();
                    obj.StartedAt = val_53;
                    break;
                }
                case 8:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    // CreatorId, GameName (field 9) and ChatChannelName (field 12) follow the same
                    // rule as Host: null leaves the property unchanged and the last occurrence
                    // wins.
                    var val_54 = source.ReadString();
                    if(val_54 != null) {
                            obj.CreatorId = val_54;
                    }
                    break;
                }
                case 9:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    var val_55 = source.ReadString();
                    if(val_55 != null) {
                            obj.GameName = val_55;
                    }
                    break;
                }
                case 10:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    var val_56 = source.ReadInt32();
                    // Reading accepts the enum's values; any other number throws.
                    if(val_56 == 0 || val_56 == 1 || val_56 == 2 || val_56 == 3) {
                        val_8 = (MeldaRa.GameSubType)val_56;
                    }
                    else if(val_56 >= 4 && val_56 <= (int)MeldaRa.GameSubType.PVP_STREET_FIGHT) { val_8 = (MeldaRa.GameSubType)val_56; }
                    else {
                        source.ThrowEnumException(typeof(GameSubType), val_56);
                    }
                    // As with GameType, the assignment is reached only on an accepted value.
                    obj.GameSubType = val_8;
                    break;
                }
                case 11:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    var val_57 = obj.TeamsMeta;
                    var tok_20 = ProtoReader.StartSubItem(source);
                    // The existing TeamsMeta is passed in so the nested Read merges into it. A
                    // null result leaves the property as it was.
                    var val_58 = Read(val_57, source);
                    ProtoReader.EndSubItem(tok_20, source);
                    var val_41 = val_58;
                    if(val_41 != null) {
                            obj.TeamsMeta = val_41;
                    }
                    break;
                }
                case 12:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    var val_62 = source.ReadString();
                    if(val_62 != null) {
                            obj.ChatChannelName = val_62;
                    }
                    break;
                }
                case 13:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    long val_59 = source.ReadInt64();
                    obj.EndedAt = val_59;
                    break;
                }
                // Unknown fields, such as 3 and 4 which Write does not emit, still create the
                // object and are skipped so parsing continues at the next header.
                default:
                {
                    if(obj == null) {
                        obj = new MeldaRa.GameMeta();
                        ProtoReader.NoteObject(obj, source);
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        
        // When no field was read, a fresh GameMeta is created, registered and returned, so callers
        // never receive null.
        if(obj == null) {
            obj = new MeldaRa.GameMeta();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }

}
