/*
 * Maps an entity-pool model to and from the protobuf wire format through protobuf-net readers and
 * writers. A pool carries a next-id counter and a repeated list of shared entities. Each entity
 * carries scalar fields 1 to 6 and up to eighteen optional component sub-messages in fields 7 to
 * 24. Write methods emit fields in ascending number, leave out any field that holds its default
 * (0, false or null), and nest each child as a length-prefixed sub-item through the matching Write
 * overload. Read methods loop over field headers until the message ends, create their target on
 * the first header and skip unknown field numbers. Enums go through explicit switches in both
 * directions, so a value with no case throws instead of passing through.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using MeldaRa;
using MeldaRa.Ecs;
#pragma warning disable CS1591, CS0612

public sealed partial class GameDataSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Maps the raw varint to an EntityRequestType and throws on any value outside 0 to 7, so
    /// adding an enum member needs a new case here or existing data carrying it will fail to read.
    /// </summary>
    private static MeldaRa.EntityRequestType Read(MeldaRa.EntityRequestType value, ProtoBuf.ProtoReader reader) {
        MeldaRa.EntityRequestType result = default;
        // Reads the varint with no field header of its own, so the caller must already have
        // consumed the header for this field.
        int raw = reader.ReadInt32();
        switch (raw) {
            case 0:
                result = 0; break;
            case 1:
                result = (MeldaRa.EntityRequestType) 1; break;
            case 2:
                result = (MeldaRa.EntityRequestType) 2; break;
            case 3:
                result = (MeldaRa.EntityRequestType) 3; break;
            // Wire values 0 to 3 are cast straight to the same enum number, while 4 to 7 go to
            // named members. The code does not show that those members' numbers equal their wire
            // values, so keep this table in step with the enum declaration.
            case 4: result = MeldaRa.EntityRequestType.EntityRequestTypeUnknown; break;
            case 5: result = MeldaRa.EntityRequestType.Create; break;
            case 6: result = MeldaRa.EntityRequestType.Acquire; break;
            case 7: result = MeldaRa.EntityRequestType.Release; break;
            default:
                reader.ThrowEnumException(typeof(MeldaRa.EntityRequestType), raw); break;
        }
        return result;
    }

    private static void Write(MeldaRa.Ecs.EntityActionRequest request, ProtoBuf.ProtoWriter writer) {
        // Only the exact type is accepted, because only this type's two fields are written; a
        // subclass instance throws here.
        if (!(request.GetType() == (object)typeof(MeldaRa.Ecs.EntityActionRequest))) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.EntityActionRequest), request.GetType()); }
        MeldaRa.Ecs.EntityActionType actionType = request.EntityActionType;
        // A value of 0 is left out, so a reader that finds no field 1 leaves EntityActionType at
        // whatever the new instance holds.
        if ((actionType) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            MeldaRa.Ecs.EntityActionType actionValue = actionType;
            // Values 0 and 1 are written as their own numbers and SelectDialogChoice is written as
            // 2. Any other value throws, and by then the header for field 1 is already in the
            // stream.
            switch (actionValue) {
                case 0:
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
                case (MeldaRa.Ecs.EntityActionType) 1:
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                case MeldaRa.Ecs.EntityActionType.SelectDialogChoice:
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, actionValue); break;
            }
        }
        // A null name writes nothing. An empty string is not null, so it is still written as a
        // zero-length field 2.
        string handlerName = request.ActionHandlerName;
        if ((handlerName) != default(string)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(handlerName, writer);
        }
    }

    /// <summary>
    /// Takes null or an existing instance to merge into. Fields present in the stream overwrite
    /// members, and absent fields keep their current values.
    /// </summary>
    private static MeldaRa.Ecs.EntityActionRequest Read(MeldaRa.Ecs.EntityActionRequest request, ProtoBuf.ProtoReader reader) {
        // Holds the decoded enum, which is copied onto request only after the switch accepts the
        // raw value.
        MeldaRa.Ecs.EntityActionType actionType = default;
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    // The instance is created on the first field and passed to NoteObject before
                    // any member is set, so the reader already has the object while it is being
                    // filled.
                    if (request == null) { MeldaRa.Ecs.EntityActionRequest created = new MeldaRa.Ecs.EntityActionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader); request = created; }
                    int raw = reader.ReadInt32();
                    switch (raw) {
                        case 0:
                            actionType = 0; break;
                        case 1:
                            actionType = (MeldaRa.Ecs.EntityActionType) 1; break;
                        case 2:
                            actionType = MeldaRa.Ecs.EntityActionType.SelectDialogChoice; break;
                        default:
                            reader.ThrowEnumException(typeof(MeldaRa.Ecs.EntityActionType), raw); break;
                    }
                    request.EntityActionType = actionType;
                    continue;
                case 2:
                    if (request == null) { MeldaRa.Ecs.EntityActionRequest created = new MeldaRa.Ecs.EntityActionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader); request = created; }
                    string handlerName = reader.ReadString();
                    // A null from ReadString leaves ActionHandlerName unchanged rather than
                    // clearing it.
                    if ((handlerName) != default(string)) {
                        request.ActionHandlerName = handlerName;
                    }
                    continue;
                // Unknown field numbers still create the instance and are then skipped, so a
                // payload with extra fields reads without error.
                default:
                    if (request == null) { MeldaRa.Ecs.EntityActionRequest created = new MeldaRa.Ecs.EntityActionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader); request = created; }
                    reader.SkipField(); continue;
            }
        }
        // Reached when the message had no fields at all, for example an all-default request that
        // was written as zero bytes; as a result the method never returns null.
        if (request == null) { MeldaRa.Ecs.EntityActionRequest created = new MeldaRa.Ecs.EntityActionRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader); request = created; }
        return request;
    }

    private static void Write(MeldaRa.Ecs.SharedEntityPool pool, ProtoBuf.ProtoWriter writer) {
        if (!(pool.GetType() == (object)typeof(MeldaRa.Ecs.SharedEntityPool))) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.SharedEntityPool), pool.GetType()); }
        int nextEntityId = pool.NextEntityId;
        // A NextEntityId of 0 is not written. Negative values pass this test and go out through
        // WriteInt32 as a ten-byte varint.
        if ((nextEntityId) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(nextEntityId, writer);
        }
        List<MeldaRa.Ecs.SharedEntity> entities = pool.Entities;
        // A null list and an empty list both produce no field 2, so a reader cannot tell them
        // apart and sees the pool's own starting list.
        if (entities != default(List<MeldaRa.Ecs.SharedEntity>)) {
            List<MeldaRa.Ecs.SharedEntity> list = entities;
            foreach (var entity in list)
            {
                // Each element gets its own field-2 header, so a pool of three entities emits
                // three unpacked entries in list order.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                // StartSubItem reserves the length prefix that EndSubItem fills in once the nested
                // entity is written, so each token must go back to EndSubItem in the same nesting
                // order.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(entity, writer);
                Write(entity, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Merges into a supplied pool or creates one. Entities read from the stream are appended and
    /// never replace earlier ones.
    /// </summary>
    private static MeldaRa.Ecs.SharedEntityPool Read(MeldaRa.Ecs.SharedEntityPool pool, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if (pool == null) { MeldaRa.Ecs.SharedEntityPool created = new MeldaRa.Ecs.SharedEntityPool(); ProtoBuf.ProtoReader.NoteObject(created, reader); pool = created; }
                    int nextEntityId = reader.ReadInt32();
                    pool.NextEntityId = nextEntityId;
                    continue;
                case 2:
                    if (pool == null) { MeldaRa.Ecs.SharedEntityPool created = new MeldaRa.Ecs.SharedEntityPool(); ProtoBuf.ProtoReader.NoteObject(created, reader); pool = created; }
                    // Items are appended to the pool's current list rather than a fresh one. For
                    // example, reading into a pool that already holds 2 entities from a stream
                    // carrying 3 yields 5.
                    List<MeldaRa.Ecs.SharedEntity> existing = pool.Entities;
                    List<MeldaRa.Ecs.SharedEntity> entities = existing;
                    // A new list is made only when the pool has none; it is assigned back after
                    // the loop.
                    if (entities == null) {
                        entities = new List<MeldaRa.Ecs.SharedEntity>();
                    }
                    // Keeps field 2's number so that TryReadFieldHeader below can take consecutive
                    // entries without going back to the outer switch.
                    int fieldNumber = reader.FieldNumber;
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each entity is read as a fresh object (null target) inside its own
                        // sub-item bounds, so its field loop stops at the end of the sub-item and
                        // not at the end of the pool.
                        MeldaRa.Ecs.SharedEntity entity = Read((MeldaRa.Ecs.SharedEntity)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        entities.Add(entity);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // This is a reference comparison, so the setter runs only when a new list was
                    // made above.
                    if (existing != entities) {
                        pool.Entities = entities;
                    }
                    continue;
                default:
                    if (pool == null) { MeldaRa.Ecs.SharedEntityPool created = new MeldaRa.Ecs.SharedEntityPool(); ProtoBuf.ProtoReader.NoteObject(created, reader); pool = created; }
                    reader.SkipField(); continue;
            }
        }
        // An empty pool message still yields a new pool, so this method never returns null.
        if (pool == null) { MeldaRa.Ecs.SharedEntityPool created = new MeldaRa.Ecs.SharedEntityPool(); ProtoBuf.ProtoReader.NoteObject(created, reader); pool = created; }
        return pool;
    }

    /// <summary>
    /// Writes the scalars first (fields 1 to 6) and then each component that is set, as its own
    /// nested message.
    /// </summary>
    private static void Write(MeldaRa.Ecs.SharedEntity entity, ProtoBuf.ProtoWriter writer) {
        if (!(entity.GetType() == (object)typeof(MeldaRa.Ecs.SharedEntity))) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.SharedEntity), entity.GetType()); }
        int id = entity.Id;
        // An Id of 0 is left out like every other default, and on read the Id stays at the new
        // entity's starting value.
        if ((id) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        string name = entity.Name;
        if ((name) != default(string)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        MeldaRa.Ecs.FeatureCategory category = entity.FeatureCategory;
        // Only numeric values 1 to 3 are written here, because 0 is filtered out first. Anything
        // outside 0 to 3 throws after the field-3 header is already written.
        if ((category) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            MeldaRa.Ecs.FeatureCategory categoryValue = category;
            switch (categoryValue) {
                case 0:
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
                case (MeldaRa.Ecs.FeatureCategory) 1:
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                case (MeldaRa.Ecs.FeatureCategory) 2:
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                case (MeldaRa.Ecs.FeatureCategory) 3:
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, categoryValue); break;
            }
        }
        // Both flags are written only when true, as varint 1; false is the default and is left
        // out.
        bool isDirty = entity.IsDirty;
        if ((isDirty) != default(bool)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isDirty, writer);
        }
        int nextComponentId = entity.NextComponentId;
        if ((nextComponentId) != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(nextComponentId, writer);
        }
        bool modified = entity.Modified;
        if ((modified) != default(bool)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(modified, writer);
        }
        // Every component from here on follows one pattern. It is skipped when null; otherwise it
        // gets a field header with the length-delimited String wire type and a sub-item that wraps
        // that type's own Write overload.
        MeldaRa.Ecs.Group group = entity.Group;
        if (group != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(group, writer);
            Write(group, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.Sequence sequence = entity.Sequence;
        if (sequence != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(sequence, writer);
            Write(sequence, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.EncounterDef encounterDef = entity.EncounterDef;
        if (encounterDef != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(encounterDef, writer);
            Write(encounterDef, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.NewPlayerObjective newPlayerObjective = entity.NewPlayerObjective;
        if (newPlayerObjective != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(newPlayerObjective, writer);
            Write(newPlayerObjective, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.ObjectiveType objectiveType = entity.ObjectiveType;
        if (objectiveType != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(objectiveType, writer);
            Write(objectiveType, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.ItemReward itemReward = entity.ItemReward;
        if (itemReward != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(itemReward, writer);
            Write(itemReward, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.CompletionCount completionCount = entity.CompletionCount;
        if (completionCount != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(completionCount, writer);
            Write(completionCount, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.DeckScoreComponent deckScore = entity.DeckScoreComponent;
        if (deckScore != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(deckScore, writer);
            Write(deckScore, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.ClientActionComponent clientAction = entity.ClientActionComponent;
        if (clientAction != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(clientAction, writer);
            Write(clientAction, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.TestFeature testFeature = entity.TestFeature;
        if (testFeature != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(testFeature, writer);
            Write(testFeature, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Each block reads its property once into a local, so the null check and the write see the
        // same value.
        MeldaRa.Ecs.AttachedTo attachedTo = entity.AttachedTo;
        if (attachedTo != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(attachedTo, writer);
            Write(attachedTo, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.TestA testA = entity.TestA;
        if (testA != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(testA, writer);
            Write(testA, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.TestB testB = entity.TestB;
        if (testB != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(testB, writer);
            Write(testB, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.Gacha gacha = entity.Gacha;
        if (gacha != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(gacha, writer);
            Write(gacha, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.GachaStep gachaStep = entity.GachaStep;
        if (gachaStep != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(gachaStep, writer);
            Write(gachaStep, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.TimePeriod timePeriod = entity.TimePeriod;
        if (timePeriod != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(timePeriod, writer);
            Write(timePeriod, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        MeldaRa.Ecs.CurrencyPrice currencyPrice = entity.CurrencyPrice;
        if (currencyPrice != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(currencyPrice, writer);
            Write(currencyPrice, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Last component, field 24. A new component needs a number not used above, because readers
        // match components by field number alone.
        MeldaRa.Ecs.GachaStepReward gachaStepReward = entity.GachaStepReward;
        if (gachaStepReward != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(gachaStepReward, writer);
            Write(gachaStepReward, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }
}
