/*
 * Serializes DamageResult objects and QuestMessageType values in protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader. The DamageResult writer emits each member under a
 * fixed field number only when it differs from zero, and the reader switches on those same
 * numbers. Any change to a field number, wire type or enum range therefore has to be made in both
 * methods. Enum members are range-checked on both sides. QuestMessageType is written as one varint
 * in field 1 through an explicit value mapping that the reader inverts case by case.
 */
using MeldaRa;
using MeldaRa.GameMessages;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class GameDataSerializer : TypeModel
{
    /// <summary>
    /// Emits the fields in ascending field-number order and leaves out any member equal to zero.
    /// Read then leaves such members as the constructor or the passed-in instance set them.
    /// </summary>
    private static void Write(DamageResult damageResult, ProtoWriter dest)
    {
        // An exact type match is required: an instance of any class derived from DamageResult
        // throws here instead of having only its base fields written.
        if (damageResult.GetType() != typeof(DamageResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DamageResult), damageResult.GetType());
        }
        DamageType damageType = damageResult.DamageType;
        // Zero is not written, so a value of 0 and a missing field read back the same way.
        if (damageType != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // Only 0 to 4 are accepted, and Read enforces the same range for field 1. Widening one
            // side without the other makes the two sides disagree.
            if ((int)damageType >= 0 && (int)damageType <= 4)
            {
                ProtoWriter.WriteInt32((int)damageType, dest);
            }
            else
            {
                ProtoWriter.ThrowEnumException(dest, damageType);
            }
        }
        // The test uses float equality, so -0f counts as zero and is dropped, while NaN differs
        // from zero and is written.
        float totalDamage = damageResult.totalDamage;
        if (totalDamage != 0f)
        {
            // Fixed32 matches the four-byte encoding of WriteSingle, and Read decodes fields 2, 3
            // and 10 with ReadSingle.
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(totalDamage, dest);
        }
        float totalHeal = damageResult.totalHeal;
        if (totalHeal != 0f)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(totalHeal, dest);
        }
        DamageTargetType damageTargetType = damageResult.targetType;
        if (damageTargetType != 0)
        {
            // Field numbers jump from 3 to 8, and Read skips 4 to 7 if they appear. Only 0 and 1
            // are valid: a value of 1 is written, while 2 throws.
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            if ((int)damageTargetType >= 0 && (int)damageTargetType <= 1)
            {
                ProtoWriter.WriteInt32((int)damageTargetType, dest);
            }
            else
            {
                ProtoWriter.ThrowEnumException(dest, damageTargetType);
            }
        }
        int targetId = damageResult.targetId;
        if (targetId != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            // A negative id is still written as a varint, which protobuf encodes in ten bytes for
            // a negative Int32.
            ProtoWriter.WriteInt32(targetId, dest);
        }
        float targetHp = damageResult.targetHp;
        if (targetHp != 0f)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(targetHp, dest);
        }
        int actionContextId = damageResult.ActionContextId;
        if (actionContextId != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt32(actionContextId, dest);
        }
        BmType bmType = damageResult.BmType;
        if (bmType != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            // BmType has no range check on either side, so any integer value is written here and
            // accepted by Read.
            ProtoWriter.WriteInt32((int)bmType, dest);
        }
        DamageContext damageContext = damageResult.DamageContext;
        if (damageContext != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
            // The valid range is 0 to 3, matching case 13 in Read.
            if ((int)damageContext >= 0 && (int)damageContext <= 3)
            {
                ProtoWriter.WriteInt32((int)damageContext, dest);
            }
            else
            {
                ProtoWriter.ThrowEnumException(dest, damageContext);
            }
        }
        int sourceId = damageResult.SourceId;
        if (sourceId != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoWriter.WriteInt32(sourceId, dest);
        }
    }

    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0 at the end of the message. A non-null instance
    /// passed in is merged into, and members whose fields are absent keep their existing values.
    /// </summary>
    private static DamageResult Read(DamageResult damageResult, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // The instance is created on the first field and noted with the reader before its
            // fields are filled.
            if (damageResult == null)
            {
                damageResult = new DamageResult();
                ProtoReader.NoteObject(damageResult, source);
            }
            int value;
            switch (num)
            {
                case 1:
                    value = source.ReadInt32();
                    // For example, 5 is rejected here, before the cast.
                    if (value < 0 || value > 4)
                    {
                        source.ThrowEnumException(typeof(DamageType), value);
                    }
                    damageResult.DamageType = (DamageType)value;
                    break;
                case 2:
                    damageResult.totalDamage = source.ReadSingle();
                    break;
                case 3:
                    damageResult.totalHeal = source.ReadSingle();
                    break;
                case 8:
                    value = source.ReadInt32();
                    if (value < 0 || value > 1)
                    {
                        source.ThrowEnumException(typeof(DamageTargetType), value);
                    }
                    damageResult.targetType = (DamageTargetType)value;
                    break;
                case 9:
                    damageResult.targetId = source.ReadInt32();
                    break;
                case 10:
                    damageResult.targetHp = source.ReadSingle();
                    break;
                case 11:
                    damageResult.ActionContextId = source.ReadInt32();
                    break;
                case 12:
                    damageResult.BmType = (BmType)source.ReadInt32();
                    break;
                case 13:
                    value = source.ReadInt32();
                    if (value < 0 || value > 3)
                    {
                        source.ThrowEnumException(typeof(DamageContext), value);
                    }
                    damageResult.DamageContext = (DamageContext)value;
                    break;
                case 14:
                    damageResult.SourceId = source.ReadInt32();
                    break;
                // Unknown field numbers, including 4 to 7, are skipped rather than rejected, so
                // data carrying extra fields still loads.
                default:
                    source.SkipField();
                    break;
            }
        }
        // A message with no fields, such as one written from a DamageResult whose members were all
        // zero, still yields a fresh instance instead of null.
        if (damageResult == null)
        {
            damageResult = new DamageResult();
            ProtoReader.NoteObject(damageResult, source);
        }
        return damageResult;
    }

    /// <summary>
    /// The header for field 1 is written before the value is checked, so an invalid value throws
    /// after the header is already in dest.
    /// </summary>
    private static void Write(QuestMessageType questMessageType, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (questMessageType)
        {
            // These eleven members are written as their own numeric values, and Read maps 0 to 10
            // back to them in this order. The round trip holds only while the enum declares them
            // with those values.
            case QuestMessageType.ACCEPTABLE_MATCH:
            case QuestMessageType.ACCESS_LEVEL_UPDATE:
            case QuestMessageType.ACCESS_LEVEL_ERROR:
            case QuestMessageType.ACCEPTED_BOX:
            case QuestMessageType.COMPLETION:
            case QuestMessageType.STATUS_UPDATE:
            case QuestMessageType.VERIFY_LICENCE_OR_LEVEL:
            case QuestMessageType.APPEND_QUEST_BOARD_CONTEXT:
            case QuestMessageType.TURN_OVER_BOARD:
            case QuestMessageType.GAME_CONTENT:
            case QuestMessageType.REFRESH_PORTAL:
                ProtoWriter.WriteInt32((int)questMessageType, dest);
                break;
            // From here on, each member is written with a fixed number rather than its enum value,
            // so the wire numbers do not depend on how the enum is declared.
            case QuestMessageType.CurrencyObjective: ProtoWriter.WriteInt32(11, dest); break;
            case QuestMessageType.KillObjective: ProtoWriter.WriteInt32(12, dest); break;
            case QuestMessageType.MatchObjective: ProtoWriter.WriteInt32(13, dest); break;
            case QuestMessageType.GamesWonObjective: ProtoWriter.WriteInt32(14, dest); break;
            case QuestMessageType.QuestCompleted: ProtoWriter.WriteInt32(15, dest); break;
            case QuestMessageType.QuestList: ProtoWriter.WriteInt32(16, dest); break;
            case QuestMessageType.QuestUpdated: ProtoWriter.WriteInt32(17, dest); break;
            case QuestMessageType.ClientConfirmObjective: ProtoWriter.WriteInt32(18, dest); break;
            case QuestMessageType.CompleteQuest: ProtoWriter.WriteInt32(19, dest); break;
            case QuestMessageType.CollectTaskReward: ProtoWriter.WriteInt32(20, dest); break;
            case QuestMessageType.IncrementObjective: ProtoWriter.WriteInt32(21, dest); break;
            // GetPlayerQuests uses 33, so 22 to 32 are not produced here and Read rejects them.
            case QuestMessageType.GetPlayerQuests: ProtoWriter.WriteInt32(33, dest); break;
            default:
                ProtoWriter.ThrowEnumException(dest, questMessageType);
                break;
        }
    }

    private static QuestMessageType Read(QuestMessageType old, ProtoReader source)
    {
        // This is the inverse of the writer's mapping: each number Write can emit maps back to
        // exactly one member.
        int value = source.ReadInt32();
        switch (value)
        {
            case 0:
                return QuestMessageType.ACCEPTABLE_MATCH;
            case 1:
                return QuestMessageType.ACCESS_LEVEL_UPDATE;
            case 2:
                return QuestMessageType.ACCESS_LEVEL_ERROR;
            case 3:
                return QuestMessageType.ACCEPTED_BOX;
            case 4:
                return QuestMessageType.COMPLETION;
            case 5:
                return QuestMessageType.STATUS_UPDATE;
            case 6:
                return QuestMessageType.VERIFY_LICENCE_OR_LEVEL;
            case 7:
                return QuestMessageType.APPEND_QUEST_BOARD_CONTEXT;
            case 8:
                return QuestMessageType.TURN_OVER_BOARD;
            case 9:
                return QuestMessageType.GAME_CONTENT;
            case 10:
                return QuestMessageType.REFRESH_PORTAL;
            case 11: return QuestMessageType.CurrencyObjective;
            case 12: return QuestMessageType.KillObjective;
            case 13: return QuestMessageType.MatchObjective;
            case 14: return QuestMessageType.GamesWonObjective;
            case 15: return QuestMessageType.QuestCompleted;
            case 16: return QuestMessageType.QuestList;
            case 17: return QuestMessageType.QuestUpdated;
            case 18: return QuestMessageType.ClientConfirmObjective;
            case 19: return QuestMessageType.CompleteQuest;
            case 20: return QuestMessageType.CollectTaskReward;
            case 21: return QuestMessageType.IncrementObjective;
            case 33: return QuestMessageType.GetPlayerQuests;
            // Any other number, for example 22 or a negative value, is rejected through
            // ThrowEnumException.
            default:
                source.ThrowEnumException(typeof(QuestMessageType), value);
                return default(QuestMessageType);
        }
    }
}
