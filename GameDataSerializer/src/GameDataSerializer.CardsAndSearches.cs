/*
 * Converts game protocol types to and from protocol buffer wire format, as hand-written Write and
 * Read pairs inside a partial TypeModel. Bare enums are written as field 1 with a varint and read
 * back as a single varint. Each goes through an explicit switch table that both sides must share,
 * and unlisted values throw in both directions. Message types (a card, a deck change, a game
 * search spec) are written field by field, skipping nulls and each enum's omitted default. They
 * are read with a field-header loop that creates the instance lazily, registers it with the reader
 * and skips unknown fields. Lists in the search spec are appended to whatever list the instance
 * already holds, so reading into an existing object merges rather than replaces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using MeldaRa;

public sealed partial class GameDataSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// A bare enum message reads one varint with no header loop. The value argument is not used.
    /// Wire numbers are the enum's own values; any other number throws.
    /// </summary>
    private static global::MeldaRa.AuthenticationResponse.FailureReason Read(global::MeldaRa.AuthenticationResponse.FailureReason value, global::ProtoBuf.ProtoReader source)
    {
        // Unlike Write, this method reads no field header. The caller must already have consumed
        // the field-1 header, so that ReadInt32 decodes the varint that follows it.
        int number = source.ReadInt32();
        // The cases compare against the enum members' own numeric values cast to int, not against
        // literals. Changing a member's number in the enum definition therefore changes which wire
        // number this accepts, and the peer must change with it.
        switch (number)
	    {
            case (int)global::MeldaRa.AuthenticationResponse.FailureReason.NotExisting: return global::MeldaRa.AuthenticationResponse.FailureReason.NotExisting;
            case (int)global::MeldaRa.AuthenticationResponse.FailureReason.AccessDenied: return global::MeldaRa.AuthenticationResponse.FailureReason.AccessDenied;
            case (int)global::MeldaRa.AuthenticationResponse.FailureReason.Banned: return global::MeldaRa.AuthenticationResponse.FailureReason.Banned;
            case (int)global::MeldaRa.AuthenticationResponse.FailureReason.AuthenticationFailureReasonUnknown: return global::MeldaRa.AuthenticationResponse.FailureReason.AuthenticationFailureReasonUnknown;
            case (int)global::MeldaRa.AuthenticationResponse.FailureReason.NonceRejected: return global::MeldaRa.AuthenticationResponse.FailureReason.NonceRejected;
            case (int)global::MeldaRa.AuthenticationResponse.FailureReason.AccountDetailsRejected: return global::MeldaRa.AuthenticationResponse.FailureReason.AccountDetailsRejected;
            // A number that matches no member, for example one added by a newer peer, lands here
            // instead of being cast blindly into the enum.
            default:
                // The enum type and the raw wire number are both passed along.
                source.ThrowEnumException(typeof(global::MeldaRa.AuthenticationResponse.FailureReason), number);
                // This return only satisfies the compiler; ThrowEnumException throws.
                return default(global::MeldaRa.AuthenticationResponse.FailureReason);
        }
    }


    /// <summary>
    /// The numbers written here are the wire contract shared with the peer. Reordering the enum's
    /// members changes nothing, but changing a number breaks reads on the other side.
    /// </summary>
    private static void Write(global::MeldaRa.CreateAccountResponse.Status value, global::ProtoBuf.ProtoWriter dest)
    {
        // A bare enum is carried as field 1, varint, with no zero suppression. Invalid (0) is
        // still written.
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // The header is emitted before this switch. An unmapped value therefore throws after dest
        // already holds a field-1 header with no value behind it.
        switch(value)
        {
            // Invalid is the zero value, yet it still goes out as an explicit 0, because the
            // header above is unconditional. The matching Read accepts 0, so Invalid round-trips.
            case global::MeldaRa.CreateAccountResponse.Status.Invalid: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::MeldaRa.CreateAccountResponse.Status.Valid: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            // A value outside the named members, for example a cast integer, throws rather than
            // writing an unmapped number.
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }


    /// <summary>
    /// This mirrors the Write above: 0 gives Invalid, 1 gives Valid, and every other number throws.
    /// The value parameter is ignored and the decoded member is returned.
    /// </summary>
    private static global::MeldaRa.CreateAccountResponse.Status Read(global::MeldaRa.CreateAccountResponse.Status value, global::ProtoBuf.ProtoReader source)
    {
        // This decodes the varint following the field-1 header that the caller has already read.
        int number = source.ReadInt32();
        switch (number)
	    {
            // A payload byte of 0x01 decodes to 1 and returns Valid. A payload of 0x02 reaches the
            // default and throws.
            case 0: return global::MeldaRa.CreateAccountResponse.Status.Invalid;
            case 1: return global::MeldaRa.CreateAccountResponse.Status.Valid;
            default:
                source.ThrowEnumException(typeof(global::MeldaRa.CreateAccountResponse.Status), number);
                return default(global::MeldaRa.CreateAccountResponse.Status);
        }
    }


    /// <summary>
    /// The install commands map 0..4 in order, then the other members. Read below must mirror this
    /// table exactly, or a command written by one side decodes as another.
    /// </summary>
    private static void Write(global::MeldaRa.GameInstallCommand value, global::ProtoBuf.ProtoWriter dest)
    {
        // Same bare-enum layout as the other enums: an unconditional field-1 varint header.
        // StartRequest therefore appears on the wire as an explicit 0, not as an absent field.
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch(value)
        {
            // The first ten commands take consecutive numbers 0 through 9, in the order of the
            // cases below.
            case global::MeldaRa.GameInstallCommand.StartRequest: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::MeldaRa.GameInstallCommand.ChunkSend: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            case global::MeldaRa.GameInstallCommand.ChunkReceived: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
            case global::MeldaRa.GameInstallCommand.FinishInstallRequest: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
            case global::MeldaRa.GameInstallCommand.FinishInstallAck: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
            case global::MeldaRa.GameInstallCommand.Create: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
            case global::MeldaRa.GameInstallCommand.LinkAccount: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
            case global::MeldaRa.GameInstallCommand.UnlinkAccount: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
            case global::MeldaRa.GameInstallCommand.SetNickName: global::ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
            case global::MeldaRa.GameInstallCommand.GetLinkedAccount: global::ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
            // AddNew jumps to 15. Wire numbers 10 through 14 belong to no member, so the Read
            // below throws on them.
            case global::MeldaRa.GameInstallCommand.AddNew: global::ProtoBuf.ProtoWriter.WriteInt32(15, dest); break;
            // A cast integer outside the named members, such as (GameInstallCommand)42, throws
            // here instead of being written.
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }


    /// <summary>
    /// Any number without a case throws, so an unknown command never reaches the caller as a default
    /// value.
    /// </summary>
    private static global::MeldaRa.GameInstallCommand Read(global::MeldaRa.GameInstallCommand value, global::ProtoBuf.ProtoReader source)
    {
        // Trace: a varint of 15 returns AddNew, 4 returns FinishInstallAck, and 12 falls through
        // to the default and throws. The value parameter plays no part in the result.
        int number = source.ReadInt32();
        switch (number)
	    {
            case 0: return global::MeldaRa.GameInstallCommand.StartRequest;
            case 1: return global::MeldaRa.GameInstallCommand.ChunkSend;
            case 2: return global::MeldaRa.GameInstallCommand.ChunkReceived;
            case 3: return global::MeldaRa.GameInstallCommand.FinishInstallRequest;
            case 4: return global::MeldaRa.GameInstallCommand.FinishInstallAck;
            case 5: return global::MeldaRa.GameInstallCommand.Create;
            case 6: return global::MeldaRa.GameInstallCommand.LinkAccount;
            case 7: return global::MeldaRa.GameInstallCommand.UnlinkAccount;
            case 8: return global::MeldaRa.GameInstallCommand.SetNickName;
            case 9: return global::MeldaRa.GameInstallCommand.GetLinkedAccount;
            case 15: return global::MeldaRa.GameInstallCommand.AddNew;
            default:
                source.ThrowEnumException(typeof(global::MeldaRa.GameInstallCommand), number);
                return default(global::MeldaRa.GameInstallCommand);
        }
    }


    /// <summary>
    /// The statuses map 0..5, then the other members. Adding a member needs a new case both here
    /// and in Read, or writing it throws.
    /// </summary>
    private static void Write(global::MeldaRa.GameInstallResponseStatus value, global::ProtoBuf.ProtoWriter dest)
    {
        // The header is always written, so Success, mapped to 0 below, is sent explicitly and not
        // left for the reader to infer.
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch(value)
        {
            case global::MeldaRa.GameInstallResponseStatus.Success: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::MeldaRa.GameInstallResponseStatus.FailureGameNotFound: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            case global::MeldaRa.GameInstallResponseStatus.FailureUserNotFound: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
            case global::MeldaRa.GameInstallResponseStatus.FailureAccessDenied: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
            case global::MeldaRa.GameInstallResponseStatus.HashMismatch: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
            // FailureClientCompatibility takes 5 and the next member takes 7. Wire number 6 has no
            // member on either side.
            case global::MeldaRa.GameInstallResponseStatus.FailureClientCompatibility: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
            case global::MeldaRa.GameInstallResponseStatus.NickNameExists: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
            case global::MeldaRa.GameInstallResponseStatus.InvalidNickName: global::ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
            case global::MeldaRa.GameInstallResponseStatus.AlreadyLinked: global::ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
            case global::MeldaRa.GameInstallResponseStatus.LinkedAccountNotFound: global::ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
            case global::MeldaRa.GameInstallResponseStatus.FacebookAuthFailed: global::ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }


    /// <summary>
    /// Mirror of the table above. Trace: 10 returns LinkedAccountNotFound, while 6 and 12 both
    /// reach the default and throw. Both tables must change together, or one side rejects what the
    /// other sends.
    /// </summary>
    private static global::MeldaRa.GameInstallResponseStatus Read(global::MeldaRa.GameInstallResponseStatus value, global::ProtoBuf.ProtoReader source)
    {
        int number = source.ReadInt32();
        switch (number)
	    {
            case 0: return global::MeldaRa.GameInstallResponseStatus.Success;
            case 1: return global::MeldaRa.GameInstallResponseStatus.FailureGameNotFound;
            case 2: return global::MeldaRa.GameInstallResponseStatus.FailureUserNotFound;
            case 3: return global::MeldaRa.GameInstallResponseStatus.FailureAccessDenied;
            case 4: return global::MeldaRa.GameInstallResponseStatus.HashMismatch;
            case 5: return global::MeldaRa.GameInstallResponseStatus.FailureClientCompatibility;
            case 7: return global::MeldaRa.GameInstallResponseStatus.NickNameExists;
            case 8: return global::MeldaRa.GameInstallResponseStatus.InvalidNickName;
            case 9: return global::MeldaRa.GameInstallResponseStatus.AlreadyLinked;
            case 10: return global::MeldaRa.GameInstallResponseStatus.LinkedAccountNotFound;
            case 11: return global::MeldaRa.GameInstallResponseStatus.FacebookAuthFailed;
            default:
                source.ThrowEnumException(typeof(global::MeldaRa.GameInstallResponseStatus), number);
                return default(global::MeldaRa.GameInstallResponseStatus);
        }
    }


    /// <summary>
    /// The request kinds map 0..8, with Invalid as 0, then the other members. Because the header is
    /// always written, Invalid is sent explicitly rather than omitted.
    /// </summary>
    private static void Write(global::MeldaRa.PlayerDataRequestType value, global::ProtoBuf.ProtoWriter dest)
    {
        // The header is written for every value, including Invalid.
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch(value)
        {
            // Invalid is 0 and the remaining request kinds follow consecutively up to 17, with no
            // gaps in this table.
            case global::MeldaRa.PlayerDataRequestType.Invalid: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::MeldaRa.PlayerDataRequestType.BeginSession: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            case global::MeldaRa.PlayerDataRequestType.GoogleMerge: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
            case global::MeldaRa.PlayerDataRequestType.BuyCard: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
            case global::MeldaRa.PlayerDataRequestType.BuyDeck: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
            case global::MeldaRa.PlayerDataRequestType.BuyProduct: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
            case global::MeldaRa.PlayerDataRequestType.Championship: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
            case global::MeldaRa.PlayerDataRequestType.SelectCard: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
            case global::MeldaRa.PlayerDataRequestType.RestoreUser: global::ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
            case global::MeldaRa.PlayerDataRequestType.GetPlayerData: global::ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
            case global::MeldaRa.PlayerDataRequestType.GetFriends: global::ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
            case global::MeldaRa.PlayerDataRequestType.GetMessages: global::ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
            case global::MeldaRa.PlayerDataRequestType.GetGuildMessages: global::ProtoBuf.ProtoWriter.WriteInt32(12, dest); break;
            case global::MeldaRa.PlayerDataRequestType.PlayerSearch: global::ProtoBuf.ProtoWriter.WriteInt32(13, dest); break;
            case global::MeldaRa.PlayerDataRequestType.GameSearch: global::ProtoBuf.ProtoWriter.WriteInt32(14, dest); break;
            case global::MeldaRa.PlayerDataRequestType.GetPlayerQuests: global::ProtoBuf.ProtoWriter.WriteInt32(15, dest); break;
            case global::MeldaRa.PlayerDataRequestType.SetPortrait: global::ProtoBuf.ProtoWriter.WriteInt32(16, dest); break;
            case global::MeldaRa.PlayerDataRequestType.GetPersistentBuffs: global::ProtoBuf.ProtoWriter.WriteInt32(17, dest); break;
            // Any value outside the eighteen named members throws, so nothing beyond 17 is ever
            // written.
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }


    /// <summary>
    /// Listed numbers only. Anything else throws instead of falling back to Invalid.
    /// </summary>
    private static global::MeldaRa.PlayerDataRequestType Read(global::MeldaRa.PlayerDataRequestType value, global::ProtoBuf.ProtoReader source)
    {
        // Trace: a varint of 13 returns PlayerSearch, 0 returns Invalid, and 18 or any negative
        // number throws in the default branch.
        int number = source.ReadInt32();
        switch (number)
	    {
            case 0: return global::MeldaRa.PlayerDataRequestType.Invalid;
            case 1: return global::MeldaRa.PlayerDataRequestType.BeginSession;
            case 2: return global::MeldaRa.PlayerDataRequestType.GoogleMerge;
            case 3: return global::MeldaRa.PlayerDataRequestType.BuyCard;
            case 4: return global::MeldaRa.PlayerDataRequestType.BuyDeck;
            case 5: return global::MeldaRa.PlayerDataRequestType.BuyProduct;
            case 6: return global::MeldaRa.PlayerDataRequestType.Championship;
            case 7: return global::MeldaRa.PlayerDataRequestType.SelectCard;
            case 8: return global::MeldaRa.PlayerDataRequestType.RestoreUser;
            case 9: return global::MeldaRa.PlayerDataRequestType.GetPlayerData;
            case 10: return global::MeldaRa.PlayerDataRequestType.GetFriends;
            case 11: return global::MeldaRa.PlayerDataRequestType.GetMessages;
            case 12: return global::MeldaRa.PlayerDataRequestType.GetGuildMessages;
            case 13: return global::MeldaRa.PlayerDataRequestType.PlayerSearch;
            case 14: return global::MeldaRa.PlayerDataRequestType.GameSearch;
            case 15: return global::MeldaRa.PlayerDataRequestType.GetPlayerQuests;
            case 16: return global::MeldaRa.PlayerDataRequestType.SetPortrait;
            case 17: return global::MeldaRa.PlayerDataRequestType.GetPersistentBuffs;
            default:
                source.ThrowEnumException(typeof(global::MeldaRa.PlayerDataRequestType), number);
                return default(global::MeldaRa.PlayerDataRequestType);
        }
    }


    /// <summary>
    /// Writes fields 1, 3, 4, 5 and 6 in ascending order, and field 2 is never emitted. The value
    /// must be non-null, because calling GetType on null throws before anything is written.
    /// </summary>
    private static void Write(global::MeldaRa.ClientCard value, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is written. A subclass would lose its extra members silently, so it
        // is rejected with an exception instead.
        if (value.GetType() != typeof(global::MeldaRa.ClientCard)) TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.ClientCard), value.GetType());
        // Null strings are omitted, but an empty string is written and read back as empty. On
        // read, an absent field leaves the property as the instance already had it.
        if(value.Id != null)
        {
            // String is the length-delimited wire type, so the header is followed by the UTF-8
            // byte length and then the bytes.
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.Id, dest);
        }
        // The property is read once into a local, so the zero check and the write use the same
        // value.
        int level = value.Level;
        // Zero is the default and is not written. When reading into a passed-in instance, a
        // missing field 3 leaves its current Level untouched. So a Level of 5 is not reset to 0 by
        // a message written from a Level-0 card.
        if(level != 0)
        {
            // The level is a plain int32 varint. A level of 5 takes one byte, while a negative
            // level is sign-extended and takes ten bytes on the wire.
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(level, dest);
        }
        // Same null-means-absent rule as Id. Field 4 is written only when AbilityId has a value.
        if(value.AbilityId != null)
        {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.AbilityId, dest);
        }
        // AcquiredAt travels as text. No parsing or formatting happens here, so the peer receives
        // exactly the stored string.
        if(value.AcquiredAt != null)
        {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.AcquiredAt, dest);
        }
        // OwnerId is field 6, the last one written, which keeps the fields in ascending number
        // order.
        if(value.OwnerId != null)
        {
            ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.OwnerId, dest);
        }
    }


    /// <summary>
    /// The value is either null, for a fresh object, or an existing instance to merge into. Fields
    /// present on the wire overwrite its properties, and absent fields leave them as they were.
    /// </summary>
    private static global::MeldaRa.ClientCard Read(global::MeldaRa.ClientCard value, global::ProtoBuf.ProtoReader source)
    {
        // This holds the current field number, and the loop stops when it becomes 0.
        int field;
        // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop.
        while((field = source.ReadFieldHeader()) > 0)
            switch (field) {
            // Each case repeats the lazy-creation line, so whichever field arrives first creates
            // the instance.
            case 1:
                // The instance is created lazily on the first field and registered with
                // NoteObject. The reader can then track it as the current object for reference
                // handling.
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.ClientCard(), source);
                // Only a non-null result is assigned, so the guard never clears an existing Id.
                string id = source.ReadString();
                if(id != null) value.Id = id;
                break;
            // Field 3 is assigned with no guard. If a peer sends an explicit 0, Level is reset to
            // 0, even though the Write above never emits 0.
            case 3:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.ClientCard(), source);
                int level = source.ReadInt32();
                // If field 3 repeats, each occurrence overwrites Level, so the last one wins.
                value.Level = level;
                break;
            case 4:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.ClientCard(), source);
                string abilityId = source.ReadString();
                if(abilityId != null) value.AbilityId = abilityId;
                break;
            case 5:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.ClientCard(), source);
                string acquiredAt = source.ReadString();
                if(acquiredAt != null) value.AcquiredAt = acquiredAt;
                break;
            case 6:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.ClientCard(), source);
                string ownerId = source.ReadString();
                if(ownerId != null) value.OwnerId = ownerId;
                break;
            // The instance is created here as well, so a message holding only unknown fields still
            // yields a registered object.
            default:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.ClientCard(), source);
                // Unknown field numbers, including 2, which this type does not map, are skipped.
                // Data from peers with extra fields still reads, but those fields are dropped.
                source.SkipField();
                // The skipped field's bytes are consumed, and the loop continues with the next
                // header.
                break;
            }
        // An empty message still yields a new, registered instance, so Read never returns null.
        if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.ClientCard(), source);
        // When an instance was passed in, this is the same object, now updated in place, not a
        // copy.
        return value;
    }


    /// <summary>
    /// Field numbers 1..4 are fixed on the wire. Renaming properties is harmless, but renumbering
    /// breaks existing peers.
    /// </summary>
    private static void Write(global::MeldaRa.DeckChange value, global::ProtoBuf.ProtoWriter dest)
    {
        // As with ClientCard, a subclass instance is rejected, and a null value throws on GetType
        // before any output.
        if (value.GetType() != typeof(global::MeldaRa.DeckChange)) TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.DeckChange), value.GetType());
        if(value.CardId != null)
        {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.CardId, dest);
        }
        if(value.FromDeck != null)
        {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.FromDeck, dest);
        }
        if(value.ToDeck != null)
        {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.ToDeck, dest);
        }
        // On the wire Card's number is 3, per the table below, and Card is the value that is left
        // out. NonActive, whose wire number is 0, is therefore still sent explicitly.
        global::MeldaRa.DeckChangeType deckChangeType = value.DeckChangeType;
        // Card (0) is the default and is omitted. A reader starting from a fresh instance
        // relies on the property's own default for this case.
        if(deckChangeType != global::MeldaRa.DeckChangeType.Card)
        {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            switch(deckChangeType)
            {
                case global::MeldaRa.DeckChangeType.NonActive: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
                case global::MeldaRa.DeckChangeType.Active: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
                case global::MeldaRa.DeckChangeType.Aftercare: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                case global::MeldaRa.DeckChangeType.Card: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                case global::MeldaRa.DeckChangeType.Name: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                case global::MeldaRa.DeckChangeType.SetLeader: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, deckChangeType); break;
            }
        }
    }


    /// <summary>
    /// Reads fields 1 to 4 into a new or passed-in DeckChange, using the same merge rules as
    /// ClientCard: present fields overwrite, absent fields keep the instance's values.
    /// </summary>
    private static global::MeldaRa.DeckChange Read(global::MeldaRa.DeckChange value, global::ProtoBuf.ProtoReader source)
    {
        // The local keeps the last decoded value. If field 4 repeats, the last occurrence wins.
        global::MeldaRa.DeckChangeType deckChangeType = default(global::MeldaRa.DeckChangeType);
        int field;
        while((field = source.ReadFieldHeader()) > 0)
            switch (field) {
            case 1:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.DeckChange(), source);
                string cardId = source.ReadString();
                if(cardId != null) value.CardId = cardId;
                break;
            case 2:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.DeckChange(), source);
                string fromDeck = source.ReadString();
                if(fromDeck != null) value.FromDeck = fromDeck;
                break;
            case 3:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.DeckChange(), source);
                string toDeck = source.ReadString();
                if(toDeck != null) value.ToDeck = toDeck;
                break;
            case 4:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.DeckChange(), source);
                // Only the listed numbers are accepted. An unknown deck change type throws before
                // the property is assigned.
                int deckChangeNumber = source.ReadInt32();
                // Trace: 0 gives NonActive, 3 gives Card, 5 gives SetLeader, and 6 throws. This
                // table has to stay the exact inverse of the one in Write.
                switch (deckChangeNumber)
	            {
                    case 0: deckChangeType = global::MeldaRa.DeckChangeType.NonActive; break;
                    case 1: deckChangeType = global::MeldaRa.DeckChangeType.Active; break;
                    case 2: deckChangeType = global::MeldaRa.DeckChangeType.Aftercare; break;
                    case 3: deckChangeType = global::MeldaRa.DeckChangeType.Card; break;
                    case 4: deckChangeType = global::MeldaRa.DeckChangeType.Name; break;
                    case 5: deckChangeType = global::MeldaRa.DeckChangeType.SetLeader; break;
                    default: source.ThrowEnumException(typeof(global::MeldaRa.DeckChangeType), deckChangeNumber); break;
                }
                // This is reached only after a successful mapping. An unknown number has already
                // thrown, so the property is never set to a partial value.
                value.DeckChangeType = deckChangeType;
                break;
            default:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.DeckChange(), source);
                source.SkipField();
                break;
            }
        // A zero-length deck change still returns a registered instance, which keeps the caller
        // free of null checks.
        if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.DeckChange(), source);
        return value;
    }


    /// <summary>
    /// Fields are written in the order 1, 2, 3, 4, 5. The two lists are written as repeated
    /// entries, each with its own header, and the three enums are skipped when they hold their
    /// omitted value.
    /// </summary>
    private static void Write(global::MeldaRa.GameSearchSpec value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::MeldaRa.GameSearchSpec)) TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.GameSearchSpec), value.GetType());
        // None is the skipped value, and its wire number is 3. ManyVsMany, wire 0, is still
        // written explicitly.
        global::MeldaRa.GameType gameType = value.GameType;
        // None (0) is not written. On read, the property stays at whatever the instance
        // already holds.
        if(gameType != global::MeldaRa.GameType.None)
        {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch(gameType)
            {
                case global::MeldaRa.GameType.ManyVsMany: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
                case global::MeldaRa.GameType.Agent: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
                case global::MeldaRa.GameType.WithEncounters: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                case global::MeldaRa.GameType.None: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                case global::MeldaRa.GameType.Pvp: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                case global::MeldaRa.GameType.Pve: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
                // After Pve at 5 the table jumps to 9. Wire numbers 6 to 8 have no member, and the
                // Read below throws on them.
                case global::MeldaRa.GameType.NoGame: global::ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
                case global::MeldaRa.GameType.CoOp: global::ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
                case global::MeldaRa.GameType.Boss: global::ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
                case global::MeldaRa.GameType.GuildBattle: global::ProtoBuf.ProtoWriter.WriteInt32(12, dest); break;
                case global::MeldaRa.GameType.PVP_DEATHMATCH: global::ProtoBuf.ProtoWriter.WriteInt32(13, dest); break;
                case global::MeldaRa.GameType.Path: global::ProtoBuf.ProtoWriter.WriteInt32(14, dest); break;
                case global::MeldaRa.GameType.PveCoop: global::ProtoBuf.ProtoWriter.WriteInt32(15, dest); break;
                case global::MeldaRa.GameType.PveSingle: global::ProtoBuf.ProtoWriter.WriteInt32(16, dest); break;
                case global::MeldaRa.GameType.Pvp2: global::ProtoBuf.ProtoWriter.WriteInt32(17, dest); break;
                case global::MeldaRa.GameType.QuestMode: global::ProtoBuf.ProtoWriter.WriteInt32(18, dest); break;
                case global::MeldaRa.GameType.RaidMode: global::ProtoBuf.ProtoWriter.WriteInt32(19, dest); break;
                case global::MeldaRa.GameType.SinglePlayer: global::ProtoBuf.ProtoWriter.WriteInt32(20, dest); break;
                case global::MeldaRa.GameType.Solo: global::ProtoBuf.ProtoWriter.WriteInt32(21, dest); break;
                case global::MeldaRa.GameType.Unreal: global::ProtoBuf.ProtoWriter.WriteInt32(22, dest); break;
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, gameType); break;
            }
        }
        // A null list and an empty list both write nothing. After a round trip into a fresh
        // instance, Encounters is whatever the constructor leaves, not necessarily an empty list.
        if(value.Encounters != null)
        {
            // Each encounter string becomes its own field-2 record. For example, ["a","b"]
            // produces two headers, each followed by a one-character string.
            IEnumerator<string> encounterEnumerator = value.Encounters.GetEnumerator();
            // Calling MoveNext before the do/while makes this behave like a plain while loop: an
            // empty list writes nothing and a one-item list writes one record.
            if(encounterEnumerator.MoveNext())
                do
		        {
                    string item = encounterEnumerator.Current;
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item, dest);
                } while (encounterEnumerator.MoveNext());
        }
        // Zone is a single optional string, omitted when null, just like the card's string fields.
        if(value.Zone != null)
        {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(value.Zone, dest);
        }
        // Sub types are enumerated the same way as encounters, so an empty or null list leaves
        // field 4 off the wire entirely.
        if(value.GameSubTypes != null)
        {
            IEnumerator<global::MeldaRa.GameSubType> subTypeEnumerator = value.GameSubTypes.GetEnumerator();
            if(subTypeEnumerator.MoveNext())
                do
		        {
                    global::MeldaRa.GameSubType item = subTypeEnumerator.Current;
                    // One header per sub type, unpacked. Three sub types produce three field-4
                    // varints.
                    ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    switch(item)
                    {
                        case global::MeldaRa.GameSubType.Regular: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
                        case global::MeldaRa.GameSubType.DeckTesting: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
                        case global::MeldaRa.GameSubType.Championship: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                        case global::MeldaRa.GameSubType.Team: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                        case global::MeldaRa.GameSubType.Public: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                        case global::MeldaRa.GameSubType.Invite: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
                        case global::MeldaRa.GameSubType.Guild: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
                        case global::MeldaRa.GameSubType.GuildScheduled: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
                        // None jumps to 12, after GuildScheduled at 7. Wire numbers 8 to 11 belong
                        // to no sub type.
                        case global::MeldaRa.GameSubType.None: global::ProtoBuf.ProtoWriter.WriteInt32(12, dest); break;
                        case global::MeldaRa.GameSubType.Achievement: global::ProtoBuf.ProtoWriter.WriteInt32(13, dest); break;
                        case global::MeldaRa.GameSubType.Normal: global::ProtoBuf.ProtoWriter.WriteInt32(14, dest); break;
                        case global::MeldaRa.GameSubType.Special: global::ProtoBuf.ProtoWriter.WriteInt32(15, dest); break;
                        case global::MeldaRa.GameSubType.KIM_GUILD_WAR: global::ProtoBuf.ProtoWriter.WriteInt32(16, dest); break;
                        case global::MeldaRa.GameSubType.PVP_STREET_FIGHT: global::ProtoBuf.ProtoWriter.WriteInt32(17, dest); break;
                        default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, item); break;
                    }
                } while (subTypeEnumerator.MoveNext());
        }
        // The search type is read once into a local, so the skip check and the switch see the same
        // value.
        global::MeldaRa.GameSearchType gameSearchType = value.GameSearchType;
        // Any (0) is omitted, like the other default enum values.
        if(gameSearchType != global::MeldaRa.GameSearchType.Any)
        {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            switch(gameSearchType)
            {
                case global::MeldaRa.GameSearchType.NonRanked: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
                case global::MeldaRa.GameSearchType.Ranked: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
                case global::MeldaRa.GameSearchType.Any: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                case global::MeldaRa.GameSearchType.GroupFinder: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, gameSearchType); break;
            }
        }
    }


    /// <summary>
    /// Reads the spec into a new or existing instance. Scalars overwrite, lists append, and every
    /// enum field throws on a number missing from its table.
    /// </summary>
    private static global::MeldaRa.GameSearchSpec Read(global::MeldaRa.GameSearchSpec value, global::ProtoBuf.ProtoReader source)
    {
        // These locals hold the last decoded enum values. Repeated scalar fields overwrite, so the
        // last one wins.
        global::MeldaRa.GameType gameType = default(global::MeldaRa.GameType);
        global::MeldaRa.GameSubType gameSubType = default(global::MeldaRa.GameSubType);
        global::MeldaRa.GameSearchType gameSearchType = default(global::MeldaRa.GameSearchType);
        int field;
        while((field = source.ReadFieldHeader()) > 0)
            switch (field) {
            case 1:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.GameSearchSpec(), source);
                // Only the listed numbers are accepted for the game type. Other numbers throw
                // before the property is touched.
                int gameTypeNumber = source.ReadInt32();
                // Trace: 4 gives Pvp, 3 gives None, 22 gives Unreal, and 7 throws because the
                // table has no entry between 5 and 9.
                switch (gameTypeNumber)
	            {
                    case 0: gameType = global::MeldaRa.GameType.ManyVsMany; break;
                    case 1: gameType = global::MeldaRa.GameType.Agent; break;
                    case 2: gameType = global::MeldaRa.GameType.WithEncounters; break;
                    case 3: gameType = global::MeldaRa.GameType.None; break;
                    case 4: gameType = global::MeldaRa.GameType.Pvp; break;
                    case 5: gameType = global::MeldaRa.GameType.Pve; break;
                    case 9: gameType = global::MeldaRa.GameType.NoGame; break;
                    case 10: gameType = global::MeldaRa.GameType.CoOp; break;
                    case 11: gameType = global::MeldaRa.GameType.Boss; break;
                    case 12: gameType = global::MeldaRa.GameType.GuildBattle; break;
                    case 13: gameType = global::MeldaRa.GameType.PVP_DEATHMATCH; break;
                    case 14: gameType = global::MeldaRa.GameType.Path; break;
                    case 15: gameType = global::MeldaRa.GameType.PveCoop; break;
                    case 16: gameType = global::MeldaRa.GameType.PveSingle; break;
                    case 17: gameType = global::MeldaRa.GameType.Pvp2; break;
                    case 18: gameType = global::MeldaRa.GameType.QuestMode; break;
                    case 19: gameType = global::MeldaRa.GameType.RaidMode; break;
                    case 20: gameType = global::MeldaRa.GameType.SinglePlayer; break;
                    case 21: gameType = global::MeldaRa.GameType.Solo; break;
                    case 22: gameType = global::MeldaRa.GameType.Unreal; break;
                    default: source.ThrowEnumException(typeof(global::MeldaRa.GameType), gameTypeNumber); break;
                }
                // The property is set only after a successful mapping, so an unknown game type
                // leaves it unchanged.
                value.GameType = gameType;
                break;
            case 2:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.GameSearchSpec(), source);
                // The current list is captured first. The check below then tells whether the
                // instance already had a list or one must be created.
                List<string> existingEncounters = value.Encounters;
                List<string> encounters = existingEncounters;
                // An existing list is reused, so incoming entries are appended to what the
                // instance already holds rather than replacing it. Reading "a","b" into a spec
                // that already holds ["x"] gives ["x","a","b"].
                if(existingEncounters == null) encounters = new List<string>();
                // This is the field number of the header just read, which is 2 here. It is reused
                // to recognise the consecutive repeats that follow.
                int fieldNumber = source.FieldNumber;
                // TryReadFieldHeader consumes the next header only if it repeats this field
                // number. Consecutive encounter entries are drained here without re-entering the
                // outer switch. Entries split by other fields still append, because each run lands
                // in the same list.
                do { encounters.Add(source.ReadString()); } while (source.TryReadFieldHeader(fieldNumber));
                // The setter is called only when a new list was created. A reused list was filled
                // in place and needs no reassignment.
                existingEncounters = existingEncounters == encounters ? null : encounters;
                // This runs only on the path where the instance had no list, so the new list is
                // installed exactly once per run.
                if(existingEncounters != null) value.Encounters = existingEncounters;
                break;
            case 3:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.GameSearchSpec(), source);
                // A repeated field 3 overwrites Zone, so the last zone on the wire wins.
                string zone = source.ReadString();
                if(zone != null) value.Zone = zone;
                break;
            case 4:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.GameSearchSpec(), source);
                // The same reuse-or-create pattern as encounters. A spec that already holds sub
                // types gets the incoming ones appended after them.
                List<global::MeldaRa.GameSubType> existingSubTypes = value.GameSubTypes;
                List<global::MeldaRa.GameSubType> subTypes = existingSubTypes;
                if(existingSubTypes == null) subTypes = new List<global::MeldaRa.GameSubType>();
                // Two wire forms are accepted for field 4. A String wire type means a packed block
                // of varints, read until the sub-item ends. Any other wire type means one varint
                // per field header. The writer below only emits the unpacked form, but peers may
                // send either.
                if(source.WireType != global::ProtoBuf.WireType.String)
		        {
                    // This is 4, the header number that TryReadFieldHeader must match for the next
                    // unpacked sub type to be taken in this loop.
                    int subTypeFieldNumber = source.FieldNumber;
                    do {
                        // Trace: three consecutive field-4 varints 0, 2 and 13 append Regular,
                        // Championship and Achievement, in that order.
                        int subTypeNumber = source.ReadInt32();
                        switch (subTypeNumber)
	                    {
                            case 0: subTypes.Add(global::MeldaRa.GameSubType.Regular); break;
                            case 1: subTypes.Add(global::MeldaRa.GameSubType.DeckTesting); break;
                            case 2: subTypes.Add(global::MeldaRa.GameSubType.Championship); break;
                            case 3: subTypes.Add(global::MeldaRa.GameSubType.Team); break;
                            case 4: subTypes.Add(global::MeldaRa.GameSubType.Public); break;
                            case 5: subTypes.Add(global::MeldaRa.GameSubType.Invite); break;
                            case 6: subTypes.Add(global::MeldaRa.GameSubType.Guild); break;
                            case 7: subTypes.Add(global::MeldaRa.GameSubType.GuildScheduled); break;
                            case 12: subTypes.Add(global::MeldaRa.GameSubType.None); break;
                            case 13: subTypes.Add(global::MeldaRa.GameSubType.Achievement); break;
                            case 14: subTypes.Add(global::MeldaRa.GameSubType.Normal); break;
                            case 15: subTypes.Add(global::MeldaRa.GameSubType.Special); break;
                            case 16: subTypes.Add(global::MeldaRa.GameSubType.KIM_GUILD_WAR); break;
                            case 17: subTypes.Add(global::MeldaRa.GameSubType.PVP_STREET_FIGHT); break;
                            default: source.ThrowEnumException(typeof(global::MeldaRa.GameSubType), subTypeNumber); subTypes.Add(gameSubType); break;
                        }
                    } while (source.TryReadFieldHeader(subTypeFieldNumber));
                } else {
                    // The token from StartSubItem must go back to EndSubItem. Without it, the
                    // reader's position and length limit would not return to the enclosing
                    // message.
                    var token = ProtoReader.StartSubItem(source);
                    // This keeps reading while bytes remain inside the packed block. For example,
                    // a two-byte block 0x01 0x05 appends DeckTesting and then Invite, and the loop
                    // stops.
                    while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                    {
                        int subTypeNumber = source.ReadInt32();
                        switch (subTypeNumber)
	                    {
                            case 0: subTypes.Add(global::MeldaRa.GameSubType.Regular); break;
                            case 1: subTypes.Add(global::MeldaRa.GameSubType.DeckTesting); break;
                            case 2: subTypes.Add(global::MeldaRa.GameSubType.Championship); break;
                            case 3: subTypes.Add(global::MeldaRa.GameSubType.Team); break;
                            case 4: subTypes.Add(global::MeldaRa.GameSubType.Public); break;
                            case 5: subTypes.Add(global::MeldaRa.GameSubType.Invite); break;
                            case 6: subTypes.Add(global::MeldaRa.GameSubType.Guild); break;
                            case 7: subTypes.Add(global::MeldaRa.GameSubType.GuildScheduled); break;
                            case 12: subTypes.Add(global::MeldaRa.GameSubType.None); break;
                            case 13: subTypes.Add(global::MeldaRa.GameSubType.Achievement); break;
                            case 14: subTypes.Add(global::MeldaRa.GameSubType.Normal); break;
                            case 15: subTypes.Add(global::MeldaRa.GameSubType.Special); break;
                            case 16: subTypes.Add(global::MeldaRa.GameSubType.KIM_GUILD_WAR); break;
                            case 17: subTypes.Add(global::MeldaRa.GameSubType.PVP_STREET_FIGHT); break;
                            default: source.ThrowEnumException(typeof(global::MeldaRa.GameSubType), subTypeNumber); subTypes.Add(gameSubType); break;
                        }
                    }
                    // Restores the reader to the enclosing spec, so the outer loop's next
                    // ReadFieldHeader sees the field that follows the packed block.
                    ProtoReader.EndSubItem(token, source);
                }
                // Same rule as for encounters: assign only a newly created list. A reused list
                // already holds the appended sub types.
                existingSubTypes = existingSubTypes == subTypes ? null : subTypes;
                if(existingSubTypes != null) value.GameSubTypes = existingSubTypes;
                break;
            case 5:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.GameSearchSpec(), source);
                // Only the listed numbers are accepted. Anything else throws, leaving GameSearchType
                // unchanged.
                int searchTypeNumber = source.ReadInt32();
                // Trace: 0 gives NonRanked, 1 gives Ranked, 2 gives Any, 3 gives GroupFinder, and
                // 4 or higher throws.
                switch (searchTypeNumber)
	            {
                    case 0: gameSearchType = global::MeldaRa.GameSearchType.NonRanked; break;
                    case 1: gameSearchType = global::MeldaRa.GameSearchType.Ranked; break;
                    case 2: gameSearchType = global::MeldaRa.GameSearchType.Any; break;
                    case 3: gameSearchType = global::MeldaRa.GameSearchType.GroupFinder; break;
                    default: source.ThrowEnumException(typeof(global::MeldaRa.GameSearchType), searchTypeNumber); break;
                }
                // The last field 5 on the wire decides the final value, because each occurrence
                // reassigns the property.
                value.GameSearchType = gameSearchType;
                break;
            default:
                if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.GameSearchSpec(), source);
                source.SkipField();
                break;
            }
        // An empty spec message still produces a new registered instance, with lists and enums
        // left at the constructor's values.
        if(value == null) ProtoReader.NoteObject(value = new global::MeldaRa.GameSearchSpec(), source);
        return value;
    }


    /// <summary>
    /// Field 1, varint, always written, so Success (0) appears explicitly on the wire.
    /// </summary>
    private static void Write(global::MeldaRa.PlayerDataResponseResult value, global::ProtoBuf.ProtoWriter dest)
    {
        // Uses the same bare-enum layout as the other response enums, with one unconditional
        // field-1 varint.
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch(value)
        {
            case global::MeldaRa.PlayerDataResponseResult.Success: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
            case global::MeldaRa.PlayerDataResponseResult.FailureAuthentication: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
            // Wire numbers 2 and 4 are skipped: FailureAuthentication is 1, Failure is 3 and OK is
            // 5.
            case global::MeldaRa.PlayerDataResponseResult.Failure: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
            case global::MeldaRa.PlayerDataResponseResult.OK: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
            default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }


    /// <summary>
    /// Numbers without a case throw rather than mapping to Success.
    /// </summary>
    private static global::MeldaRa.PlayerDataResponseResult Read(global::MeldaRa.PlayerDataResponseResult value, global::ProtoBuf.ProtoReader source)
    {
        // Trace: 5 returns OK, 3 returns Failure, and 2 or 4 reach the default and throw, matching
        // the gaps left by Write.
        int number = source.ReadInt32();
        switch (number)
	    {
            case 0: return global::MeldaRa.PlayerDataResponseResult.Success;
            case 1: return global::MeldaRa.PlayerDataResponseResult.FailureAuthentication;
            case 3: return global::MeldaRa.PlayerDataResponseResult.Failure;
            case 5: return global::MeldaRa.PlayerDataResponseResult.OK;
            default:
                source.ThrowEnumException(typeof(global::MeldaRa.PlayerDataResponseResult), number);
                return default(global::MeldaRa.PlayerDataResponseResult);
        }
    }

}
