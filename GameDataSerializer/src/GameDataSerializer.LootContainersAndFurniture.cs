/*
 * Reads and writes a quest objective, a loot container, a furniture entry and five enums in the
 * protocol buffers wire format, using protobuf-net's ProtoWriter and ProtoReader. Each type has a
 * Write and Read pair. Writers emit a field header and then the value for each non-empty member.
 * Readers loop over field headers until the current message ends: they create the target object
 * lazily, register it with NoteObject, append repeated fields to any list already present and skip
 * unknown field numbers. Enum values pass through explicit switches that throw on numbers with no
 * named member, in both directions. The standalone enum writers emit their own field-1 header, but
 * the enum readers take only the bare value, so the caller consumes the header between a write and
 * a read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using MeldaRa;
using MeldaRa.Quests;
public sealed partial class GameDataSerializer : TypeModel
{
    /// <summary>
    /// Writes the three fields of a CompleteQuestsObjective as raw field entries: 1 for Id, 2 for
    /// each RequiredQuests entry and 3 for each CompletedQuests entry. No length prefix or end
    /// marker is written here, so any framing around the message is the caller's job, as the
    /// container writer below does for each PlayerItem with StartSubItem and EndSubItem. A null obj
    /// fails at the GetType call with a NullReferenceException before any byte is written.
    /// </summary>
    private static void Write(MeldaRa.Quests.CompleteQuestsObjective obj, ProtoWriter writer)
    {
        // Only the exact type is accepted. A derived instance throws instead of being written with
        // its extra members silently lost.
        if (obj.GetType() != typeof(MeldaRa.Quests.CompleteQuestsObjective)) TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.Quests.CompleteQuestsObjective), obj.GetType());
        // Each property is read once into a local, and only the local is used after that, so each
        // getter runs a single time per write.
        System.String Id = obj.Id;
        // A null Id writes no field. On read the Id then keeps whatever the new object already
        // holds.
        if (Id != null)
        {
            // WireType.String marks a length-delimited field, and WriteString writes the length as
            // a varint followed by the UTF-8 bytes. For Id "q7" the output is tag 10 (1<<3 | 2),
            // length 2, then the two bytes of the text.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(Id, writer);
        }
        // Each element is written as its own field-2 entry with its own header, unpacked. For
        // example, ["a","b"] gives tag 18 (2<<3 | 2), length 1, "a", then tag 18, length 1, "b". A
        // null list and an empty list both write nothing, so a reader cannot tell them apart.
        System.Collections.Generic.List<System.String> RequiredQuests = obj.RequiredQuests;
        if (RequiredQuests != null)
        {
            // The temporary names the same list object as RequiredQuests. It is a second
            // reference, not a copy. Count is read again on every pass of the loop.
            System.Collections.Generic.List<System.String> tmp3_RequiredQuests = RequiredQuests;
            // Entries are written by index from 0 upward, and the reader appends them in the order
            // they arrive, so list order survives a round trip.
            for (int i = 0; i < tmp3_RequiredQuests.Count; i++)
            {
                System.String value = tmp3_RequiredQuests[i];
                // Because the header is repeated for each element, every entry costs one tag byte
                // on top of its length and text. Three one-letter entries therefore take 9 bytes:
                // tag, length and character for each.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(value, writer);
            }
        }
        // Same layout as RequiredQuests, under field 3 (tag 26).
        System.Collections.Generic.List<System.String> CompletedQuests = obj.CompletedQuests;
        if (CompletedQuests != null)
        {
            System.Collections.Generic.List<System.String> tmp4_CompletedQuests = CompletedQuests;
            // CompletedQuests is written after RequiredQuests, but the reader does not depend on
            // that. It handles fields 2 and 3 in whatever order they arrive.
            for (int i = 0; i < tmp4_CompletedQuests.Count; i++)
            {
                System.String value = tmp4_CompletedQuests[i];
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(value, writer);
            }
        }
    }
    
    /// <summary>
    /// Fills obj, or a new instance when obj is null, from the fields of the current message and
    /// returns it. Field 1 overwrites Id, fields 2 and 3 append to the existing lists, and any
    /// other field number is skipped. The loop stops at the end of the enclosing message or
    /// sub-item, so a caller reading this as a nested message opens the sub-item before the call
    /// and closes it after.
    /// </summary>
    private static MeldaRa.Quests.CompleteQuestsObjective Read(MeldaRa.Quests.CompleteQuestsObjective obj, ProtoReader reader)
    {
        int fieldNum;
        // Fields may arrive in any order. ReadFieldHeader returns 0 at the end of the current
        // message or sub-item, and that ends the loop.
        while ((fieldNum = reader.ReadFieldHeader()) > 0) switch(fieldNum)
        {
            // Every case first makes sure obj exists, so the property assignments that follow
            // never run against a null target, whichever field arrives first.
            case 1:
                // The object is created only when the first field arrives, whatever that field is.
                // NoteObject registers the new instance with the reader at that moment.
                if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.Quests.CompleteQuestsObjective()), reader);
                // When field 1 appears more than once, each value is read and assigned in turn, so
                // the last Id in the stream is the one kept.
                System.String Id = reader.ReadString();
                if (Id != null)
                {
                    obj.Id = Id;
                }
                continue;
            case 2:
                if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.Quests.CompleteQuestsObjective()), reader);
                // The current list is captured before a new one might be made, so that the
                // comparison after the loop can tell whether the property needs setting.
                System.Collections.Generic.List<System.String> tmp3_RequiredQuests = obj.RequiredQuests;
                // Entries are appended to any list the object already holds; it is not cleared.
                // Reading into an existing instance therefore merges the stream's entries with the
                // current ones.
                System.Collections.Generic.List<System.String> RequiredQuests = tmp3_RequiredQuests ?? new System.Collections.Generic.List<System.String>();
                // reader.FieldNumber still holds the number from the header just consumed, which
                // is 2 here. TryReadFieldHeader consumes the next header only when it carries this
                // same number. Otherwise it leaves that header in place for the outer loop's
                // ReadFieldHeader.
                int firstFieldNumber = reader.FieldNumber;
                // The do/while takes every consecutive field-2 entry in one pass. If field-2
                // entries are split by other fields, the loop ends and case 2 is reached again
                // later. The new entries are then appended to the same list, so element order
                // follows the stream.
                do RequiredQuests.Add(reader.ReadString()); while (reader.TryReadFieldHeader(firstFieldNumber));
                // The property is assigned only when a new list had to be made. An existing list
                // is filled in place and never replaced.
                if (tmp3_RequiredQuests != RequiredQuests) obj.RequiredQuests = RequiredQuests;
                // Example: fields 2 "a", 2 "b", 3 "c", 2 "d" arrive in that order. The first pass
                // of case 2 adds a and b and stops at the field-3 header. Case 3 then adds c. Case
                // 2 runs again and adds d, leaving RequiredQuests as [a, b, d] and CompletedQuests
                // as [c].
                continue;
            case 3:
                if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.Quests.CompleteQuestsObjective()), reader);
                // CompletedQuests goes through the same steps as RequiredQuests: it reuses the
                // existing list if there is one, appends every consecutive field-3 entry, and
                // assigns the property only when the list is new.
                System.Collections.Generic.List<System.String> tmp4_CompletedQuests = obj.CompletedQuests;
                System.Collections.Generic.List<System.String> CompletedQuests = tmp4_CompletedQuests ?? new System.Collections.Generic.List<System.String>();
                // This holds 3. It needs a name different from firstFieldNumber in case 2 because
                // all sections of a C# switch share one scope, and a second declaration of the
                // same name would not compile. The tmp3 and tmp4 prefixes are kept apart for the
                // same reason.
                int completedFieldNumber = reader.FieldNumber;
                do CompletedQuests.Add(reader.ReadString()); while (reader.TryReadFieldHeader(completedFieldNumber));
                if (tmp4_CompletedQuests != CompletedQuests) obj.CompletedQuests = CompletedQuests;
                continue;
            default:
                // Even an unknown field causes the object to be created, so a message made only of
                // unknown fields still returns a non-null instance.
                if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.Quests.CompleteQuestsObjective()), reader);
                // Unknown field numbers are skipped, not rejected. Data carrying extra fields
                // still loads, and the skipped values are dropped.
                reader.SkipField();
                // SkipField consumes the value of the field whose header was just read, using its
                // wire type to know how far to move. The loop then reads the next header.
                continue;
        }
        // A message with no fields still yields a new, empty instance. When called with null, this
        // method never returns null.
        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.Quests.CompleteQuestsObjective()), reader);
        // When obj was passed in non-null, this is the same reference, so a caller can read into
        // an object it already holds and ignore the return value.
        return obj;
    }
    
    /// <summary>
    /// Writes a PlayerItemType as a complete field: header 1 with varint wire type, then the
    /// member's numeric value. The header is written even for the enum's zero value, unlike the
    /// furniture writer below, which leaves out a zero kind.
    /// </summary>
    private static void Write(PlayerItemType obj, ProtoWriter writer)
    {
        // These enum writers emit their own field-1 header (tag 8, varint), followed by the
        // numeric value.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Each case writes the member's own declared number. The number on the wire therefore
        // follows the enum definition, and renumbering a member changes the bytes that existing
        // data expects.
        switch (obj)
        {
            case PlayerItemType.NotOwned:
                ProtoWriter.WriteInt32((int)PlayerItemType.NotOwned, writer); break;
            case PlayerItemType.Owned:
                ProtoWriter.WriteInt32((int)PlayerItemType.Owned, writer); break;
            case PlayerItemType.Currency: ProtoWriter.WriteInt32((int)PlayerItemType.Currency, writer); break;
            case PlayerItemType.Card: ProtoWriter.WriteInt32((int)PlayerItemType.Card, writer); break;
            case PlayerItemType.Item: ProtoWriter.WriteInt32((int)PlayerItemType.Item, writer); break;
            case PlayerItemType.Catalysts: ProtoWriter.WriteInt32((int)PlayerItemType.Catalysts, writer); break;
            default:
                // A value with no named member throws instead of emitting a number the matching
                // Read would reject.
                ProtoWriter.ThrowEnumException(writer, obj); break;
        }
    }
    /// <summary>
    /// Converts the next varint into a PlayerItemType. Unlike Write, which emits its own header,
    /// this reads only the bare value, so a Write followed by this Read needs the caller to take
    /// the field-1 header off in between.
    /// </summary>
    private static PlayerItemType Read(PlayerItemType obj, ProtoReader reader)
    {
        // This default only fills the variable until a case assigns it. Every path that reaches
        // the return has passed through a matching case, because the default branch throws.
        PlayerItemType result = default(PlayerItemType);
        // Only the varint value is read here, so the field header must already have been consumed.
        // Any number without a named member throws, including 0 when 0 is not named.
        int value = reader.ReadInt32();
        // Matching is exact: a number is accepted only when it equals the value of one named
        // member.
        switch (value)
        {
            case (int)PlayerItemType.NotOwned:
                result = PlayerItemType.NotOwned; break;
            case (int)PlayerItemType.Owned:
                result = PlayerItemType.Owned; break;
            case (int)PlayerItemType.Currency: result = PlayerItemType.Currency; break;
            case (int)PlayerItemType.Card: result = PlayerItemType.Card; break;
            case (int)PlayerItemType.Item: result = PlayerItemType.Item; break;
            case (int)PlayerItemType.Catalysts: result = PlayerItemType.Catalysts; break;
            default:
                // Throwing here keeps undefined numbers from reaching game logic as PlayerItemType
                // values.
                reader.ThrowEnumException(typeof(PlayerItemType), value); break;
        }
        return result;
    }
    
    /// <summary>
    /// Writes a ClientLootContainer as one field-1 entry per PlayerItem, each a nested
    /// length-prefixed message, followed by field 2 for ContainerName. A null Items list writes no
    /// field 1 at all, the same as an empty list. The item bodies come from the PlayerItem overload
    /// of Write.
    /// </summary>
    private static void Write(MeldaRa.ClientLootContainer obj, ProtoWriter writer)
    {
        // The subtype check runs before any bytes are written, so a rejected object leaves the
        // output unchanged.
        if (obj.GetType() != typeof(MeldaRa.ClientLootContainer)) TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.ClientLootContainer), obj.GetType());
        // Items are written before ContainerName. The reader does not depend on that order.
        System.Collections.Generic.List<MeldaRa.PlayerItem> Items = obj.Items;
        if (Items != null)
        {
            System.Collections.Generic.List<MeldaRa.PlayerItem> tmp2_Items = Items;
            // Items are written in list order, and the reader appends them in arrival order, so
            // their positions are kept.
            for (int i = 0; i < tmp2_Items.Count; i++)
            {
                MeldaRa.PlayerItem value = tmp2_Items[i];
                // Field 1 with String wire type is length-delimited. The item's length is known
                // only after its body is written, and the StartSubItem and EndSubItem pair around
                // the nested Write takes care of that.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // Each item is a length-prefixed sub-message under field 1. The start/end token
                // pair must enclose exactly one nested Write so the length matches the bytes
                // written.
                SubItemToken tmp3 = ProtoWriter.StartSubItem(value, writer);
                // The PlayerItem overload of Write is chosen by the static type of value and
                // writes only the item's own fields, inside the sub-item opened above.
                GameDataSerializer.Write(value, writer);
                ProtoWriter.EndSubItem(tmp3, writer);
            }
        }
        System.String ContainerName = obj.ContainerName;
        // ContainerName "Box" becomes tag 18 (2<<3 | 2), length 3 and the three bytes of the text.
        // A null name writes nothing.
        if (ContainerName != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(ContainerName, writer);
        }
    }
    
    /// <summary>
    /// Fills obj, or a new ClientLootContainer when obj is null, from the current message. Each
    /// field-1 entry is opened as a sub-item, read by the PlayerItem overload of Read, closed and
    /// appended to Items. Field 2 sets ContainerName, and other fields are skipped.
    /// </summary>
    private static MeldaRa.ClientLootContainer Read(MeldaRa.ClientLootContainer obj, ProtoReader reader)
    {
        int fieldNum;
        while ((fieldNum = reader.ReadFieldHeader()) > 0) switch(fieldNum)
        {
            case 1:
                if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientLootContainer()), reader);
                // Existing entries stay in the list, so reading into a container that already
                // holds items adds to them instead of replacing them.
                System.Collections.Generic.List<MeldaRa.PlayerItem> tmp2_Items = obj.Items;
                System.Collections.Generic.List<MeldaRa.PlayerItem> Items = tmp2_Items ?? new System.Collections.Generic.List<MeldaRa.PlayerItem>();
                // Same run-of-entries rule as the quest lists. Items split by a ContainerName
                // field are appended in stream order.
                int firstFieldNumber = reader.FieldNumber;
                do {
                    // tmp3_value is another reference to the same Items list, so adding to it
                    // grows Items.
                    System.Collections.Generic.List<MeldaRa.PlayerItem> tmp3_value = Items;
                    // StartSubItem reads the item's length prefix and bounds the reader to those
                    // bytes. The nested Read's header loop therefore ends at the end of the item
                    // instead of running on into the container's next field.
                    SubItemToken tmp4 = ProtoReader.StartSubItem(reader);
                    // Null is passed so every element is read into a fresh PlayerItem. The list
                    // element is never reused.
                    MeldaRa.PlayerItem value = GameDataSerializer.Read((MeldaRa.PlayerItem)null, reader);
                    // EndSubItem closes the bound opened above and returns reading to the
                    // container's level. Each StartSubItem in this loop must be matched by exactly
                    // one EndSubItem.
                    ProtoReader.EndSubItem(tmp4, reader);
                    // The item is appended only after EndSubItem returns. If EndSubItem throws,
                    // the item is never added.
                    tmp3_value.Add(value);
                } while (reader.TryReadFieldHeader(firstFieldNumber));
                // Example: two field-1 items followed by field 2 "Box" give Items with both items
                // in order and ContainerName "Box". A further item arriving after the name starts
                // a new pass of case 1 and is appended as the third entry.
                if (tmp2_Items != Items) obj.Items = Items;
                continue;
            case 2:
                if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientLootContainer()), reader);
                // A null string is not assigned, so ContainerName keeps whatever the object
                // already holds.
                System.String ContainerName = reader.ReadString();
                if (ContainerName != null)
                {
                    obj.ContainerName = ContainerName;
                }
                continue;
            default:
                if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientLootContainer()), reader);
                // An unknown field that holds a nested message is passed over whole, without
                // reading its contents.
                reader.SkipField();
                continue;
        }
        // With no fields at all, the returned container keeps whatever Items and ContainerName its
        // constructor sets.
        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.ClientLootContainer()), reader);
        return obj;
    }
    
    /// <summary>
    /// Writes a GuildHqRequestType as field 1 followed by its value. The enum carries no other
    /// data.
    /// </summary>
    private static void Write(GuildHqRequestType obj, ProtoWriter writer)
    {
        // Same rule as the other enum writers: field 1 varint, and values without a case
        // throw.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Seven members are accepted, from Promote through GetAll, and each is written as its own
        // declared number.
        switch (obj)
        {
            case GuildHqRequestType.Promote:
                ProtoWriter.WriteInt32((int)GuildHqRequestType.Promote, writer); break;
            case GuildHqRequestType.Demote:
                ProtoWriter.WriteInt32((int)GuildHqRequestType.Demote, writer); break;
            case GuildHqRequestType.UpgradeFurniture: ProtoWriter.WriteInt32((int)GuildHqRequestType.UpgradeFurniture, writer); break;
            case GuildHqRequestType.QueryGuildHqData: ProtoWriter.WriteInt32((int)GuildHqRequestType.QueryGuildHqData, writer); break;
            case GuildHqRequestType.Exterior: ProtoWriter.WriteInt32((int)GuildHqRequestType.Exterior, writer); break;
            case GuildHqRequestType.Interior: ProtoWriter.WriteInt32((int)GuildHqRequestType.Interior, writer); break;
            case GuildHqRequestType.GetAll: ProtoWriter.WriteInt32((int)GuildHqRequestType.GetAll, writer); break;
            default:
                ProtoWriter.ThrowEnumException(writer, obj); break;
        }
    }
    private static GuildHqRequestType Read(GuildHqRequestType obj, ProtoReader reader)
    {
        // Reading follows the same rule: numbers other than Promote and Demote throw.
        GuildHqRequestType result = default(GuildHqRequestType);
        int value = reader.ReadInt32();
        // The seven cases are the same seven the writer accepts, so every value the writer
        // produces reads back as the same member.
        switch (value)
        {
            case (int)GuildHqRequestType.Promote:
                result = GuildHqRequestType.Promote; break;
            case (int)GuildHqRequestType.Demote:
                result = GuildHqRequestType.Demote; break;
            case (int)GuildHqRequestType.UpgradeFurniture: result = GuildHqRequestType.UpgradeFurniture; break;
            case (int)GuildHqRequestType.QueryGuildHqData: result = GuildHqRequestType.QueryGuildHqData; break;
            case (int)GuildHqRequestType.Exterior: result = GuildHqRequestType.Exterior; break;
            case (int)GuildHqRequestType.Interior: result = GuildHqRequestType.Interior; break;
            case (int)GuildHqRequestType.GetAll: result = GuildHqRequestType.GetAll; break;
            default:
                reader.ThrowEnumException(typeof(GuildHqRequestType), value); break;
        }
        return result;
    }
    
    /// <summary>
    /// Writes a standalone GuildHqFurnitureType as field 1 and its value. The same member list
    /// appears four times in this class: here, in the matching Read, and inline in the furniture
    /// Write and Read below. The furniture methods do not call these two.
    /// </summary>
    private static void Write(GuildHqFurnitureType obj, ProtoWriter writer)
    {
        // Every furniture kind has to be listed both here and in the readers. A member added to
        // the enum but not to these switches throws on write and on read.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // The order of the cases has no effect on the output. Each member maps to its own declared
        // value.
        switch (obj)
        {
            case GuildHqFurnitureType.StarterNpc:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.StarterNpc, writer); break;
            case GuildHqFurnitureType.ClassicGuildHq:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ClassicGuildHq, writer); break;
            case GuildHqFurnitureType.Chair:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Chair, writer); break;
            case GuildHqFurnitureType.Table:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Table, writer); break;
            case GuildHqFurnitureType.CrestFlag:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.CrestFlag, writer); break;
            case GuildHqFurnitureType.Chest:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Chest, writer); break;
            case GuildHqFurnitureType.GuildNpc:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GuildNpc, writer); break;
            case GuildHqFurnitureType.GuildFurnace:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GuildFurnace, writer); break;
            case GuildHqFurnitureType.WallLight:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.WallLight, writer); break;
            case GuildHqFurnitureType.ColoredFlag:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ColoredFlag, writer); break;
            case GuildHqFurnitureType.GoldenFlag:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GoldenFlag, writer); break;
            case GuildHqFurnitureType.Carpet:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Carpet, writer); break;
            case GuildHqFurnitureType.Table2:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Table2, writer); break;
            case GuildHqFurnitureType.BannerFire:
                ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BannerFire, writer); break;
            case GuildHqFurnitureType.FloorRug: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.FloorRug, writer); break;
            case GuildHqFurnitureType.ConferenceTable: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ConferenceTable, writer); break;
            case GuildHqFurnitureType.BullitenBoard: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BullitenBoard, writer); break;
            case GuildHqFurnitureType.Plant: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Plant, writer); break;
            case GuildHqFurnitureType.Cabinet: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Cabinet, writer); break;
            case GuildHqFurnitureType.Couch: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Couch, writer); break;
            case GuildHqFurnitureType.Desk: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Desk, writer); break;
            case GuildHqFurnitureType.HangingLamp: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.HangingLamp, writer); break;
            case GuildHqFurnitureType.VendingMachine: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.VendingMachine, writer); break;
            case GuildHqFurnitureType.Computer: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Computer, writer); break;
            case GuildHqFurnitureType.Kitchen: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Kitchen, writer); break;
            case GuildHqFurnitureType.TrashCans: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.TrashCans, writer); break;
            case GuildHqFurnitureType.Fountain: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Fountain, writer); break;
            case GuildHqFurnitureType.BambooGarden: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BambooGarden, writer); break;
            case GuildHqFurnitureType.AncientArray: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.AncientArray, writer); break;
            case GuildHqFurnitureType.AnnouncementBoard: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.AnnouncementBoard, writer); break;
            case GuildHqFurnitureType.BossHall: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BossHall, writer); break;
            case GuildHqFurnitureType.Castle: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Castle, writer); break;
            case GuildHqFurnitureType.ClassInstructor: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ClassInstructor, writer); break;
            case GuildHqFurnitureType.ConferenceRoom: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ConferenceRoom, writer); break;
            case GuildHqFurnitureType.InteriorEnvironment: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.InteriorEnvironment, writer); break;
            case GuildHqFurnitureType.MapBoard: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.MapBoard, writer); break;
            case GuildHqFurnitureType.MasterMarkerStone: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.MasterMarkerStone, writer); break;
            case GuildHqFurnitureType.MeetingTable: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.MeetingTable, writer); break;
            case GuildHqFurnitureType.Trophy: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Trophy, writer); break;
            case GuildHqFurnitureType.WeaponSibyl: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.WeaponSibyl, writer); break;
            case GuildHqFurnitureType.WoughfLumber: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.WoughfLumber, writer); break;
            case GuildHqFurnitureType.GameCampus: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GameCampus, writer); break;
            case GuildHqFurnitureType.Raid: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Raid, writer); break;
            default:
                ProtoWriter.ThrowEnumException(writer, obj); break;
        }
    }
    private static GuildHqFurnitureType Read(GuildHqFurnitureType obj, ProtoReader reader)
    {
        // Reading accepts only the members listed here. The result starts at the enum default, but
        // every non-matching number throws, so the default is returned only when it is itself
        // listed.
        GuildHqFurnitureType result = default(GuildHqFurnitureType);
        int value = reader.ReadInt32();
        // The cases list the same members, in the same order, as the writer above, so any value it
        // writes is accepted here.
        switch (value)
        {
            case (int)GuildHqFurnitureType.StarterNpc:
                result = GuildHqFurnitureType.StarterNpc; break;
            case (int)GuildHqFurnitureType.ClassicGuildHq:
                result = GuildHqFurnitureType.ClassicGuildHq; break;
            case (int)GuildHqFurnitureType.Chair:
                result = GuildHqFurnitureType.Chair; break;
            case (int)GuildHqFurnitureType.Table:
                result = GuildHqFurnitureType.Table; break;
            case (int)GuildHqFurnitureType.CrestFlag:
                result = GuildHqFurnitureType.CrestFlag; break;
            case (int)GuildHqFurnitureType.Chest:
                result = GuildHqFurnitureType.Chest; break;
            case (int)GuildHqFurnitureType.GuildNpc:
                result = GuildHqFurnitureType.GuildNpc; break;
            case (int)GuildHqFurnitureType.GuildFurnace:
                result = GuildHqFurnitureType.GuildFurnace; break;
            case (int)GuildHqFurnitureType.WallLight:
                result = GuildHqFurnitureType.WallLight; break;
            case (int)GuildHqFurnitureType.ColoredFlag:
                result = GuildHqFurnitureType.ColoredFlag; break;
            case (int)GuildHqFurnitureType.GoldenFlag:
                result = GuildHqFurnitureType.GoldenFlag; break;
            case (int)GuildHqFurnitureType.Carpet:
                result = GuildHqFurnitureType.Carpet; break;
            case (int)GuildHqFurnitureType.Table2:
                result = GuildHqFurnitureType.Table2; break;
            case (int)GuildHqFurnitureType.BannerFire:
                result = GuildHqFurnitureType.BannerFire; break;
            case (int)GuildHqFurnitureType.FloorRug: result = GuildHqFurnitureType.FloorRug; break;
            case (int)GuildHqFurnitureType.ConferenceTable: result = GuildHqFurnitureType.ConferenceTable; break;
            case (int)GuildHqFurnitureType.BullitenBoard: result = GuildHqFurnitureType.BullitenBoard; break;
            case (int)GuildHqFurnitureType.Plant: result = GuildHqFurnitureType.Plant; break;
            case (int)GuildHqFurnitureType.Cabinet: result = GuildHqFurnitureType.Cabinet; break;
            case (int)GuildHqFurnitureType.Couch: result = GuildHqFurnitureType.Couch; break;
            case (int)GuildHqFurnitureType.Desk: result = GuildHqFurnitureType.Desk; break;
            case (int)GuildHqFurnitureType.HangingLamp: result = GuildHqFurnitureType.HangingLamp; break;
            case (int)GuildHqFurnitureType.VendingMachine: result = GuildHqFurnitureType.VendingMachine; break;
            case (int)GuildHqFurnitureType.Computer: result = GuildHqFurnitureType.Computer; break;
            case (int)GuildHqFurnitureType.Kitchen: result = GuildHqFurnitureType.Kitchen; break;
            case (int)GuildHqFurnitureType.TrashCans: result = GuildHqFurnitureType.TrashCans; break;
            case (int)GuildHqFurnitureType.Fountain: result = GuildHqFurnitureType.Fountain; break;
            case (int)GuildHqFurnitureType.BambooGarden: result = GuildHqFurnitureType.BambooGarden; break;
            case (int)GuildHqFurnitureType.AncientArray: result = GuildHqFurnitureType.AncientArray; break;
            case (int)GuildHqFurnitureType.AnnouncementBoard: result = GuildHqFurnitureType.AnnouncementBoard; break;
            case (int)GuildHqFurnitureType.BossHall: result = GuildHqFurnitureType.BossHall; break;
            case (int)GuildHqFurnitureType.Castle: result = GuildHqFurnitureType.Castle; break;
            case (int)GuildHqFurnitureType.ClassInstructor: result = GuildHqFurnitureType.ClassInstructor; break;
            case (int)GuildHqFurnitureType.ConferenceRoom: result = GuildHqFurnitureType.ConferenceRoom; break;
            case (int)GuildHqFurnitureType.InteriorEnvironment: result = GuildHqFurnitureType.InteriorEnvironment; break;
            case (int)GuildHqFurnitureType.MapBoard: result = GuildHqFurnitureType.MapBoard; break;
            case (int)GuildHqFurnitureType.MasterMarkerStone: result = GuildHqFurnitureType.MasterMarkerStone; break;
            case (int)GuildHqFurnitureType.MeetingTable: result = GuildHqFurnitureType.MeetingTable; break;
            case (int)GuildHqFurnitureType.Trophy: result = GuildHqFurnitureType.Trophy; break;
            case (int)GuildHqFurnitureType.WeaponSibyl: result = GuildHqFurnitureType.WeaponSibyl; break;
            case (int)GuildHqFurnitureType.WoughfLumber: result = GuildHqFurnitureType.WoughfLumber; break;
            case (int)GuildHqFurnitureType.GameCampus: result = GuildHqFurnitureType.GameCampus; break;
            case (int)GuildHqFurnitureType.Raid: result = GuildHqFurnitureType.Raid; break;
            default:
                reader.ThrowEnumException(typeof(GuildHqFurnitureType), value); break;
        }
        return result;
    }
    
    /// <summary>
    /// Writes a GuildHqResponseType as field 1 followed by its value.
    /// </summary>
    private static void Write(GuildHqResponseType obj, ProtoWriter writer)
    {
        // Field 1 varint, and response values without a case throw.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (obj)
        {
            case GuildHqResponseType.NotAuthorized:
                ProtoWriter.WriteInt32((int)GuildHqResponseType.NotAuthorized, writer); break;
            case GuildHqResponseType.NotAdvancedEnough:
                ProtoWriter.WriteInt32((int)GuildHqResponseType.NotAdvancedEnough, writer); break;
            case GuildHqResponseType.NotEnoughGold:
                ProtoWriter.WriteInt32((int)GuildHqResponseType.NotEnoughGold, writer); break;
            case GuildHqResponseType.NotEnoughGuildFunds:
                ProtoWriter.WriteInt32((int)GuildHqResponseType.NotEnoughGuildFunds, writer); break;
            case GuildHqResponseType.Success:
                ProtoWriter.WriteInt32((int)GuildHqResponseType.Success, writer); break;
            case GuildHqResponseType.NotCorrectRank: ProtoWriter.WriteInt32((int)GuildHqResponseType.NotCorrectRank, writer); break;
            case GuildHqResponseType.NotEnoughFunds: ProtoWriter.WriteInt32((int)GuildHqResponseType.NotEnoughFunds, writer); break;
            case GuildHqResponseType.NotHighEnoughLevel: ProtoWriter.WriteInt32((int)GuildHqResponseType.NotHighEnoughLevel, writer); break;
            case GuildHqResponseType.MaxLevel: ProtoWriter.WriteInt32((int)GuildHqResponseType.MaxLevel, writer); break;
            case GuildHqResponseType.DuplicateAction: ProtoWriter.WriteInt32((int)GuildHqResponseType.DuplicateAction, writer); break;
            case GuildHqResponseType.NonExistentAction: ProtoWriter.WriteInt32((int)GuildHqResponseType.NonExistentAction, writer); break;
            case GuildHqResponseType.InsufficientFunds: ProtoWriter.WriteInt32((int)GuildHqResponseType.InsufficientFunds, writer); break;
            case GuildHqResponseType.InsufficientLevel: ProtoWriter.WriteInt32((int)GuildHqResponseType.InsufficientLevel, writer); break;
            // The member named Default is an ordinary case here. Nothing in this code ties it to
            // default(GuildHqResponseType).
            case GuildHqResponseType.Default: ProtoWriter.WriteInt32((int)GuildHqResponseType.Default, writer); break;
            case GuildHqResponseType.SuccessGetGuildHqFurniture: ProtoWriter.WriteInt32((int)GuildHqResponseType.SuccessGetGuildHqFurniture, writer); break;
            default:
                ProtoWriter.ThrowEnumException(writer, obj); break;
        }
    }
    private static GuildHqResponseType Read(GuildHqResponseType obj, ProtoReader reader)
    {
        // Reading accepts only the five listed response numbers.
        GuildHqResponseType result = default(GuildHqResponseType);
        int value = reader.ReadInt32();
        // All fifteen members that the writer lists are matched here, so every value the writer
        // accepts reads back as the same member.
        switch (value)
        {
            case (int)GuildHqResponseType.NotAuthorized:
                result = GuildHqResponseType.NotAuthorized; break;
            case (int)GuildHqResponseType.NotAdvancedEnough:
                result = GuildHqResponseType.NotAdvancedEnough; break;
            case (int)GuildHqResponseType.NotEnoughGold:
                result = GuildHqResponseType.NotEnoughGold; break;
            case (int)GuildHqResponseType.NotEnoughGuildFunds:
                result = GuildHqResponseType.NotEnoughGuildFunds; break;
            case (int)GuildHqResponseType.Success:
                result = GuildHqResponseType.Success; break;
            case (int)GuildHqResponseType.NotCorrectRank: result = GuildHqResponseType.NotCorrectRank; break;
            case (int)GuildHqResponseType.NotEnoughFunds: result = GuildHqResponseType.NotEnoughFunds; break;
            case (int)GuildHqResponseType.NotHighEnoughLevel: result = GuildHqResponseType.NotHighEnoughLevel; break;
            case (int)GuildHqResponseType.MaxLevel: result = GuildHqResponseType.MaxLevel; break;
            case (int)GuildHqResponseType.DuplicateAction: result = GuildHqResponseType.DuplicateAction; break;
            case (int)GuildHqResponseType.NonExistentAction: result = GuildHqResponseType.NonExistentAction; break;
            case (int)GuildHqResponseType.InsufficientFunds: result = GuildHqResponseType.InsufficientFunds; break;
            case (int)GuildHqResponseType.InsufficientLevel: result = GuildHqResponseType.InsufficientLevel; break;
            case (int)GuildHqResponseType.Default: result = GuildHqResponseType.Default; break;
            case (int)GuildHqResponseType.SuccessGetGuildHqFurniture: result = GuildHqResponseType.SuccessGetGuildHqFurniture; break;
            default:
                reader.ThrowEnumException(typeof(GuildHqResponseType), value); break;
        }
        return result;
    }
    
    /// <summary>
    /// Writes a GuildHqFurniture as up to two varint fields: 1 for the furniture kind and 2 for
    /// Level. Either field is left out when it holds zero. The kind is converted through an inline
    /// copy of the furniture enum switch instead of through the standalone writer.
    /// </summary>
    private static void Write(GuildHqFurniture obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(GuildHqFurniture)) TypeModel.ThrowUnexpectedSubtype(typeof(GuildHqFurniture), obj.GetType());
        // The local shares its type's name. C# still resolves GuildHqFurnitureType.X below to the
        // enum member, so the switch reads as an enum switch.
        GuildHqFurnitureType GuildHqFurnitureType = obj.GuildHqFurnitureType;
        // The zero value of the enum is never written. A reader then leaves the property as the
        // new object sets it, so round-tripping relies on that initial value being the default.
        if (GuildHqFurnitureType != default(GuildHqFurnitureType))
        {
            // The header sits inside the non-zero branch, so field 1 appears only for a non-zero
            // kind. The switch below then writes the bare value after it.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            switch (GuildHqFurnitureType)
            {
                case GuildHqFurnitureType.StarterNpc:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.StarterNpc, writer); break;
                case GuildHqFurnitureType.ClassicGuildHq:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ClassicGuildHq, writer); break;
                case GuildHqFurnitureType.Chair:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Chair, writer); break;
                case GuildHqFurnitureType.Table:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Table, writer); break;
                case GuildHqFurnitureType.CrestFlag:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.CrestFlag, writer); break;
                case GuildHqFurnitureType.Chest:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Chest, writer); break;
                case GuildHqFurnitureType.GuildNpc:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GuildNpc, writer); break;
                case GuildHqFurnitureType.GuildFurnace:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GuildFurnace, writer); break;
                case GuildHqFurnitureType.WallLight:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.WallLight, writer); break;
                case GuildHqFurnitureType.ColoredFlag:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ColoredFlag, writer); break;
                case GuildHqFurnitureType.GoldenFlag:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GoldenFlag, writer); break;
                case GuildHqFurnitureType.Carpet:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Carpet, writer); break;
                case GuildHqFurnitureType.Table2:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Table2, writer); break;
                case GuildHqFurnitureType.BannerFire:
                    ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BannerFire, writer); break;
                case GuildHqFurnitureType.FloorRug: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.FloorRug, writer); break;
                case GuildHqFurnitureType.ConferenceTable: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ConferenceTable, writer); break;
                case GuildHqFurnitureType.BullitenBoard: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BullitenBoard, writer); break;
                case GuildHqFurnitureType.Plant: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Plant, writer); break;
                case GuildHqFurnitureType.Cabinet: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Cabinet, writer); break;
                case GuildHqFurnitureType.Couch: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Couch, writer); break;
                case GuildHqFurnitureType.Desk: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Desk, writer); break;
                case GuildHqFurnitureType.HangingLamp: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.HangingLamp, writer); break;
                case GuildHqFurnitureType.VendingMachine: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.VendingMachine, writer); break;
                case GuildHqFurnitureType.Computer: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Computer, writer); break;
                case GuildHqFurnitureType.Kitchen: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Kitchen, writer); break;
                case GuildHqFurnitureType.TrashCans: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.TrashCans, writer); break;
                case GuildHqFurnitureType.Fountain: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Fountain, writer); break;
                case GuildHqFurnitureType.BambooGarden: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BambooGarden, writer); break;
                case GuildHqFurnitureType.AncientArray: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.AncientArray, writer); break;
                case GuildHqFurnitureType.AnnouncementBoard: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.AnnouncementBoard, writer); break;
                case GuildHqFurnitureType.BossHall: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BossHall, writer); break;
                case GuildHqFurnitureType.Castle: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Castle, writer); break;
                case GuildHqFurnitureType.ClassInstructor: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ClassInstructor, writer); break;
                case GuildHqFurnitureType.ConferenceRoom: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ConferenceRoom, writer); break;
                case GuildHqFurnitureType.InteriorEnvironment: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.InteriorEnvironment, writer); break;
                case GuildHqFurnitureType.MapBoard: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.MapBoard, writer); break;
                case GuildHqFurnitureType.MasterMarkerStone: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.MasterMarkerStone, writer); break;
                case GuildHqFurnitureType.MeetingTable: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.MeetingTable, writer); break;
                case GuildHqFurnitureType.Trophy: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Trophy, writer); break;
                case GuildHqFurnitureType.WeaponSibyl: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.WeaponSibyl, writer); break;
                case GuildHqFurnitureType.WoughfLumber: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.WoughfLumber, writer); break;
                case GuildHqFurnitureType.GameCampus: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GameCampus, writer); break;
                case GuildHqFurnitureType.Raid: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Raid, writer); break;
                default:
                    ProtoWriter.ThrowEnumException(writer, GuildHqFurnitureType); break;
            }
        }
        // Level is read once and used only through this local.
        int Level = obj.Level;
        // A Level of 0 is omitted. Negative levels are written as 10-byte varints, because int32
        // values are sign-extended to 64 bits on the wire.
        if (Level != default(int))
        {
            // Level 3 becomes tag 16 (2<<3 | 0) followed by the byte 3. Level 300 needs two value
            // bytes, 0xAC 0x02, because each varint byte carries seven bits.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(Level, writer);
        }
    }
    
    /// <summary>
    /// Fills obj, or a new GuildHqFurniture when obj is null, from the current message. Field 1 is
    /// matched against the furniture members and stored in the kind property, field 2 sets Level,
    /// and anything else is skipped.
    /// </summary>
    private static MeldaRa.GuildHqFurniture Read(MeldaRa.GuildHqFurniture obj, ProtoReader reader)
    {
        // The local is reused across repeated field-1 entries. When a field repeats, the last
        // value read wins.
        GuildHqFurnitureType GuildHqFurnitureType = default(GuildHqFurnitureType);
        int fieldNum;
        // Fields 1 and 2 may come in either order and may repeat. Each occurrence is applied as
        // soon as it arrives.
        while ((fieldNum = reader.ReadFieldHeader()) > 0) switch(fieldNum)
        {
            case 1:
                if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.GuildHqFurniture()), reader);
                // The kind is read as a bare varint after the field-1 header that the loop
                // consumed. This matches what the writer emits after its own header.
                int value = reader.ReadInt32();
                // This inline switch lists the same members as the standalone furniture Read, so a
                // number is accepted here exactly when it would be accepted there.
                switch (value)
                {
                    case (int)GuildHqFurnitureType.StarterNpc:
                        GuildHqFurnitureType = GuildHqFurnitureType.StarterNpc; break;
                    case (int)GuildHqFurnitureType.ClassicGuildHq:
                        GuildHqFurnitureType = GuildHqFurnitureType.ClassicGuildHq; break;
                    case (int)GuildHqFurnitureType.Chair:
                        GuildHqFurnitureType = GuildHqFurnitureType.Chair; break;
                    case (int)GuildHqFurnitureType.Table:
                        GuildHqFurnitureType = GuildHqFurnitureType.Table; break;
                    case (int)GuildHqFurnitureType.CrestFlag:
                        GuildHqFurnitureType = GuildHqFurnitureType.CrestFlag; break;
                    case (int)GuildHqFurnitureType.Chest:
                        GuildHqFurnitureType = GuildHqFurnitureType.Chest; break;
                    case (int)GuildHqFurnitureType.GuildNpc:
                        GuildHqFurnitureType = GuildHqFurnitureType.GuildNpc; break;
                    case (int)GuildHqFurnitureType.GuildFurnace:
                        GuildHqFurnitureType = GuildHqFurnitureType.GuildFurnace; break;
                    case (int)GuildHqFurnitureType.WallLight:
                        GuildHqFurnitureType = GuildHqFurnitureType.WallLight; break;
                    case (int)GuildHqFurnitureType.ColoredFlag:
                        GuildHqFurnitureType = GuildHqFurnitureType.ColoredFlag; break;
                    case (int)GuildHqFurnitureType.GoldenFlag:
                        GuildHqFurnitureType = GuildHqFurnitureType.GoldenFlag; break;
                    case (int)GuildHqFurnitureType.Carpet:
                        GuildHqFurnitureType = GuildHqFurnitureType.Carpet; break;
                    case (int)GuildHqFurnitureType.Table2:
                        GuildHqFurnitureType = GuildHqFurnitureType.Table2; break;
                    case (int)GuildHqFurnitureType.BannerFire:
                        GuildHqFurnitureType = GuildHqFurnitureType.BannerFire; break;
                    case (int)GuildHqFurnitureType.FloorRug: GuildHqFurnitureType = GuildHqFurnitureType.FloorRug; break;
                    case (int)GuildHqFurnitureType.ConferenceTable: GuildHqFurnitureType = GuildHqFurnitureType.ConferenceTable; break;
                    case (int)GuildHqFurnitureType.BullitenBoard: GuildHqFurnitureType = GuildHqFurnitureType.BullitenBoard; break;
                    case (int)GuildHqFurnitureType.Plant: GuildHqFurnitureType = GuildHqFurnitureType.Plant; break;
                    case (int)GuildHqFurnitureType.Cabinet: GuildHqFurnitureType = GuildHqFurnitureType.Cabinet; break;
                    case (int)GuildHqFurnitureType.Couch: GuildHqFurnitureType = GuildHqFurnitureType.Couch; break;
                    case (int)GuildHqFurnitureType.Desk: GuildHqFurnitureType = GuildHqFurnitureType.Desk; break;
                    case (int)GuildHqFurnitureType.HangingLamp: GuildHqFurnitureType = GuildHqFurnitureType.HangingLamp; break;
                    case (int)GuildHqFurnitureType.VendingMachine: GuildHqFurnitureType = GuildHqFurnitureType.VendingMachine; break;
                    case (int)GuildHqFurnitureType.Computer: GuildHqFurnitureType = GuildHqFurnitureType.Computer; break;
                    case (int)GuildHqFurnitureType.Kitchen: GuildHqFurnitureType = GuildHqFurnitureType.Kitchen; break;
                    case (int)GuildHqFurnitureType.TrashCans: GuildHqFurnitureType = GuildHqFurnitureType.TrashCans; break;
                    case (int)GuildHqFurnitureType.Fountain: GuildHqFurnitureType = GuildHqFurnitureType.Fountain; break;
                    case (int)GuildHqFurnitureType.BambooGarden: GuildHqFurnitureType = GuildHqFurnitureType.BambooGarden; break;
                    case (int)GuildHqFurnitureType.AncientArray: GuildHqFurnitureType = GuildHqFurnitureType.AncientArray; break;
                    case (int)GuildHqFurnitureType.AnnouncementBoard: GuildHqFurnitureType = GuildHqFurnitureType.AnnouncementBoard; break;
                    case (int)GuildHqFurnitureType.BossHall: GuildHqFurnitureType = GuildHqFurnitureType.BossHall; break;
                    case (int)GuildHqFurnitureType.Castle: GuildHqFurnitureType = GuildHqFurnitureType.Castle; break;
                    case (int)GuildHqFurnitureType.ClassInstructor: GuildHqFurnitureType = GuildHqFurnitureType.ClassInstructor; break;
                    case (int)GuildHqFurnitureType.ConferenceRoom: GuildHqFurnitureType = GuildHqFurnitureType.ConferenceRoom; break;
                    case (int)GuildHqFurnitureType.InteriorEnvironment: GuildHqFurnitureType = GuildHqFurnitureType.InteriorEnvironment; break;
                    case (int)GuildHqFurnitureType.MapBoard: GuildHqFurnitureType = GuildHqFurnitureType.MapBoard; break;
                    case (int)GuildHqFurnitureType.MasterMarkerStone: GuildHqFurnitureType = GuildHqFurnitureType.MasterMarkerStone; break;
                    case (int)GuildHqFurnitureType.MeetingTable: GuildHqFurnitureType = GuildHqFurnitureType.MeetingTable; break;
                    case (int)GuildHqFurnitureType.Trophy: GuildHqFurnitureType = GuildHqFurnitureType.Trophy; break;
                    case (int)GuildHqFurnitureType.WeaponSibyl: GuildHqFurnitureType = GuildHqFurnitureType.WeaponSibyl; break;
                    case (int)GuildHqFurnitureType.WoughfLumber: GuildHqFurnitureType = GuildHqFurnitureType.WoughfLumber; break;
                    case (int)GuildHqFurnitureType.GameCampus: GuildHqFurnitureType = GuildHqFurnitureType.GameCampus; break;
                    case (int)GuildHqFurnitureType.Raid: GuildHqFurnitureType = GuildHqFurnitureType.Raid; break;
                    default:
                        reader.ThrowEnumException(typeof(GuildHqFurnitureType), value); break;
                }
                // The property is set only after the value has been matched. An unnamed number
                // throws before the object is touched.
                obj.GuildHqFurnitureType = GuildHqFurnitureType;
                continue;
            case 2:
                if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.GuildHqFurniture()), reader);
                // ReadInt32 turns the sign-extended varint back into the same int, so a negative
                // Level reads back unchanged.
                int Level = reader.ReadInt32();
                // Level is taken as read, with no range check. A repeated field 2 overwrites the
                // earlier value.
                obj.Level = Level;
                continue;
            default:
                // Unknown fields are skipped as in the other readers.
                if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.GuildHqFurniture()), reader);
                reader.SkipField();
                continue;
        }
        // An empty sub-message, which the writer produces for a zero kind and Level 0, reads back
        // as a freshly constructed object.
        if (obj == null) ProtoReader.NoteObject((obj = new MeldaRa.GuildHqFurniture()), reader);
        return obj;
    }
    
    /// <summary>
    /// Writes an ItemType as field 1 and its value, under the same rules as the other enum writers.
    /// </summary>
    private static void Write(ItemType obj, ProtoWriter writer)
    {
        // New ItemType members must be added to this switch and to the matching Read. Otherwise
        // they throw in both directions.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // The order of the cases does not affect the output. Each case writes its own declared
        // number.
        switch (obj)
        {
            case ItemType.Weapon:
                ProtoWriter.WriteInt32((int)ItemType.Weapon, writer); break;
            case ItemType.OffHand:
                ProtoWriter.WriteInt32((int)ItemType.OffHand, writer); break;
            case ItemType.Body:
                ProtoWriter.WriteInt32((int)ItemType.Body, writer); break;
            case ItemType.Head:
                ProtoWriter.WriteInt32((int)ItemType.Head, writer); break;
            case ItemType.Accessory:
                ProtoWriter.WriteInt32((int)ItemType.Accessory, writer); break;
            case ItemType.Mount:
                ProtoWriter.WriteInt32((int)ItemType.Mount, writer); break;
            case ItemType.BusinessTable:
                ProtoWriter.WriteInt32((int)ItemType.BusinessTable, writer); break;
            case ItemType.Gold:
                ProtoWriter.WriteInt32((int)ItemType.Gold, writer); break;
            case ItemType.Fame:
                ProtoWriter.WriteInt32((int)ItemType.Fame, writer); break;
            case ItemType.Xp:
                ProtoWriter.WriteInt32((int)ItemType.Xp, writer); break;
            case ItemType.Trinket:
                ProtoWriter.WriteInt32((int)ItemType.Trinket, writer); break;
            case ItemType.Knowledge:
                ProtoWriter.WriteInt32((int)ItemType.Knowledge, writer); break;
            case ItemType.BlackMarketIngot:
                ProtoWriter.WriteInt32((int)ItemType.BlackMarketIngot, writer); break;
            case ItemType.House:
                ProtoWriter.WriteInt32((int)ItemType.House, writer); break;
            case ItemType.StarterNpc:
                ProtoWriter.WriteInt32((int)ItemType.StarterNpc, writer); break;
            case ItemType.GuildNpc:
                ProtoWriter.WriteInt32((int)ItemType.GuildNpc, writer); break;
            case ItemType.GuildSmith:
                ProtoWriter.WriteInt32((int)ItemType.GuildSmith, writer); break;
            case ItemType.GuildLocksmith:
                ProtoWriter.WriteInt32((int)ItemType.GuildLocksmith, writer); break;
            case ItemType.Crd:
                ProtoWriter.WriteInt32((int)ItemType.Crd, writer); break;
            case ItemType.PowerGem:
                ProtoWriter.WriteInt32((int)ItemType.PowerGem, writer); break;
            case ItemType.CharacterRenames:
                ProtoWriter.WriteInt32((int)ItemType.CharacterRenames, writer); break;
            case ItemType.GuildRenames:
                ProtoWriter.WriteInt32((int)ItemType.GuildRenames, writer); break;
            case ItemType.ReasonableGold:
                ProtoWriter.WriteInt32((int)ItemType.ReasonableGold, writer); break;
            case ItemType.Consumable:
                ProtoWriter.WriteInt32((int)ItemType.Consumable, writer); break;
            case ItemType.Cosmetic:
                ProtoWriter.WriteInt32((int)ItemType.Cosmetic, writer); break;
            // None is an ordinary member here and is written like any other. Whether it equals the
            // enum's zero value is decided by the enum definition, not by this code.
            case ItemType.None: ProtoWriter.WriteInt32((int)ItemType.None, writer); break;
            case ItemType.SummonTicket: ProtoWriter.WriteInt32((int)ItemType.SummonTicket, writer); break;
            case ItemType.Gems: ProtoWriter.WriteInt32((int)ItemType.Gems, writer); break;
            case ItemType.GuildSalary: ProtoWriter.WriteInt32((int)ItemType.GuildSalary, writer); break;
            case ItemType.DonationTicket: ProtoWriter.WriteInt32((int)ItemType.DonationTicket, writer); break;
            case ItemType.GuildFunds: ProtoWriter.WriteInt32((int)ItemType.GuildFunds, writer); break;
            case ItemType.Medal: ProtoWriter.WriteInt32((int)ItemType.Medal, writer); break;
            case ItemType.Plaque: ProtoWriter.WriteInt32((int)ItemType.Plaque, writer); break;
            case ItemType.PlayerExperiencePotion30: ProtoWriter.WriteInt32((int)ItemType.PlayerExperiencePotion30, writer); break;
            case ItemType.EventTicketPotion: ProtoWriter.WriteInt32((int)ItemType.EventTicketPotion, writer); break;
            case ItemType.BundleOfGold: ProtoWriter.WriteInt32((int)ItemType.BundleOfGold, writer); break;
            case ItemType.GuildPoints: ProtoWriter.WriteInt32((int)ItemType.GuildPoints, writer); break;
            case ItemType.IapWelcomePack: ProtoWriter.WriteInt32((int)ItemType.IapWelcomePack, writer); break;
            case ItemType.IapGrowthPack1: ProtoWriter.WriteInt32((int)ItemType.IapGrowthPack1, writer); break;
            case ItemType.IapGrowthPack2: ProtoWriter.WriteInt32((int)ItemType.IapGrowthPack2, writer); break;
            case ItemType.PlayerExperience: ProtoWriter.WriteInt32((int)ItemType.PlayerExperience, writer); break;
            case ItemType.DynamicItemType: ProtoWriter.WriteInt32((int)ItemType.DynamicItemType, writer); break;
            case ItemType.TestType1: ProtoWriter.WriteInt32((int)ItemType.TestType1, writer); break;
            case ItemType.TestType2: ProtoWriter.WriteInt32((int)ItemType.TestType2, writer); break;
            case ItemType.TestType3: ProtoWriter.WriteInt32((int)ItemType.TestType3, writer); break;
            case ItemType.TestType4: ProtoWriter.WriteInt32((int)ItemType.TestType4, writer); break;
            case ItemType.TestType5: ProtoWriter.WriteInt32((int)ItemType.TestType5, writer); break;
            case ItemType.EventTicket: ProtoWriter.WriteInt32((int)ItemType.EventTicket, writer); break;
            case ItemType.GuildBattleTicket: ProtoWriter.WriteInt32((int)ItemType.GuildBattleTicket, writer); break;
            case ItemType.GuildCoin: ProtoWriter.WriteInt32((int)ItemType.GuildCoin, writer); break;
            case ItemType.XpPotion: ProtoWriter.WriteInt32((int)ItemType.XpPotion, writer); break;
            case ItemType.Amethyst: ProtoWriter.WriteInt32((int)ItemType.Amethyst, writer); break;
            case ItemType.Bundle: ProtoWriter.WriteInt32((int)ItemType.Bundle, writer); break;
            case ItemType.ClassXp: ProtoWriter.WriteInt32((int)ItemType.ClassXp, writer); break;
            case ItemType.ControlHubChips: ProtoWriter.WriteInt32((int)ItemType.ControlHubChips, writer); break;
            case ItemType.GearChestLuck: ProtoWriter.WriteInt32((int)ItemType.GearChestLuck, writer); break;
            case ItemType.PremiumCurrencyItem: ProtoWriter.WriteInt32((int)ItemType.PremiumCurrencyItem, writer); break;
            case ItemType.TicketQuest: ProtoWriter.WriteInt32((int)ItemType.TicketQuest, writer); break;
            default:
                ProtoWriter.ThrowEnumException(writer, obj); break;
        }
    }
    /// <summary>
    /// Converts the next bare varint into an ItemType, accepting exactly the members that the
    /// writer accepts.
    /// </summary>
    private static ItemType Read(ItemType obj, ProtoReader reader)
    {
        ItemType result = default(ItemType);
        // Reading accepts only the listed ItemType numbers. Data written with a member missing
        // from this list fails to load instead of defaulting.
        int value = reader.ReadInt32();
        switch (value)
        {
            case (int)ItemType.Weapon:
                result = ItemType.Weapon; break;
            case (int)ItemType.OffHand:
                result = ItemType.OffHand; break;
            case (int)ItemType.Body:
                result = ItemType.Body; break;
            case (int)ItemType.Head:
                result = ItemType.Head; break;
            case (int)ItemType.Accessory:
                result = ItemType.Accessory; break;
            case (int)ItemType.Mount:
                result = ItemType.Mount; break;
            case (int)ItemType.BusinessTable:
                result = ItemType.BusinessTable; break;
            case (int)ItemType.Gold:
                result = ItemType.Gold; break;
            case (int)ItemType.Fame:
                result = ItemType.Fame; break;
            case (int)ItemType.Xp:
                result = ItemType.Xp; break;
            case (int)ItemType.Trinket:
                result = ItemType.Trinket; break;
            case (int)ItemType.Knowledge:
                result = ItemType.Knowledge; break;
            case (int)ItemType.BlackMarketIngot:
                result = ItemType.BlackMarketIngot; break;
            case (int)ItemType.House:
                result = ItemType.House; break;
            case (int)ItemType.StarterNpc:
                result = ItemType.StarterNpc; break;
            case (int)ItemType.GuildNpc:
                result = ItemType.GuildNpc; break;
            case (int)ItemType.GuildSmith:
                result = ItemType.GuildSmith; break;
            case (int)ItemType.GuildLocksmith:
                result = ItemType.GuildLocksmith; break;
            case (int)ItemType.Crd:
                result = ItemType.Crd; break;
            case (int)ItemType.PowerGem:
                result = ItemType.PowerGem; break;
            case (int)ItemType.CharacterRenames:
                result = ItemType.CharacterRenames; break;
            case (int)ItemType.GuildRenames:
                result = ItemType.GuildRenames; break;
            case (int)ItemType.ReasonableGold:
                result = ItemType.ReasonableGold; break;
            case (int)ItemType.Consumable:
                result = ItemType.Consumable; break;
            case (int)ItemType.Cosmetic:
                result = ItemType.Cosmetic; break;
            // None is matched by its declared number like every other member. It gets no special
            // handling as a missing or default value.
            case (int)ItemType.None: result = ItemType.None; break;
            case (int)ItemType.SummonTicket: result = ItemType.SummonTicket; break;
            case (int)ItemType.Gems: result = ItemType.Gems; break;
            case (int)ItemType.GuildSalary: result = ItemType.GuildSalary; break;
            case (int)ItemType.DonationTicket: result = ItemType.DonationTicket; break;
            case (int)ItemType.GuildFunds: result = ItemType.GuildFunds; break;
            case (int)ItemType.Medal: result = ItemType.Medal; break;
            case (int)ItemType.Plaque: result = ItemType.Plaque; break;
            case (int)ItemType.PlayerExperiencePotion30: result = ItemType.PlayerExperiencePotion30; break;
            case (int)ItemType.EventTicketPotion: result = ItemType.EventTicketPotion; break;
            case (int)ItemType.BundleOfGold: result = ItemType.BundleOfGold; break;
            case (int)ItemType.GuildPoints: result = ItemType.GuildPoints; break;
            case (int)ItemType.IapWelcomePack: result = ItemType.IapWelcomePack; break;
            case (int)ItemType.IapGrowthPack1: result = ItemType.IapGrowthPack1; break;
            case (int)ItemType.IapGrowthPack2: result = ItemType.IapGrowthPack2; break;
            case (int)ItemType.PlayerExperience: result = ItemType.PlayerExperience; break;
            case (int)ItemType.DynamicItemType: result = ItemType.DynamicItemType; break;
            case (int)ItemType.TestType1: result = ItemType.TestType1; break;
            case (int)ItemType.TestType2: result = ItemType.TestType2; break;
            case (int)ItemType.TestType3: result = ItemType.TestType3; break;
            case (int)ItemType.TestType4: result = ItemType.TestType4; break;
            case (int)ItemType.TestType5: result = ItemType.TestType5; break;
            case (int)ItemType.EventTicket: result = ItemType.EventTicket; break;
            case (int)ItemType.GuildBattleTicket: result = ItemType.GuildBattleTicket; break;
            case (int)ItemType.GuildCoin: result = ItemType.GuildCoin; break;
            case (int)ItemType.XpPotion: result = ItemType.XpPotion; break;
            case (int)ItemType.Amethyst: result = ItemType.Amethyst; break;
            case (int)ItemType.Bundle: result = ItemType.Bundle; break;
            case (int)ItemType.ClassXp: result = ItemType.ClassXp; break;
            case (int)ItemType.ControlHubChips: result = ItemType.ControlHubChips; break;
            case (int)ItemType.GearChestLuck: result = ItemType.GearChestLuck; break;
            case (int)ItemType.PremiumCurrencyItem: result = ItemType.PremiumCurrencyItem; break;
            case (int)ItemType.TicketQuest: result = ItemType.TicketQuest; break;
            default:
                reader.ThrowEnumException(typeof(ItemType), value); break;
        }
        // The returned value is always a named member, since every other number throws before this
        // point.
        return result;
    }
}
