public sealed partial class GameDataSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a ClientBuff as fields 1 to 6, 9 and 11 to 15 in ascending order, each as a field
    /// header followed by its value, with enums mapped to fixed wire numbers. The Read below
    /// decodes the same numbers and wire types. A peer's reader must agree on every field's number
    /// and wire type, or it misreads the bytes or throws. For example, a buff with BuffType
    /// Horizontal, Id 300 and every other field zero, None or false is written as 08 01 10 AC 02.
    /// </summary>
    private static void Write(MeldaRa.ClientModels.ClientBuff instance, ProtoBuf.ProtoWriter dest)
    {
        // Only an exact ClientBuff is accepted and a derived type throws. This writer knows only
        // ClientBuff's fields, and Read always constructs a plain ClientBuff, so a subclass could
        // not round-trip.
        if ((instance.GetType() != typeof(MeldaRa.ClientModels.ClientBuff))) {
            // This throws before any byte of the object is written.
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.ClientModels.ClientBuff), instance.GetType());
        }
        // Inside checked, integer arithmetic that overflows raises OverflowException instead of
        // wrapping around.
        checked {
            // Every field below is written only when it differs from zero, None or false. A field
            // left off the wire reads back as the receiving instance's existing value, not as a
            // value sent by this side.
            MeldaRa.BuffType EnumValue = instance.BuffType;
            // None is never sent. A receiver that gets no field 1 keeps whatever BuffType it
            // already holds.
            if ((EnumValue != MeldaRa.BuffType.None)) {
                // The header for field 1 as a varint is the single byte (1 << 3) | 0 = 0x08, and
                // the mapped number follows it.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                // Each branch below writes exactly one varint after the header. An unlisted value
                // throws with the header already written.
                MeldaRa.BuffType Type = EnumValue;
                // Each enum member maps to an explicit wire number, so the wire number does not
                // depend on the member's integer value in code. A new BuffType member needs a
                // branch here and one in Read, or both sides throw.
                if ((Type == MeldaRa.BuffType.N_A)) {
                    // N_A is sent as 08 00, so the receiver stores N_A. Leaving field 1 out would
                    // make it keep its own value instead.
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                }
                else {
                    if ((Type == MeldaRa.BuffType.Horizontal)) {
                        // For example, Horizontal is written as 08 01.
                        ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    }
                    else {
                        if ((Type == MeldaRa.BuffType.Vertical)) {
                            ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                        }
                        else {
                            if ((Type == MeldaRa.BuffType.Cross)) {
                                ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                            }
                            else {
                                if ((Type == MeldaRa.BuffType.Area)) {
                                    ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                                }
                                else {
                                    if ((Type == MeldaRa.BuffType.Rainbow)) {
                                        ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                                    }
                                    else {
                                        if ((Type == MeldaRa.BuffType.RandomMatch)) {
                                            ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                                        }
                                        else {
                                            if ((Type == MeldaRa.BuffType.VerticalArea)) {
                                                ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                                            }
                                            else {
                                                if ((Type == MeldaRa.BuffType.HorizontalArea)) {
                                                    ProtoBuf.ProtoWriter.WriteInt32(8, dest);
                                                }
                                                else {
                                                    if ((Type == MeldaRa.BuffType.FourSameRainbow)) {
                                                        ProtoBuf.ProtoWriter.WriteInt32(9, dest);
                                                    }
                                                    else {
                                                        if ((Type == MeldaRa.BuffType.OneColorKind)) {
                                                            ProtoBuf.ProtoWriter.WriteInt32(10, dest);
                                                        }
                                                        else {
                                                            if ((Type == MeldaRa.BuffType.CrossSwipe)) {
                                                                ProtoBuf.ProtoWriter.WriteInt32(11, dest);
                                                            }
                                                            else {
                                                                if ((Type == MeldaRa.BuffType.SameColor)) {
                                                                    // SameColor goes out as 12, the byte 0x0C. The
                                                                    // chained branches after it cover 13 to 29 the same
                                                                    // way, and every number below 128 fits in one varint
                                                                    // byte.
                                                                    ProtoBuf.ProtoWriter.WriteInt32(12, dest);
                                                                }
                                                                else if (Type == MeldaRa.BuffType.None) { ProtoBuf.ProtoWriter.WriteInt32(13, dest); }
                                                                else if (Type == MeldaRa.BuffType.Strike) { ProtoBuf.ProtoWriter.WriteInt32(14, dest); }
                                                                else if (Type == MeldaRa.BuffType.Poison) { ProtoBuf.ProtoWriter.WriteInt32(15, dest); }
                                                                else if (Type == MeldaRa.BuffType.Attack) { ProtoBuf.ProtoWriter.WriteInt32(16, dest); }
                                                                else if (Type == MeldaRa.BuffType.Protect) { ProtoBuf.ProtoWriter.WriteInt32(17, dest); }
                                                                else if (Type == MeldaRa.BuffType.DamageIncreasePercent) { ProtoBuf.ProtoWriter.WriteInt32(18, dest); }
                                                                else if (Type == MeldaRa.BuffType.Critical) { ProtoBuf.ProtoWriter.WriteInt32(19, dest); }
                                                                else if (Type == MeldaRa.BuffType.ChainBonus) { ProtoBuf.ProtoWriter.WriteInt32(20, dest); }
                                                                else if (Type == MeldaRa.BuffType.DamageDecreasePercent) { ProtoBuf.ProtoWriter.WriteInt32(21, dest); }
                                                                else if (Type == MeldaRa.BuffType.BonusSwap) { ProtoBuf.ProtoWriter.WriteInt32(22, dest); }
                                                                else if (Type == MeldaRa.BuffType.HealingIncreasePercent) { ProtoBuf.ProtoWriter.WriteInt32(23, dest); }
                                                                else if (Type == MeldaRa.BuffType.CardHpIncrease) { ProtoBuf.ProtoWriter.WriteInt32(24, dest); }
                                                                else if (Type == MeldaRa.BuffType.ExperienceGainIncreasePercent) { ProtoBuf.ProtoWriter.WriteInt32(25, dest); }
                                                                else if (Type == MeldaRa.BuffType.ExpPotion) { ProtoBuf.ProtoWriter.WriteInt32(26, dest); }
                                                                else if (Type == MeldaRa.BuffType.ExtraMoveBuff) { ProtoBuf.ProtoWriter.WriteInt32(27, dest); }
                                                                else if (Type == MeldaRa.BuffType.Ham) { ProtoBuf.ProtoWriter.WriteInt32(28, dest); }
                                                                else if (Type == MeldaRa.BuffType.Val) { ProtoBuf.ProtoWriter.WriteInt32(29, dest); }
                                                                else {
                                                                    // Any value outside the listed members throws,
                                                                    // including an integer cast to BuffType that names
                                                                    // no member.
                                                                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, Type);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // For example, Id 300 becomes 10 AC 02. The low seven bits of 300 are 0x2C, sent with
            // the continuation bit as 0xAC, and the remaining 2 follows.
            int id = instance.Id;
            // WriteInt32 sign-extends a negative value to a 10-byte varint. Id = 5 takes 1 byte
            // after the tag, while Id = -1 takes 10.
            if ((id != 0)) {
                // The tag byte for field 2 varint is (2 << 3) | 0 = 0x10.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                // The value must come directly after its header. Anything written between the two
                // would break the framing of the whole message.
                ProtoBuf.ProtoWriter.WriteInt32(id, dest);
            }
            // OwnerId goes under field 3 with tag (3 << 3) | 0 = 0x18, so OwnerId 1 is written as
            // 18 01.
            int ownerId = instance.OwnerId;
            if ((ownerId != 0)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(ownerId, dest);
            }
            // A NaN value compares unequal to 0, so it is written. A value of -0.0 compares equal,
            // so it is omitted and reads back as the receiver's existing value.
            float value = instance.Value;
            if ((value != 0)) {
                // Fixed32 always takes 4 bytes for the float plus the tag (4 << 3) | 5 = 0x25.
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, dest);
                // The float is written as four little-endian IEEE 754 bytes, so 1.5f becomes 00 00
                // C0 3F after the 0x25 tag.
                ProtoBuf.ProtoWriter.WriteSingle(value, dest);
            }
            // Duration and CreatedAt are doubles that use Fixed64, so each costs nine bytes with
            // its tag whenever it is sent, whatever its size.
            double duration = instance.Duration;
            if ((duration != 0)) {
                // Fixed64 always takes 8 bytes for the double plus the tag (5 << 3) | 1 = 0x29.
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed64, dest);
                // 1.0 is written as 00 00 00 00 00 00 F0 3F, the little-endian form of
                // 0x3FF0000000000000.
                ProtoBuf.ProtoWriter.WriteDouble(duration, dest);
            }
            // Crit follows the same rule as Value. Any non-zero float, NaN included, is sent as
            // field 6 with tag (6 << 3) | 5 = 0x35.
            float crit = instance.Crit;
            if ((crit != 0)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed32, dest);
                ProtoBuf.ProtoWriter.WriteSingle(crit, dest);
            }
            double createdAt = instance.CreatedAt;
            if ((createdAt != 0)) {
                // Field 9 follows field 6 directly, because numbers 7 and 8 are not written by
                // ClientBuff. The tag is (9 << 3) | 1 = 0x49.
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed64, dest);
                ProtoBuf.ProtoWriter.WriteDouble(createdAt, dest);
            }
            MeldaRa.BuffSubtype subtype = instance.BuffSubType;
            // None, the default, is never sent.
            if ((subtype != MeldaRa.BuffSubtype.None)) {
                // Field 11 as a varint has tag (11 << 3) | 0 = 0x58.
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
                MeldaRa.BuffSubtype SubtypeValue = subtype;
                // Like BuffType, the subtype has its own wire numbers, here 0 to 5. N_A is sent
                // explicitly as 58 00.
                if ((SubtypeValue == MeldaRa.BuffSubtype.N_A)) {
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                }
                else {
                    if ((SubtypeValue == MeldaRa.BuffSubtype.Shifter)) {
                        // For example, Shifter is written as 58 01.
                        ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    }
                    else {
                        if ((SubtypeValue == MeldaRa.BuffSubtype.Mime)) {
                            ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                        }
                        else if (SubtypeValue == MeldaRa.BuffSubtype.None) { ProtoBuf.ProtoWriter.WriteInt32(3, dest); }
                        else if (SubtypeValue == MeldaRa.BuffSubtype.MysteryBox) { ProtoBuf.ProtoWriter.WriteInt32(4, dest); }
                        else if (SubtypeValue == MeldaRa.BuffSubtype.GuildBuff) { ProtoBuf.ProtoWriter.WriteInt32(5, dest); }
                        else {
                            // A subtype outside the listed members throws.
                            ProtoBuf.ProtoWriter.ThrowEnumException(dest, SubtypeValue);
                        }
                    }
                }
            }
            // CreatorId and BoardId are plain int varints, so a negative value costs ten bytes,
            // just as it does for Id.
            int creatorId = instance.CreatorId;
            if ((creatorId != 0)) {
                // Fields 12 to 15 still fit in a one-byte tag. For example, field 12 varint is (12
                // << 3) | 0 = 0x60.
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(creatorId, dest);
            }
            int boardId = instance.BoardId;
            if ((boardId != 0)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
                // BoardId 7 is written as 68 07, because the tag is (13 << 3) | 0 = 0x68.
                ProtoBuf.ProtoWriter.WriteInt32(boardId, dest);
            }
            bool pending = instance.Pending;
            // Only true is written, so false is never on the wire and reads back as the receiver's
            // existing value.
            if (pending) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
                // WriteBoolean sends true as the varint 1, which gives 70 01 with the field 14 tag
                // (14 << 3) | 0 = 0x70.
                ProtoBuf.ProtoWriter.WriteBoolean(pending, dest);
            }
            // This is written as a plain varint, not zigzag, so a negative value takes 10 bytes.
            long persistentCreatedAt = instance.PersistentCreatedAt;
            if ((persistentCreatedAt != 0)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
                // Field 15 is the last number whose tag fits in one byte: (15 << 3) | 0 = 0x78.
                // Field 16 and above would need two-byte tags.
                ProtoBuf.ProtoWriter.WriteInt64(persistentCreatedAt, dest);
            }
        }
    }
    
    /// <summary>
    /// Read merges fields into the given instance. Fields absent from the wire keep whatever value
    /// the instance already had, and a field that appears twice ends with its last value.
    /// </summary>
    private static MeldaRa.ClientModels.ClientBuff Read(MeldaRa.ClientModels.ClientBuff instance, ProtoBuf.ProtoReader source)
    {
        // num holds a field number at the top of each pass. Some branches reuse it for varint
        // values.
        int num;
        checked {
            // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends
            // the loop.
            while (((num = source.ReadFieldHeader()) > 0)) {
                // Fields may arrive in any order and any number of times. Each pass handles one
                // header and its payload, and the branches are chosen by field number alone.
                if ((num == 1)) {
                    // The object is created only when its first field arrives, and NoteObject
                    // registers it with the reader for reference tracking. NoteObject must run as
                    // soon as the object exists and before any field is stored into it.
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    // num now holds the field value instead of the field number. This works only
                    // because every branch ends in continue before num is tested again.
                    num = source.ReadInt32();
                    // The default only holds a place, because every branch that does not throw
                    // assigns a member.
                    MeldaRa.BuffType ValueOrDefault = default(MeldaRa.BuffType);
                    if ((num == 0)) {
                        // Wire 0 maps back to N_A, so together with Write's 08 00, N_A
                        // round-trips.
                        ValueOrDefault = MeldaRa.BuffType.N_A;
                    }
                    else {
                        if ((num == 1)) {
                            // For example, the bytes 08 01 set BuffType to Horizontal.
                            ValueOrDefault = MeldaRa.BuffType.Horizontal;
                        }
                        else {
                            if ((num == 2)) {
                                ValueOrDefault = MeldaRa.BuffType.Vertical;
                            }
                            else {
                                if ((num == 3)) {
                                    ValueOrDefault = MeldaRa.BuffType.Cross;
                                }
                                else {
                                    if ((num == 4)) {
                                        ValueOrDefault = MeldaRa.BuffType.Area;
                                    }
                                    else {
                                        if ((num == 5)) {
                                            ValueOrDefault = MeldaRa.BuffType.Rainbow;
                                        }
                                        else {
                                            if ((num == 6)) {
                                                ValueOrDefault = MeldaRa.BuffType.RandomMatch;
                                            }
                                            else {
                                                if ((num == 7)) {
                                                    ValueOrDefault = MeldaRa.BuffType.VerticalArea;
                                                }
                                                else {
                                                    if ((num == 8)) {
                                                        ValueOrDefault = MeldaRa.BuffType.HorizontalArea;
                                                    }
                                                    else {
                                                        if ((num == 9)) {
                                                            ValueOrDefault = MeldaRa.BuffType.FourSameRainbow;
                                                        }
                                                        else {
                                                            if ((num == 10)) {
                                                                ValueOrDefault = MeldaRa.BuffType.OneColorKind;
                                                            }
                                                            else {
                                                                if ((num == 11)) {
                                                                    ValueOrDefault = MeldaRa.BuffType.CrossSwipe;
                                                                }
                                                                else {
                                                                    if ((num == 12)) {
                                                                        // This mapping must stay the exact inverse of
                                                                        // Write's. A member written as 12 must be read from
                                                                        // 12, and so on through 29.
                                                                        ValueOrDefault = MeldaRa.BuffType.SameColor;
                                                                    }
                                                                    else if (num == 13) { ValueOrDefault = MeldaRa.BuffType.None; }
                                                                    else if (num == 14) { ValueOrDefault = MeldaRa.BuffType.Strike; }
                                                                    else if (num == 15) { ValueOrDefault = MeldaRa.BuffType.Poison; }
                                                                    else if (num == 16) { ValueOrDefault = MeldaRa.BuffType.Attack; }
                                                                    else if (num == 17) { ValueOrDefault = MeldaRa.BuffType.Protect; }
                                                                    else if (num == 18) { ValueOrDefault = MeldaRa.BuffType.DamageIncreasePercent; }
                                                                    else if (num == 19) { ValueOrDefault = MeldaRa.BuffType.Critical; }
                                                                    else if (num == 20) { ValueOrDefault = MeldaRa.BuffType.ChainBonus; }
                                                                    else if (num == 21) { ValueOrDefault = MeldaRa.BuffType.DamageDecreasePercent; }
                                                                    else if (num == 22) { ValueOrDefault = MeldaRa.BuffType.BonusSwap; }
                                                                    else if (num == 23) { ValueOrDefault = MeldaRa.BuffType.HealingIncreasePercent; }
                                                                    else if (num == 24) { ValueOrDefault = MeldaRa.BuffType.CardHpIncrease; }
                                                                    else if (num == 25) { ValueOrDefault = MeldaRa.BuffType.ExperienceGainIncreasePercent; }
                                                                    else if (num == 26) { ValueOrDefault = MeldaRa.BuffType.ExpPotion; }
                                                                    else if (num == 27) { ValueOrDefault = MeldaRa.BuffType.ExtraMoveBuff; }
                                                                    else if (num == 28) { ValueOrDefault = MeldaRa.BuffType.Ham; }
                                                                    else if (num == 29) { ValueOrDefault = MeldaRa.BuffType.Val; }
                                                                    else {
                                                                        // This throws with any earlier fields already
                                                                        // applied. If the caller passed in an instance, it
                                                                        // is left partly updated.
                                                                        source.ThrowEnumException(typeof(MeldaRa.BuffType), num);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This line is reached only for listed numbers, because any other number
                    // throws above.
                    instance.BuffType = ValueOrDefault;
                    continue;
                }
                // For example, the field 2 bytes 10 AC 02 decode to Id 300.
                if ((num == 2)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    // ReadInt32 on the ten-byte varint that Write produces for a negative Id gives
                    // the same negative number back, so -1 round-trips.
                    num = source.ReadInt32();
                    instance.Id = num;
                    continue;
                }
                // OwnerId arrives under field 3, exactly as Write puts it.
                if ((num == 3)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    num = source.ReadInt32();
                    instance.OwnerId = num;
                    continue;
                }
                if ((num == 4)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    // The reader takes a 4-byte float here, matching the Fixed32 header written
                    // for field 4.
                    float value = source.ReadSingle();
                    // The value read replaces the instance's Value, whatever it held before. A
                    // zero sent by a peer is stored as zero.
                    instance.Value = value;
                    continue;
                }
                // Field 5 comes as an 8-byte double, matching Write's Fixed64 header.
                if ((num == 5)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    double duration = source.ReadDouble();
                    instance.Duration = duration;
                    continue;
                }
                // Field 6 decodes like field 4, as a 4-byte float stored into Crit.
                if ((num == 6)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    float crit = source.ReadSingle();
                    instance.Crit = crit;
                    continue;
                }
                // Numbers 7 and 8 have no branch, so they fall through to SkipField below.
                if ((num == 9)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    // CreatedAt is read from field 9 as an 8-byte double.
                    double createdAt = source.ReadDouble();
                    instance.CreatedAt = createdAt;
                    continue;
                }
                // This branch mirrors field 1 but uses BuffSubtype's own numbers, 0 to 5.
                if ((num == 11)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    num = source.ReadInt32();
                    // Every branch that does not throw overwrites this default.
                    MeldaRa.BuffSubtype SubtypeValue = default(MeldaRa.BuffSubtype);
                    if ((num == 0)) {
                        // The bytes 58 00 map back to N_A.
                        SubtypeValue = MeldaRa.BuffSubtype.N_A;
                    }
                    else {
                        if ((num == 1)) {
                            // The bytes 58 01 give Shifter.
                            SubtypeValue = MeldaRa.BuffSubtype.Shifter;
                        }
                        else {
                            if ((num == 2)) {
                                SubtypeValue = MeldaRa.BuffSubtype.Mime;
                            }
                            else if (num == 3) { SubtypeValue = MeldaRa.BuffSubtype.None; }
                            else if (num == 4) { SubtypeValue = MeldaRa.BuffSubtype.MysteryBox; }
                            else if (num == 5) { SubtypeValue = MeldaRa.BuffSubtype.GuildBuff; }
                            else {
                                // A subtype number without a case throws, leaving the
                                // earlier fields already applied.
                                source.ThrowEnumException(typeof(MeldaRa.BuffSubtype), num);
                            }
                        }
                    }
                    instance.BuffSubType = SubtypeValue;
                    continue;
                }
                // Field 12, a varint with tag 0x60, carries CreatorId.
                if ((num == 12)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    num = source.ReadInt32();
                    // For example, the bytes 60 05 set CreatorId to 5.
                    instance.CreatorId = num;
                    continue;
                }
                if ((num == 13)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    num = source.ReadInt32();
                    // For example, the bytes 68 07 set BoardId to 7.
                    instance.BoardId = num;
                    continue;
                }
                if ((num == 14)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    // Field 14 carries the flag that Write sends only when true. A peer that sends
                    // 0 here sets it to false.
                    bool pending = source.ReadBoolean();
                    instance.Pending = pending;
                    continue;
                }
                // Field 15 is the last field of ClientBuff.
                if ((num == 15)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientModels.ClientBuff();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                    }
                    // ReadInt64 is the counterpart of Write's plain varint, so negative values
                    // come back intact.
                    long persistentCreatedAt = source.ReadInt64();
                    instance.PersistentCreatedAt = persistentCreatedAt;
                    continue;
                }
                // Field numbers with no branch above end here, including 7, 8 and 10, which
                // ClientBuff does not use. SkipField consumes the payload according to its wire
                // type and drops it, so a message whose fields are all unknown still yields an
                // instance rather than an error.
                if ((instance == null)) {
                    // Even a skipped field creates the instance, just as every known-field branch
                    // does.
                    object newInstance = new MeldaRa.ClientModels.ClientBuff();
                    ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                    instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
                }
                // For example, a field 7 Fixed32 header, (7 << 3) | 5 = 0x3D, is followed by four
                // bytes that SkipField passes over.
                source.SkipField();
            }
            // An empty message, or a stream with no fields left, still returns a new ClientBuff,
            // so the result is never null.
            if ((instance == null)) {
                // For example, a zero-length block for this message gives a ClientBuff holding
                // whatever new ClientBuff() sets.
                object newInstance = new MeldaRa.ClientModels.ClientBuff();
                ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                instance = ((MeldaRa.ClientModels.ClientBuff)(newInstance));
            }
            // The result is the caller's own instance when one was passed in, otherwise the one
            // created above.
            return instance;
        }
    }
    
    /// <summary>
    /// Unlike the ClientBuff fields, this writes the value unconditionally. Regular is sent as an
    /// explicit 0 under field 1, and the resulting tag byte is (1 &lt;&lt; 3) | 0 = 0x08.
    /// </summary>
    private static void Write(MeldaRa.GameRequest.RequestType instance, ProtoBuf.ProtoWriter dest)
    {
        checked {
            // The header goes out before the value is checked, so a value without a branch throws
            // with 08 already in dest.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            MeldaRa.GameRequest.RequestType Type = instance;
            // These numbers belong to RequestType alone. SameColor is 5 here, 12 in BuffType and
            // 16 in ResponseType, so a value from one enum must never be written with another's
            // numbers.
            if ((Type == MeldaRa.GameRequest.RequestType.Regular)) {
                // Regular is written as 08 00.
                ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
            else {
                if ((Type == MeldaRa.GameRequest.RequestType.SpawnHorizontalBuff)) {
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                else {
                    if ((Type == MeldaRa.GameRequest.RequestType.SpawnVerticalBuff)) {
                        ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    }
                    else {
                        if ((Type == MeldaRa.GameRequest.RequestType.SpawnCrossBuff)) {
                            // For example, SpawnCrossBuff becomes 08 03.
                            ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        }
                        else {
                            if ((Type == MeldaRa.GameRequest.RequestType.SpawnRainbowPiece)) {
                                ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                            }
                            else {
                                if ((Type == MeldaRa.GameRequest.RequestType.SameColor)) {
                                    ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                                }
                                else {
                                    if ((Type == MeldaRa.GameRequest.RequestType.CrossSwipe)) {
                                        ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                                    }
                                    else {
                                        if ((Type == MeldaRa.GameRequest.RequestType.OneColorKind)) {
                                            ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                                        }
                                        else {
                                            if ((Type == MeldaRa.GameRequest.RequestType.FourSameRainbow)) {
                                                ProtoBuf.ProtoWriter.WriteInt32(8, dest);
                                            }
                                            else {
                                                if ((Type == MeldaRa.GameRequest.RequestType.RangedBuffActivation)) {
                                                    // RangedBuffActivation is 9, and the chained
                                                    // branches after it continue with 10 to 17.
                                                    ProtoBuf.ProtoWriter.WriteInt32(9, dest);
                                                }
                                                else if (Type == MeldaRa.GameRequest.RequestType.VerifyBoards) { ProtoBuf.ProtoWriter.WriteInt32(10, dest); }
                                                else if (Type == MeldaRa.GameRequest.RequestType.SetTarget) { ProtoBuf.ProtoWriter.WriteInt32(11, dest); }
                                                else if (Type == MeldaRa.GameRequest.RequestType.CloseEffectWindow) { ProtoBuf.ProtoWriter.WriteInt32(12, dest); }
                                                else if (Type == MeldaRa.GameRequest.RequestType.CloseMonsterWindow) { ProtoBuf.ProtoWriter.WriteInt32(13, dest); }
                                                else if (Type == MeldaRa.GameRequest.RequestType.QuitGame) { ProtoBuf.ProtoWriter.WriteInt32(14, dest); }
                                                else if (Type == MeldaRa.GameRequest.RequestType.Swap) { ProtoBuf.ProtoWriter.WriteInt32(15, dest); }
                                                else if (Type == MeldaRa.GameRequest.RequestType.DoSwap) { ProtoBuf.ProtoWriter.WriteInt32(16, dest); }
                                                else if (Type == MeldaRa.GameRequest.RequestType.PlayExecutiveCard) { ProtoBuf.ProtoWriter.WriteInt32(17, dest); }
                                                else {
                                                    // Any value without a branch
                                                    // RangedBuffActivation throws, including undefined
                                                    // integer casts.
                                                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, Type);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// This reads only the varint value and no field header, so the caller must already have
    /// consumed the header before calling it.
    /// </summary>
    private static MeldaRa.GameRequest.RequestType Read(MeldaRa.GameRequest.RequestType instance, ProtoBuf.ProtoReader source)
    {
        checked {
            // This takes the varint that the header announced. The byte 03 after the header gives
            // 3, which is SpawnCrossBuff.
            int num = source.ReadInt32();
            // A placeholder only, because each non-throwing branch replaces it.
            MeldaRa.GameRequest.RequestType ValueOrDefault = default(MeldaRa.GameRequest.RequestType);
            if ((num == 0)) {
                // 0 gives Regular, matching Write.
                ValueOrDefault = MeldaRa.GameRequest.RequestType.Regular;
            }
            else {
                if ((num == 1)) {
                    ValueOrDefault = MeldaRa.GameRequest.RequestType.SpawnHorizontalBuff;
                }
                else {
                    if ((num == 2)) {
                        ValueOrDefault = MeldaRa.GameRequest.RequestType.SpawnVerticalBuff;
                    }
                    else {
                        if ((num == 3)) {
                            ValueOrDefault = MeldaRa.GameRequest.RequestType.SpawnCrossBuff;
                        }
                        else {
                            if ((num == 4)) {
                                ValueOrDefault = MeldaRa.GameRequest.RequestType.SpawnRainbowPiece;
                            }
                            else {
                                if ((num == 5)) {
                                    ValueOrDefault = MeldaRa.GameRequest.RequestType.SameColor;
                                }
                                else {
                                    if ((num == 6)) {
                                        ValueOrDefault = MeldaRa.GameRequest.RequestType.CrossSwipe;
                                    }
                                    else {
                                        if ((num == 7)) {
                                            ValueOrDefault = MeldaRa.GameRequest.RequestType.OneColorKind;
                                        }
                                        else {
                                            if ((num == 8)) {
                                                ValueOrDefault = MeldaRa.GameRequest.RequestType.FourSameRainbow;
                                            }
                                            else {
                                                if ((num == 9)) {
                                                    // Each number maps back to the member that Write
                                                    // gives it, so the two chains must change together.
                                                    ValueOrDefault = MeldaRa.GameRequest.RequestType.RangedBuffActivation;
                                                }
                                                else if (num == 10) { ValueOrDefault = MeldaRa.GameRequest.RequestType.VerifyBoards; }
                                                else if (num == 11) { ValueOrDefault = MeldaRa.GameRequest.RequestType.SetTarget; }
                                                else if (num == 12) { ValueOrDefault = MeldaRa.GameRequest.RequestType.CloseEffectWindow; }
                                                else if (num == 13) { ValueOrDefault = MeldaRa.GameRequest.RequestType.CloseMonsterWindow; }
                                                else if (num == 14) { ValueOrDefault = MeldaRa.GameRequest.RequestType.QuitGame; }
                                                else if (num == 15) { ValueOrDefault = MeldaRa.GameRequest.RequestType.Swap; }
                                                else if (num == 16) { ValueOrDefault = MeldaRa.GameRequest.RequestType.DoSwap; }
                                                else if (num == 17) { ValueOrDefault = MeldaRa.GameRequest.RequestType.PlayExecutiveCard; }
                                                else {
                                                    // Numbers without a branch throw rather than
                                                    // producing an undefined RequestType.
                                                    source.ThrowEnumException(typeof(MeldaRa.GameRequest.RequestType), num);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ValueOrDefault;
        }
    }
    
    /// <summary>
    /// Only an exact ClientTileSwap is accepted. Read always constructs the base type, so a
    /// subclass would not round-trip.
    /// </summary>
    private static void Write(MeldaRa.ClientTileSwap instance, ProtoBuf.ProtoWriter dest)
    {
        // The check runs before any byte is written.
        if ((instance.GetType() != typeof(MeldaRa.ClientTileSwap))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.ClientTileSwap), instance.GetType());
        }
        checked {
            // BoardId, FromId and ToId are omitted when zero, so 0 cannot be told apart from "not
            // sent".
            int boardId = instance.BoardId;
            if ((boardId != 0)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                // BoardId goes under field 1 with tag 0x08, so BoardId 1 is written as 08 01.
                ProtoBuf.ProtoWriter.WriteInt32(boardId, dest);
            }
            int fromId = instance.FromId;
            if ((fromId != 0)) {
                // FromId uses field 2, with tag 0x10.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(fromId, dest);
            }
            int toId = instance.ToId;
            if ((toId != 0)) {
                // ToId uses field 3, with tag 0x18.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(toId, dest);
            }
            // Both positions are always written, even when they hold default values. Each is a
            // length-delimited sub-message, so even an empty Point2D costs at least two bytes: a
            // tag of (4 << 3) | 2 = 0x22 and a length of 0.
            MeldaRa.Point2D fromPosition = instance.FromPosition;
            // WireType.String is protobuf's length-delimited wire type 2, which carries nested
            // messages as well as strings.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            // StartSubItem opens the length-delimited block and EndSubItem closes it with the same
            // token. Nothing else may be written to dest between them except the nested Point2D.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            // The nested Point2D writes its own fields inside the block. EndSubItem fills in the
            // block's length once those fields are written.
            GameDataSerializer.Write(fromPosition, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            MeldaRa.Point2D toPosition = instance.ToPosition;
            // ToPosition goes under field 5 with tag (5 << 3) | 2 = 0x2A. For example, BoardId 1,
            // FromId 2, ToId 3 and two positions that write no bytes give 08 01 10 02 18 03 22 00
            // 2A 00.
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            // The token can be reused only because the first sub-item was closed on the previous
            // line. The two blocks must not overlap.
            token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            GameDataSerializer.Write(toPosition, dest);
            // Closing the second block ends the message, because ClientTileSwap writes no field
            // after 5.
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
    }
    
    /// <summary>
    /// Read merges into the given instance, never returns null, and skips field numbers other than
    /// 1 to 5.
    /// </summary>
    private static MeldaRa.ClientTileSwap Read(MeldaRa.ClientTileSwap instance, ProtoBuf.ProtoReader source)
    {
        // num holds the field number read at the top of each pass, and is reused for the varint
        // values of fields 1 to 3.
        int num;
        checked {
            // Fields may arrive in any order. Each pass handles one header and its payload until
            // ReadFieldHeader returns 0.
            while (((num = source.ReadFieldHeader()) > 0)) {
                if ((num == 1)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientTileSwap();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientTileSwap)(newInstance));
                    }
                    num = source.ReadInt32();
                    // For example, the bytes 08 01 set BoardId to 1.
                    instance.BoardId = num;
                    continue;
                }
                if ((num == 2)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientTileSwap();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientTileSwap)(newInstance));
                    }
                    num = source.ReadInt32();
                    instance.FromId = num;
                    continue;
                }
                if ((num == 3)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientTileSwap();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientTileSwap)(newInstance));
                    }
                    num = source.ReadInt32();
                    instance.ToId = num;
                    continue;
                }
                if ((num == 4)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientTileSwap();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientTileSwap)(newInstance));
                    }
                    // The current position is passed in, so a repeated field 4 merges onto the
                    // value read earlier instead of starting from scratch.
                    MeldaRa.Point2D fromPosition = instance.FromPosition;
                    // StartSubItem limits the reader to this field's length prefix. Inside the
                    // nested Read, ReadFieldHeader returns 0 at that limit, which ends its loop.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    MeldaRa.Point2D readFrom = GameDataSerializer.Read(fromPosition, source);
                    // EndSubItem with the matching token returns the reader to the outer
                    // ClientTileSwap message.
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    MeldaRa.Point2D val = readFrom;
                    // The value returned by Read is the one kept. The value passed in served only
                    // as its starting point.
                    instance.FromPosition = val;
                    continue;
                }
                if ((num == 5)) {
                    if ((instance == null)) {
                        object newInstance = new MeldaRa.ClientTileSwap();
                        ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                        instance = ((MeldaRa.ClientTileSwap)(newInstance));
                    }
                    // Field 5 is handled like field 4, with ToPosition as the starting value for
                    // the nested read.
                    MeldaRa.Point2D toPosition = instance.ToPosition;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    MeldaRa.Point2D readTo = GameDataSerializer.Read(toPosition, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    MeldaRa.Point2D val = readTo;
                    instance.ToPosition = val;
                    continue;
                }
                // Any other field number still creates the instance before its payload is skipped.
                if ((instance == null)) {
                    object newInstance = new MeldaRa.ClientTileSwap();
                    ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                    instance = ((MeldaRa.ClientTileSwap)(newInstance));
                }
                // SkipField uses the wire type from the header to know how many bytes to pass
                // over, so an unknown nested block is skipped whole.
                source.SkipField();
            }
            // A message with no fields still produces a new ClientTileSwap.
            if ((instance == null)) {
                object newInstance = new MeldaRa.ClientTileSwap();
                ProtoBuf.ProtoReader.NoteObject(newInstance, source);
                instance = ((MeldaRa.ClientTileSwap)(newInstance));
            }
            // The result is never null. It is either the caller's instance or the one created
            // above.
            return instance;
        }
    }
    
    /// <summary>
    /// OK is still sent as an explicit 0, because nothing here skips default values.
    /// </summary>
    private static void Write(MeldaRa.GameResponse.Result instance, ProtoBuf.ProtoWriter dest)
    {
        checked {
            // The tag 0x08 goes out first, so an unmapped value throws after it has been written.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            MeldaRa.GameResponse.Result Type = instance;
            // The codes are fixed on the wire. Renumbering a member would change what an
            // already-deployed peer reads.
            if ((Type == MeldaRa.GameResponse.Result.OK)) {
                // OK is written as 08 00.
                ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
            else {
                if ((Type == MeldaRa.GameResponse.Result.Error)) {
                    // Error is 1, which gives 08 01.
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                else {
                    if ((Type == MeldaRa.GameResponse.Result.InvalidParam)) {
                        ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    }
                    else {
                        if ((Type == MeldaRa.GameResponse.Result.SwapFrameExpired)) {
                            ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        }
                        else {
                            if ((Type == MeldaRa.GameResponse.Result.NotFoundTileId)) {
                                ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                            }
                            else {
                                if ((Type == MeldaRa.GameResponse.Result.ConflictId)) {
                                    ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                                }
                                else {
                                    if ((Type == MeldaRa.GameResponse.Result.NotFoundBuffId)) {
                                        ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                                    }
                                    else {
                                        if ((Type == MeldaRa.GameResponse.Result.InvalidBuff)) {
                                            ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                                        }
                                        else {
                                            if ((Type == MeldaRa.GameResponse.Result.NotValidPosition)) {
                                                ProtoBuf.ProtoWriter.WriteInt32(8, dest);
                                            }
                                            else {
                                                if ((Type == MeldaRa.GameResponse.Result.NoPossibleMoves)) {
                                                    ProtoBuf.ProtoWriter.WriteInt32(9, dest);
                                                }
                                                else {
                                                    if ((Type == MeldaRa.GameResponse.Result.NotPartOfBoard)) {
                                                        ProtoBuf.ProtoWriter.WriteInt32(10, dest);
                                                    }
                                                    else {
                                                        if ((Type == MeldaRa.GameResponse.Result.RequestFromNotFoundPlayer)) {
                                                            ProtoBuf.ProtoWriter.WriteInt32(11, dest);
                                                        }
                                                        else {
                                                            if ((Type == MeldaRa.GameResponse.Result.TryingToChangeType)) {
                                                                ProtoBuf.ProtoWriter.WriteInt32(12, dest);
                                                            }
                                                            else {
                                                                if ((Type == MeldaRa.GameResponse.Result.UnauthorizedPlayerTrySwipe)) {
                                                                    ProtoBuf.ProtoWriter.WriteInt32(13, dest);
                                                                }
                                                                else {
                                                                    if ((Type == MeldaRa.GameResponse.Result.SwapIdMismatch)) {
                                                                        ProtoBuf.ProtoWriter.WriteInt32(14, dest);
                                                                    }
                                                                    else {
                                                                        if ((Type == MeldaRa.GameResponse.Result.InvalidBoardSetup)) {
                                                                            // InvalidBoardSetup is 15, and the chained branches
                                                                            // add Success as 16 and LockSwapFail as 17. OK and
                                                                            // Success are distinct codes on the wire, 0 and 16.
                                                                            ProtoBuf.ProtoWriter.WriteInt32(15, dest);
                                                                        }
                                                                        else if (Type == MeldaRa.GameResponse.Result.Success) { ProtoBuf.ProtoWriter.WriteInt32(16, dest); }
                                                                        else if (Type == MeldaRa.GameResponse.Result.LockSwapFail) { ProtoBuf.ProtoWriter.WriteInt32(17, dest); }
                                                                        else {
                                                                            // Any Result value without a listed wire number
                                                                            // throws.
                                                                            ProtoBuf.ProtoWriter.ThrowEnumException(dest, Type);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// This reads only the varint value, so the field header must already be consumed. Numbers
    /// without a branch throw.
    /// </summary>
    private static MeldaRa.GameResponse.Result Read(MeldaRa.GameResponse.Result instance, ProtoBuf.ProtoReader source)
    {
        checked {
            // This reads just the code. The byte 10 after the header gives 16, which is Success.
            int num = source.ReadInt32();
            // Every branch that does not throw replaces this default.
            MeldaRa.GameResponse.Result ValueOrDefault = default(MeldaRa.GameResponse.Result);
            if ((num == 0)) {
                // 0 returns OK, matching Write.
                ValueOrDefault = MeldaRa.GameResponse.Result.OK;
            }
            else {
                if ((num == 1)) {
                    ValueOrDefault = MeldaRa.GameResponse.Result.Error;
                }
                else {
                    if ((num == 2)) {
                        ValueOrDefault = MeldaRa.GameResponse.Result.InvalidParam;
                    }
                    else {
                        if ((num == 3)) {
                            ValueOrDefault = MeldaRa.GameResponse.Result.SwapFrameExpired;
                        }
                        else {
                            if ((num == 4)) {
                                ValueOrDefault = MeldaRa.GameResponse.Result.NotFoundTileId;
                            }
                            else {
                                if ((num == 5)) {
                                    ValueOrDefault = MeldaRa.GameResponse.Result.ConflictId;
                                }
                                else {
                                    if ((num == 6)) {
                                        ValueOrDefault = MeldaRa.GameResponse.Result.NotFoundBuffId;
                                    }
                                    else {
                                        if ((num == 7)) {
                                            ValueOrDefault = MeldaRa.GameResponse.Result.InvalidBuff;
                                        }
                                        else {
                                            if ((num == 8)) {
                                                ValueOrDefault = MeldaRa.GameResponse.Result.NotValidPosition;
                                            }
                                            else {
                                                if ((num == 9)) {
                                                    ValueOrDefault = MeldaRa.GameResponse.Result.NoPossibleMoves;
                                                }
                                                else {
                                                    if ((num == 10)) {
                                                        ValueOrDefault = MeldaRa.GameResponse.Result.NotPartOfBoard;
                                                    }
                                                    else {
                                                        if ((num == 11)) {
                                                            ValueOrDefault = MeldaRa.GameResponse.Result.RequestFromNotFoundPlayer;
                                                        }
                                                        else {
                                                            if ((num == 12)) {
                                                                ValueOrDefault = MeldaRa.GameResponse.Result.TryingToChangeType;
                                                            }
                                                            else {
                                                                if ((num == 13)) {
                                                                    ValueOrDefault = MeldaRa.GameResponse.Result.UnauthorizedPlayerTrySwipe;
                                                                }
                                                                else {
                                                                    if ((num == 14)) {
                                                                        ValueOrDefault = MeldaRa.GameResponse.Result.SwapIdMismatch;
                                                                    }
                                                                    else {
                                                                        if ((num == 15)) {
                                                                            // Codes 15 to 17 close the list. Write and Read must
                                                                            // keep the same pairs.
                                                                            ValueOrDefault = MeldaRa.GameResponse.Result.InvalidBoardSetup;
                                                                        }
                                                                        else if (num == 16) { ValueOrDefault = MeldaRa.GameResponse.Result.Success; }
                                                                        else if (num == 17) { ValueOrDefault = MeldaRa.GameResponse.Result.LockSwapFail; }
                                                                        else {
                                                                            // An unknown result code throws instead of mapping
                                                                            // to Error or any other member.
                                                                            source.ThrowEnumException(typeof(MeldaRa.GameResponse.Result), num);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ValueOrDefault;
        }
    }
    
    /// <summary>
    /// Wire numbers are the enum's own values. A new member takes an unused number and a new
    /// branch, or it reaches ThrowEnumException.
    /// </summary>
    private static void Write(MeldaRa.GameResponse.ResponseType instance, ProtoBuf.ProtoWriter dest)
    {
        checked {
            // The header byte 0x08 comes before the value, so an unmapped value throws after the
            // header has been written.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            MeldaRa.GameResponse.ResponseType Type = instance;
            // Regular is 0 and is still written explicitly.
            if ((Type == MeldaRa.GameResponse.ResponseType.Regular)) {
                // Regular is written as 08 00.
                ProtoBuf.ProtoWriter.WriteInt32(0, dest);
            }
            else {
                if ((Type == MeldaRa.GameResponse.ResponseType.Shuffle)) {
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                }
                else {
                    if ((Type == MeldaRa.GameResponse.ResponseType.EndGame)) {
                        ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    }
                    else {
                        if ((Type == MeldaRa.GameResponse.ResponseType.NextBoard)) {
                            ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                        }
                        else {
                            if ((Type == MeldaRa.GameResponse.ResponseType.BonusLevel)) {
                                // For example, BonusLevel goes out as 08 04.
                                ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                            }
                            else {
                                if ((Type == MeldaRa.GameResponse.ResponseType.MatchBonusLevelPiece)) {
                                    ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                                }
                                else {
                                    if ((Type == MeldaRa.GameResponse.ResponseType.InvalidBonusLevel)) {
                                        ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                                    }
                                    else {
                                        if ((Type == MeldaRa.GameResponse.ResponseType.BonusLevelFailed)) {
                                            ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                                        }
                                        else {
                                            if ((Type == MeldaRa.GameResponse.ResponseType.BonusLevelSucceed)) {
                                                ProtoBuf.ProtoWriter.WriteInt32(8, dest);
                                            }
                                            else {
                                                if ((Type == MeldaRa.GameResponse.ResponseType.NextBonusLevel)) {
                                                    ProtoBuf.ProtoWriter.WriteInt32(9, dest);
                                                }
                                                else {
                                                    if ((Type == MeldaRa.GameResponse.ResponseType.BuffTriggered)) {
                                                        ProtoBuf.ProtoWriter.WriteInt32(10, dest);
                                                    }
                                                    else {
                                                        if ((Type == MeldaRa.GameResponse.ResponseType.BoardRestore)) {
                                                            // BoardRestore is 11, the last code before the
                                                            // Spawn* group.
                                                            ProtoBuf.ProtoWriter.WriteInt32(11, dest);
                                                        }
                                                        else {
                                                            // The Spawn* responses use 12 to 15, while the same
                                                            // names in RequestType use 1 to 4. The two enums
                                                            // have separate numbering.
                                                            if ((Type == MeldaRa.GameResponse.ResponseType.SpawnHorizontalBuff)) {
                                                                ProtoBuf.ProtoWriter.WriteInt32(12, dest);
                                                            }
                                                            else {
                                                                if ((Type == MeldaRa.GameResponse.ResponseType.SpawnVerticalBuff)) {
                                                                    ProtoBuf.ProtoWriter.WriteInt32(13, dest);
                                                                }
                                                                else {
                                                                    if ((Type == MeldaRa.GameResponse.ResponseType.SpawnCrossBuff)) {
                                                                        ProtoBuf.ProtoWriter.WriteInt32(14, dest);
                                                                    }
                                                                    else {
                                                                        if ((Type == MeldaRa.GameResponse.ResponseType.SpawnRainbowPiece)) {
                                                                            ProtoBuf.ProtoWriter.WriteInt32(15, dest);
                                                                        }
                                                                        else {
                                                                            if ((Type == MeldaRa.GameResponse.ResponseType.SameColor)) {
                                                                                ProtoBuf.ProtoWriter.WriteInt32(16, dest);
                                                                            }
                                                                            else {
                                                                                if ((Type == MeldaRa.GameResponse.ResponseType.CrossSwipe)) {
                                                                                    ProtoBuf.ProtoWriter.WriteInt32(17, dest);
                                                                                }
                                                                                else {
                                                                                    if ((Type == MeldaRa.GameResponse.ResponseType.OneColorKind)) {
                                                                                        ProtoBuf.ProtoWriter.WriteInt32(18, dest);
                                                                                    }
                                                                                    else {
                                                                                        if ((Type == MeldaRa.GameResponse.ResponseType.FourSameRainbow)) {
                                                                                            ProtoBuf.ProtoWriter.WriteInt32(19, dest);
                                                                                        }
                                                                                        else {
                                                                                            if ((Type == MeldaRa.GameResponse.ResponseType.RangedBuffActivation)) {
                                                                                                ProtoBuf.ProtoWriter.WriteInt32(20, dest);
                                                                                            }
                                                                                            else {
                                                                                                if ((Type == MeldaRa.GameResponse.ResponseType.BuffPowerUpdated)) {
                                                                                                    ProtoBuf.ProtoWriter.WriteInt32(21, dest);
                                                                                                }
                                                                                                else {
                                                                                                    if ((Type == MeldaRa.GameResponse.ResponseType.BuffRemoved)) {
                                                                                                        ProtoBuf.ProtoWriter.WriteInt32(22, dest);
                                                                                                    }
                                                                                                    else {
                                                                                                        if ((Type == MeldaRa.GameResponse.ResponseType.BuffPresent)) {
                                                                                                            ProtoBuf.ProtoWriter.WriteInt32(23, dest);
                                                                                                        }
                                                                                                        else {
                                                                                                            if ((Type == MeldaRa.GameResponse.ResponseType.GoldUnlock)) {
                                                                                                                ProtoBuf.ProtoWriter.WriteInt32(24, dest);
                                                                                                            }
                                                                                                            else {
                                                                                                                if ((Type == MeldaRa.GameResponse.ResponseType.GoldUnlocked)) {
                                                                                                                    // GoldUnlocked is 25, and the chained branches
                                                                                                                    // continue up to ExecCardPlayError at 67. Every code
                                                                                                                    // up to 127 fits in one varint byte, so 67 is
                                                                                                                    // written as 08 43, while a member given 128 would
                                                                                                                    // take two bytes, 80 01.
                                                                                                                    ProtoBuf.ProtoWriter.WriteInt32(25, dest);
                                                                                                                }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.Nothing) { ProtoBuf.ProtoWriter.WriteInt32(26, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.ScoreUpdate) { ProtoBuf.ProtoWriter.WriteInt32(27, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.PlayerListUpdate) { ProtoBuf.ProtoWriter.WriteInt32(28, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.ScoreboardUpdate) { ProtoBuf.ProtoWriter.WriteInt32(29, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.PartyInvitation) { ProtoBuf.ProtoWriter.WriteInt32(30, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.InvitationAcceptChange) { ProtoBuf.ProtoWriter.WriteInt32(31, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.PartyPlayerListUpdate) { ProtoBuf.ProtoWriter.WriteInt32(32, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.FriendRequest) { ProtoBuf.ProtoWriter.WriteInt32(33, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.FriendChange) { ProtoBuf.ProtoWriter.WriteInt32(34, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.PrivateMessagePacket) { ProtoBuf.ProtoWriter.WriteInt32(35, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.HealthUpdate) { ProtoBuf.ProtoWriter.WriteInt32(36, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.Chat) { ProtoBuf.ProtoWriter.WriteInt32(37, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.ChannelList) { ProtoBuf.ProtoWriter.WriteInt32(38, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.ChatError) { ProtoBuf.ProtoWriter.WriteInt32(39, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.ChatChannelSuccess) { ProtoBuf.ProtoWriter.WriteInt32(40, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.ActiveGameData) { ProtoBuf.ProtoWriter.WriteInt32(41, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.MatchFound) { ProtoBuf.ProtoWriter.WriteInt32(42, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.SelectTurnStart) { ProtoBuf.ProtoWriter.WriteInt32(43, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.SwapTurnStart) { ProtoBuf.ProtoWriter.WriteInt32(44, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.SwapResult) { ProtoBuf.ProtoWriter.WriteInt32(45, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.TilesMatched) { ProtoBuf.ProtoWriter.WriteInt32(46, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.TileRemovalUpdate) { ProtoBuf.ProtoWriter.WriteInt32(47, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.TurnEnd) { ProtoBuf.ProtoWriter.WriteInt32(48, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.TileCreation) { ProtoBuf.ProtoWriter.WriteInt32(49, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.TileUpdate) { ProtoBuf.ProtoWriter.WriteInt32(50, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.GameEnded) { ProtoBuf.ProtoWriter.WriteInt32(51, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.GameCreated) { ProtoBuf.ProtoWriter.WriteInt32(52, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.Tutorial) { ProtoBuf.ProtoWriter.WriteInt32(53, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.DeckUpdate) { ProtoBuf.ProtoWriter.WriteInt32(54, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.TileMatched) { ProtoBuf.ProtoWriter.WriteInt32(55, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.Join) { ProtoBuf.ProtoWriter.WriteInt32(56, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.RoundStart) { ProtoBuf.ProtoWriter.WriteInt32(57, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.ShuffleTiles) { ProtoBuf.ProtoWriter.WriteInt32(58, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.LockSwap) { ProtoBuf.ProtoWriter.WriteInt32(59, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.SwapTiles) { ProtoBuf.ProtoWriter.WriteInt32(60, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.SwapSuccess) { ProtoBuf.ProtoWriter.WriteInt32(61, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.GetSwapToken) { ProtoBuf.ProtoWriter.WriteInt32(62, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.Tiles) { ProtoBuf.ProtoWriter.WriteInt32(63, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.TurnOver) { ProtoBuf.ProtoWriter.WriteInt32(64, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.Error) { ProtoBuf.ProtoWriter.WriteInt32(65, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.CardPlayed) { ProtoBuf.ProtoWriter.WriteInt32(66, dest); }
                                                                                                                else if (Type == MeldaRa.GameResponse.ResponseType.ExecCardPlayError) { ProtoBuf.ProtoWriter.WriteInt32(67, dest); }
                                                                                                                else {
                                                                                                                    // Any ResponseType value without a listed wire
                                                                                                                    // number throws.
                                                                                                                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, Type);
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
