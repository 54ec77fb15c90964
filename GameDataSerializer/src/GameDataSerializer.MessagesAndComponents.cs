using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class GameDataSerializer : TypeModel
{
    /// <summary>
    /// Writes the request's enum as field 1 and InstallId as field 2. The exact-type check runs
    /// before any byte is written, so a subclass is refused outright rather than sent with only the
    /// base members. An enum at its zero value and a null InstallId produce no bytes, so an
    /// all-default request encodes as an empty message and reads back identical.
    /// </summary>
    private static void Write(MeldaRa.AuthenticationRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.AuthenticationRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.AuthenticationRequest), obj.GetType());
        // Example: an AuthenticationType whose numeric value is 2 becomes header byte 0x08 (field
        // 1 shifted left three bits, wire type 0 for varint) followed by the varint 0x02.
        if (obj.AuthenticationType != default(MeldaRa.AuthenticationType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.AuthenticationType, dest); }
        if (obj.InstallId != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.InstallId, dest); }
    }

    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which happens at the end of the stream or at
    /// the end of the enclosing block that StartSubItem opened. Field 1 is cast straight to
    /// AuthenticationType with no range check, so a number the enum does not define is kept as is
    /// rather than rejected.
    /// </summary>
    private static MeldaRa.AuthenticationRequest Read(MeldaRa.AuthenticationRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // The instance is created only once a field is actually present and is handed to
            // NoteObject at once, so the reader has the object registered before any member is
            // set; a caller that passes its own instance skips this and has fields written
            // straight into it.
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.AuthenticationRequest(), source);
            switch (field)
            {
                case 1: obj.AuthenticationType = (MeldaRa.AuthenticationType)source.ReadInt32(); break;
                case 2: obj.InstallId = source.ReadString(); break;
                // SkipField uses the wire type in the header to step over the value, so fields
                // from a sender with extra numbers are dropped without breaking the read of the
                // rest of the message.
                default: source.SkipField(); break;
            }
        }
        // obj can still be null here only when no field header was read at all; creating it now
        // means an empty message returns a default AuthenticationRequest and never null.
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.AuthenticationRequest(), source);
        return obj;
    }

    /// <summary>
    /// Success is written only when true and Reason only when its numeric value is non-zero, so a
    /// failed response with the zero reason encodes as nothing at all and reads back as Success
    /// false with the zero reason.
    /// </summary>
    private static void Write(MeldaRa.AuthenticationResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.AuthenticationResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.AuthenticationResponse), obj.GetType());
        // Example: Success true gives bytes 0x08 0x01; false gives no bytes, and the reader leaves
        // the member at false.
        if (obj.Success) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.Success, dest); }
        if (obj.Reason != default(MeldaRa.AuthenticationResponse.FailureReason)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.Reason, dest); }
    }

    /// <summary>
    /// Mirrors Write: field 1 goes to Success, field 2 is cast to FailureReason without checking
    /// that the number is a defined member, and a repeated field keeps the last value read.
    /// </summary>
    private static MeldaRa.AuthenticationResponse Read(MeldaRa.AuthenticationResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.AuthenticationResponse(), source);
            switch (field)
            {
                case 1: obj.Success = source.ReadBoolean(); break;
                case 2: obj.Reason = (MeldaRa.AuthenticationResponse.FailureReason)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.AuthenticationResponse(), source);
        return obj;
    }

    /// <summary>
    /// Nests the GameInstall as field 2. StartSubItem opens a length-delimited block and returns a
    /// token that EndSubItem needs to close it, so the pair must always surround exactly one nested
    /// Write; the command enum goes first as field 1 when non-zero.
    /// </summary>
    private static void Write(MeldaRa.GameInstallRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameInstallRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameInstallRequest), obj.GetType());
        if (obj.GameInstallCommand != default(MeldaRa.GameInstallCommand)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameInstallCommand, dest); }
        if (obj.GameInstall != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameInstall, dest); Write(obj.GameInstall, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Builds a GameInstallRequest from field 1 (the command enum, cast without range check) and
    /// field 2 (the nested GameInstall); fields may arrive in any order and other numbers are
    /// skipped.
    /// </summary>
    private static MeldaRa.GameInstallRequest Read(MeldaRa.GameInstallRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameInstallRequest(), source);
            switch (field)
            {
                case 1: obj.GameInstallCommand = (MeldaRa.GameInstallCommand)source.ReadInt32(); break;
                // The current GameInstall is passed to the nested Read, so if field 2 appears
                // twice the second block merges into the object built from the first instead of
                // replacing it; StartSubItem bounds the inner loop to this block's length.
                case 2: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameInstall = Read(obj.GameInstall, source); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameInstallRequest(), source);
        return obj;
    }

    /// <summary>
    /// Same shape as the request but with the status enum inserted as field 2, which moves
    /// GameInstall to field 3; the reader matches numbers, not member order, so any renumbering
    /// here must be mirrored in Read(GameInstallResponse).
    /// </summary>
    private static void Write(MeldaRa.GameInstallResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameInstallResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameInstallResponse), obj.GetType());
        if (obj.GameInstallCommand != default(MeldaRa.GameInstallCommand)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameInstallCommand, dest); }
        if (obj.GameInstallResponseStatus != default(MeldaRa.GameInstallResponseStatus)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameInstallResponseStatus, dest); }
        if (obj.GameInstall != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameInstall, dest); Write(obj.GameInstall, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Reads command, status and nested GameInstall by number; a scalar that appears twice keeps
    /// the last value, and the nested block merges into any GameInstall already present.
    /// </summary>
    private static MeldaRa.GameInstallResponse Read(MeldaRa.GameInstallResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameInstallResponse(), source);
            switch (field)
            {
                case 1: obj.GameInstallCommand = (MeldaRa.GameInstallCommand)source.ReadInt32(); break;
                case 2: obj.GameInstallResponseStatus = (MeldaRa.GameInstallResponseStatus)source.ReadInt32(); break;
                case 3: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameInstall = Read(obj.GameInstall, source); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameInstallResponse(), source);
        return obj;
    }

    /// <summary>
    /// Account carries no fields in this model: after the exact-type check nothing is written, so
    /// it always travels as an empty message, or as a zero-length block when nested.
    /// </summary>
    private static void Write(MeldaRa.Account obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Account)) ThrowUnexpectedSubtype(typeof(MeldaRa.Account), obj.GetType());
    }

    /// <summary>
    /// Every field found is skipped with its value, so the result is a new Account, or the supplied
    /// one unchanged, whatever the payload held.
    /// </summary>
    private static MeldaRa.Account Read(MeldaRa.Account obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Account(), source);
            switch (field)
            {
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Account(), source);
        return obj;
    }

    /// <summary>
    /// Writes the request kind, an optional nested tileSwap and four plain values numbered 3 to 6.
    /// Strings are omitted only when null, so an empty string is still written as a zero-length
    /// field and reads back as an empty string, not null.
    /// </summary>
    private static void Write(MeldaRa.GameRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameRequest), obj.GetType());
        if (obj.requestType != default(MeldaRa.GameRequest.RequestType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.requestType, dest); }
        if (obj.tileSwap != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.tileSwap, dest); Write(obj.tileSwap, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.SwapToken != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.SwapToken, dest); }
        // Example: TargetId 5 is written as header 0x20 (field 4, varint) then 0x05; a negative
        // TargetId is still written, taking ten bytes because a negative 32-bit value is
        // sign-extended to 64 bits in a varint.
        if (obj.TargetId != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.TargetId, dest); }
        if (obj.ExecutiveId != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.ExecutiveId, dest); }
        if (obj.BoardsVerificationHash != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(obj.BoardsVerificationHash, dest); }
    }

    /// <summary>
    /// Fills requestType, tileSwap, SwapToken, TargetId, ExecutiveId and BoardsVerificationHash
    /// from fields 1 to 6; the enum cast accepts any number and tileSwap merges into an existing
    /// value.
    /// </summary>
    private static MeldaRa.GameRequest Read(MeldaRa.GameRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameRequest(), source);
            switch (field)
            {
                case 1: obj.requestType = (MeldaRa.GameRequest.RequestType)source.ReadInt32(); break;
                case 2: { SubItemToken token = ProtoReader.StartSubItem(source); obj.tileSwap = Read(obj.tileSwap, source); ProtoReader.EndSubItem(token, source); break; }
                case 3: obj.SwapToken = source.ReadString(); break;
                case 4: obj.TargetId = source.ReadInt32(); break;
                case 5: obj.ExecutiveId = source.ReadString(); break;
                case 6: obj.BoardsVerificationHash = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameRequest(), source);
        return obj;
    }

    /// <summary>
    /// Writes x as field 1 and y as field 2, each only when non-zero, and makes no exact-type
    /// check; the point (0, 0) therefore has an empty body.
    /// </summary>
    private static void Write(MeldaRa.Point2D obj, ProtoWriter dest)
    {
        // A value type: it is written whole, even at its default, like ClientTileSwap writes it.
        if (obj.x != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.x, dest); }
        // Example: the point (3, 0) gives only the bytes 0x08 0x03; y is left out and reads back
        // as 0.
        if (obj.y != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.y, dest); }
    }

    /// <summary>
    /// The point arrives by value, so the fields are set on a local copy that must be returned and
    /// assigned back by the caller, as the coords, From and To cases do. No object is created or
    /// noted, and an empty block returns the copy unchanged.
    /// </summary>
    private static MeldaRa.Point2D Read(MeldaRa.Point2D obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1: obj.x = source.ReadInt32(); break;
                case 2: obj.y = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        return obj;
    }

    /// <summary>
    /// The widest game message: enums and ints as varints, GameStartTime as an 8-byte double under
    /// Fixed64, six optional nested messages, and ClientBoards as a repeated field with one header
    /// per board rather than one packed block. A null and an empty board list both write nothing,
    /// so the reader sees no difference and leaves ClientBoards as it was.
    /// </summary>
    private static void Write(MeldaRa.GameResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameResponse), obj.GetType());
        if (obj.responseType != default(MeldaRa.GameResponse.ResponseType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.responseType, dest); }
        if (obj.result != default(MeldaRa.GameResponse.Result)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.result, dest); }
        if (obj.GameEntityId != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.GameEntityId, dest); }
        if (obj.ClientGame != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.ClientGame, dest); Write(obj.ClientGame, dest); ProtoWriter.EndSubItem(token, dest); }
        // Boards are written in list order, and the reader appends them in the same order, so
        // index positions survive the round trip.
        if (obj.ClientBoards != null)
            foreach (var item in obj.ClientBoards) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.TileUpdates != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.TileUpdates, dest); Write(obj.TileUpdates, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.SwapToken != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(obj.SwapToken, dest); }
        // The test against 0 also drops -0.0, since -0.0 == 0 in C#, while NaN compares unequal
        // and is written.
        if (obj.GameStartTime != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Fixed64, dest); ProtoWriter.WriteDouble(obj.GameStartTime, dest); }
        if (obj.GameState != default(MeldaRa.GameState)) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameState, dest); }
        if (obj.DeckData != null) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.DeckData, dest); Write(obj.DeckData, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.DeckSlotCounters != null) { ProtoWriter.WriteFieldHeader(11, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.DeckSlotCounters, dest); Write(obj.DeckSlotCounters, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.CardPlayed != null) { ProtoWriter.WriteFieldHeader(12, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.CardPlayed, dest); Write(obj.CardPlayed, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.TutorialPhase != 0) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.TutorialPhase, dest); }
    }

    /// <summary>
    /// Rebuilds the response field by field; single nested messages merge into whatever the
    /// supplied instance already holds, while each field 5 block becomes a new ClientBoard added to
    /// the list.
    /// </summary>
    private static MeldaRa.GameResponse Read(MeldaRa.GameResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameResponse(), source);
            switch (field)
            {
                case 1: obj.responseType = (MeldaRa.GameResponse.ResponseType)source.ReadInt32(); break;
                case 2: obj.result = (MeldaRa.GameResponse.Result)source.ReadInt32(); break;
                case 3: obj.GameEntityId = source.ReadInt32(); break;
                case 4: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ClientGame = Read(obj.ClientGame, source); ProtoReader.EndSubItem(token, source); break; }
                // The list is created on the first board; the typed null selects the ClientBoard
                // overload and forces a fresh object per element instead of merging into an
                // earlier one. A supplied instance with boards already in its list gets the
                // incoming boards appended after them.
                case 5: { if (obj.ClientBoards == null) obj.ClientBoards = new List<MeldaRa.ClientModels.ClientBoard>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.ClientBoards.Add(Read((MeldaRa.ClientModels.ClientBoard)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 6: { SubItemToken token = ProtoReader.StartSubItem(source); obj.TileUpdates = Read(obj.TileUpdates, source); ProtoReader.EndSubItem(token, source); break; }
                case 7: obj.SwapToken = source.ReadString(); break;
                // Read as a double to match the Fixed64 header that Write gives field 8; a sender
                // using another wire type for this number would not match.
                case 8: obj.GameStartTime = source.ReadDouble(); break;
                case 9: obj.GameState = (MeldaRa.GameState)source.ReadInt32(); break;
                case 10: { SubItemToken token = ProtoReader.StartSubItem(source); obj.DeckData = Read(obj.DeckData, source); ProtoReader.EndSubItem(token, source); break; }
                case 11: { SubItemToken token = ProtoReader.StartSubItem(source); obj.DeckSlotCounters = Read(obj.DeckSlotCounters, source); ProtoReader.EndSubItem(token, source); break; }
                case 12: { SubItemToken token = ProtoReader.StartSubItem(source); obj.CardPlayed = Read(obj.CardPlayed, source); ProtoReader.EndSubItem(token, source); break; }
                case 13: obj.TutorialPhase = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameResponse(), source);
        return obj;
    }

    /// <summary>
    /// Writes Number as field 1 and each monster as its own field 3 block; number 2 is not used, so
    /// a field 2 from another sender is skipped by Read.
    /// </summary>
    private static void Write(MeldaRa.ClientModels.ClientWave obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.ClientModels.ClientWave)) ThrowUnexpectedSubtype(typeof(MeldaRa.ClientModels.ClientWave), obj.GetType());
        if (obj.Number != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Number, dest); }
        // Monsters must hold no null element, because Write(ClientMonster) calls GetType on its
        // argument before writing anything.
        if (obj.Monsters != null)
            foreach (var item in obj.Monsters) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Each field 3 block appends one new ClientMonster, so a wave written with three monsters
    /// reads back with three entries in the same order, after any already in a supplied list.
    /// </summary>
    private static MeldaRa.ClientModels.ClientWave Read(MeldaRa.ClientModels.ClientWave obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientModels.ClientWave(), source);
            switch (field)
            {
                case 1: obj.Number = source.ReadInt32(); break;
                case 3: { if (obj.Monsters == null) obj.Monsters = new List<MeldaRa.ClientModels.ClientMonster>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.Monsters.Add(Read((MeldaRa.ClientModels.ClientMonster)null, source)); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientModels.ClientWave(), source);
        return obj;
    }

    /// <summary>
    /// Writes ten members; Health and BaseHealth are 4-byte floats under Fixed32 and the numbering
    /// jumps from 7 to 10, leaving 8 and 9 unused. A monster whose Health is exactly 0 omits field
    /// 4 and reads back as 0.
    /// </summary>
    private static void Write(MeldaRa.ClientModels.ClientMonster obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.ClientModels.ClientMonster)) ThrowUnexpectedSubtype(typeof(MeldaRa.ClientModels.ClientMonster), obj.GetType());
        if (obj.Id != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Id, dest); }
        if (obj.name != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.name, dest); }
        if (obj.Level != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Level, dest); }
        // Example: Health 12.5 is header 0x25 (field 4, wire type 5) followed by the four
        // little-endian bytes of the single 12.5, that is 00 00 48 41.
        if (obj.Health != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest); ProtoWriter.WriteSingle(obj.Health, dest); }
        if (obj.BaseHealth != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest); ProtoWriter.WriteSingle(obj.BaseHealth, dest); }
        if (obj.MonsterType != default(MeldaRa.MonsterType)) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.MonsterType, dest); }
        if (obj.BmType != default(MeldaRa.BmType)) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.BmType, dest); }
        if (obj.BoardId != 0) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.BoardId, dest); }
        if (obj.WaveNumber != 0) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.WaveNumber, dest); }
    }

    /// <summary>
    /// Reads the same numbers back; float fields use ReadSingle to match Fixed32, enum casts accept
    /// any number, and fields 8 and 9 fall to SkipField.
    /// </summary>
    private static MeldaRa.ClientModels.ClientMonster Read(MeldaRa.ClientModels.ClientMonster obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientModels.ClientMonster(), source);
            switch (field)
            {
                case 1: obj.Id = source.ReadInt32(); break;
                case 2: obj.name = source.ReadString(); break;
                case 3: obj.Level = source.ReadInt32(); break;
                case 4: obj.Health = source.ReadSingle(); break;
                case 5: obj.BaseHealth = source.ReadSingle(); break;
                case 6: obj.MonsterType = (MeldaRa.MonsterType)source.ReadInt32(); break;
                case 7: obj.BmType = (MeldaRa.BmType)source.ReadInt32(); break;
                case 10: obj.BoardId = source.ReadInt32(); break;
                case 11: obj.WaveNumber = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientModels.ClientMonster(), source);
        return obj;
    }

    /// <summary>
    /// coords is written as field 4 on every call with no test, unlike the other members, which are
    /// skipped at their defaults; number 7 is unused, and fields 8 and 10 are booleans written only
    /// when true, so false reads back as false by absence.
    /// </summary>
    private static void Write(MeldaRa.ClientModels.ClientTile obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.ClientModels.ClientTile)) ThrowUnexpectedSubtype(typeof(MeldaRa.ClientModels.ClientTile), obj.GetType());
        if (obj.Id != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Id, dest); }
        if (obj.bmType != default(MeldaRa.BmType)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.bmType, dest); }
        if (obj.tileType != default(MeldaRa.TileType)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.tileType, dest); }
        { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.coords, dest); Write(obj.coords, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.OwnerId != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.OwnerId, dest); }
        // ActivateAt is an 8-byte double under Fixed64; exactly 0 is left out.
        if (obj.ActivateAt != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Fixed64, dest); ProtoWriter.WriteDouble(obj.ActivateAt, dest); }
        if (obj.IsSpecialTile) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.IsSpecialTile, dest); }
        if (obj.AbilityId != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); ProtoWriter.WriteString(obj.AbilityId, dest); }
        if (obj.Blinded) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.Blinded, dest); }
    }

    /// <summary>
    /// Reads fields 1 to 10 except 7; booleans default to false when absent, and ActivateAt is read
    /// with ReadDouble to match Fixed64.
    /// </summary>
    private static MeldaRa.ClientModels.ClientTile Read(MeldaRa.ClientModels.ClientTile obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientModels.ClientTile(), source);
            switch (field)
            {
                case 1: obj.Id = source.ReadInt32(); break;
                case 2: obj.bmType = (MeldaRa.BmType)source.ReadInt32(); break;
                case 3: obj.tileType = (MeldaRa.TileType)source.ReadInt32(); break;
                // The current coords go in and the returned copy is stored, so a repeated field 4
                // merges over the earlier point. Example: blocks {x 2, y 3} then {y 5} leave
                // coords at (2, 5).
                case 4: { SubItemToken token = ProtoReader.StartSubItem(source); obj.coords = Read(obj.coords, source); ProtoReader.EndSubItem(token, source); break; }
                case 5: obj.OwnerId = source.ReadInt32(); break;
                case 6: obj.ActivateAt = source.ReadDouble(); break;
                case 8: obj.IsSpecialTile = source.ReadBoolean(); break;
                case 9: obj.AbilityId = source.ReadString(); break;
                case 10: obj.Blinded = source.ReadBoolean(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientModels.ClientTile(), source);
        return obj;
    }

    /// <summary>
    /// Writes Id, Name, each player as its own field 3 block, the nested HealthPool as field 4 and
    /// KeyTilesMatched as field 5; a null or empty Players list writes nothing.
    /// </summary>
    private static void Write(MeldaRa.ClientModels.ClientTeam obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.ClientModels.ClientTeam)) ThrowUnexpectedSubtype(typeof(MeldaRa.ClientModels.ClientTeam), obj.GetType());
        if (obj.Id != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Id, dest); }
        if (obj.Name != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.Name, dest); }
        if (obj.Players != null)
            foreach (var item in obj.Players) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.HealthPool != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.HealthPool, dest); Write(obj.HealthPool, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.KeyTilesMatched != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.KeyTilesMatched, dest); }
    }

    /// <summary>
    /// Player blocks append to Players in wire order, creating the list on the first one;
    /// HealthPool merges into any existing value, and KeyTilesMatched keeps the last value read.
    /// </summary>
    private static MeldaRa.ClientModels.ClientTeam Read(MeldaRa.ClientModels.ClientTeam obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientModels.ClientTeam(), source);
            switch (field)
            {
                case 1: obj.Id = source.ReadInt32(); break;
                case 2: obj.Name = source.ReadString(); break;
                case 3: { if (obj.Players == null) obj.Players = new List<MeldaRa.ClientModels.ClientPlayer>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.Players.Add(Read((MeldaRa.ClientModels.ClientPlayer)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 4: { SubItemToken token = ProtoReader.StartSubItem(source); obj.HealthPool = Read(obj.HealthPool, source); ProtoReader.EndSubItem(token, source); break; }
                case 5: obj.KeyTilesMatched = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientModels.ClientTeam(), source);
        return obj;
    }

    /// <summary>
    /// From and To are written unconditionally as fields 5 and 6, so every update carries both
    /// point blocks, empty ones for (0, 0); the action enum, ids, types and times follow the
    /// skip-at-default rule.
    /// </summary>
    private static void Write(MeldaRa.TileUpdate obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.TileUpdate)) ThrowUnexpectedSubtype(typeof(MeldaRa.TileUpdate), obj.GetType());
        if (obj.action != default(MeldaRa.TileUpdate.Action)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.action, dest); }
        if (obj.TileId != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.TileId, dest); }
        if (obj.BmType != default(MeldaRa.BmType)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.BmType, dest); }
        if (obj.TileType != default(MeldaRa.TileType)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.TileType, dest); }
        { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.From, dest); Write(obj.From, dest); ProtoWriter.EndSubItem(token, dest); }
        { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.To, dest); Write(obj.To, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.OwnerId != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.OwnerId, dest); }
        // ActivateAt uses Fixed64 at field 8 here, while ClientTile puts the same member at field
        // 6; the numbers are per message type.
        if (obj.ActivateAt != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Fixed64, dest); ProtoWriter.WriteDouble(obj.ActivateAt, dest); }
        if (obj.AbilityId != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); ProtoWriter.WriteString(obj.AbilityId, dest); }
        if (obj.Blinded) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.Blinded, dest); }
    }

    /// <summary>
    /// Reads fields 1 to 10 into the matching members; From and To are reassigned from the copies
    /// Read(Point2D) returns, and enum casts accept any number.
    /// </summary>
    private static MeldaRa.TileUpdate Read(MeldaRa.TileUpdate obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TileUpdate(), source);
            switch (field)
            {
                case 1: obj.action = (MeldaRa.TileUpdate.Action)source.ReadInt32(); break;
                case 2: obj.TileId = source.ReadInt32(); break;
                case 3: obj.BmType = (MeldaRa.BmType)source.ReadInt32(); break;
                case 4: obj.TileType = (MeldaRa.TileType)source.ReadInt32(); break;
                case 5: { SubItemToken token = ProtoReader.StartSubItem(source); obj.From = Read(obj.From, source); ProtoReader.EndSubItem(token, source); break; }
                case 6: { SubItemToken token = ProtoReader.StartSubItem(source); obj.To = Read(obj.To, source); ProtoReader.EndSubItem(token, source); break; }
                case 7: obj.OwnerId = source.ReadInt32(); break;
                case 8: obj.ActivateAt = source.ReadDouble(); break;
                case 9: obj.AbilityId = source.ReadString(); break;
                case 10: obj.Blinded = source.ReadBoolean(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TileUpdate(), source);
        return obj;
    }

    /// <summary>
    /// Numbers 2 and 3 are unused; DeckSlotCounters nests as field 4, each card is its own field 5
    /// block in list order, and ExecutiveCard nests as field 6.
    /// </summary>
    private static void Write(MeldaRa.DeckSlot obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.DeckSlot)) ThrowUnexpectedSubtype(typeof(MeldaRa.DeckSlot), obj.GetType());
        if (obj.Id != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Id, dest); }
        if (obj.DeckSlotCounters != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.DeckSlotCounters, dest); Write(obj.DeckSlotCounters, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.Cards != null)
            foreach (var item in obj.Cards) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.ExecutiveCard != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.ExecutiveCard, dest); Write(obj.ExecutiveCard, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Cards from field 5 are appended in wire order; a slot sent with no cards leaves Cards as it
    /// was, null on a reader-created slot only if the constructor leaves it null, because Write
    /// sends nothing for an empty list.
    /// </summary>
    private static MeldaRa.DeckSlot Read(MeldaRa.DeckSlot obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.DeckSlot(), source);
            switch (field)
            {
                case 1: obj.Id = source.ReadInt32(); break;
                case 4: { SubItemToken token = ProtoReader.StartSubItem(source); obj.DeckSlotCounters = Read(obj.DeckSlotCounters, source); ProtoReader.EndSubItem(token, source); break; }
                case 5: { if (obj.Cards == null) obj.Cards = new List<MeldaRa.ClientCard>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.Cards.Add(Read((MeldaRa.ClientCard)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 6: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ExecutiveCard = Read(obj.ExecutiveCard, source); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.DeckSlot(), source);
        return obj;
    }

    /// <summary>
    /// Each buff in BuffsToAdd is written as a field 1 block, then ToRemoveId as field 2 when
    /// non-zero; both may be present in one message.
    /// </summary>
    private static void Write(MeldaRa.BuffUpdate obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.BuffUpdate)) ThrowUnexpectedSubtype(typeof(MeldaRa.BuffUpdate), obj.GetType());
        if (obj.BuffsToAdd != null)
            foreach (var item in obj.BuffsToAdd) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.ToRemoveId != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ToRemoveId, dest); }
    }

    /// <summary>
    /// Buff blocks append to BuffsToAdd in order, creating the list on first use; ToRemoveId keeps
    /// the last value read.
    /// </summary>
    private static MeldaRa.BuffUpdate Read(MeldaRa.BuffUpdate obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.BuffUpdate(), source);
            switch (field)
            {
                case 1: { if (obj.BuffsToAdd == null) obj.BuffsToAdd = new List<MeldaRa.ClientModels.ClientBuff>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.BuffsToAdd.Add(Read((MeldaRa.ClientModels.ClientBuff)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 2: obj.ToRemoveId = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.BuffUpdate(), source);
        return obj;
    }

    /// <summary>
    /// Holds two repeated lists only: HP updates as field 1 blocks, then damage results as field 2
    /// blocks. The reader keeps each list's own order, but the relative order of entries across the
    /// two lists is not carried.
    /// </summary>
    private static void Write(MeldaRa.StatsUpdate obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.StatsUpdate)) ThrowUnexpectedSubtype(typeof(MeldaRa.StatsUpdate), obj.GetType());
        if (obj.HpUpdates != null)
            foreach (var item in obj.HpUpdates) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.DamageResults != null)
            foreach (var item in obj.DamageResults) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Field 1 and field 2 blocks go to separate lists created on first use, so the two lists may
    /// arrive interleaved and still fill correctly.
    /// </summary>
    private static MeldaRa.StatsUpdate Read(MeldaRa.StatsUpdate obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.StatsUpdate(), source);
            switch (field)
            {
                case 1: { if (obj.HpUpdates == null) obj.HpUpdates = new List<MeldaRa.HpUpdate>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.HpUpdates.Add(Read((MeldaRa.HpUpdate)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 2: { if (obj.DamageResults == null) obj.DamageResults = new List<MeldaRa.DamageResult>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.DamageResults.Add(Read((MeldaRa.DamageResult)null, source)); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.StatsUpdate(), source);
        return obj;
    }

    /// <summary>
    /// CurrentWaveNumber goes out as field 1 and each HP update as a field 2 block; wave 0 is
    /// omitted and reads back as 0 by absence.
    /// </summary>
    private static void Write(MeldaRa.WaveUpdate obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.WaveUpdate)) ThrowUnexpectedSubtype(typeof(MeldaRa.WaveUpdate), obj.GetType());
        if (obj.CurrentWaveNumber != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.CurrentWaveNumber, dest); }
        if (obj.HpUpdates != null)
            foreach (var item in obj.HpUpdates) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// The same HpUpdate overload as StatsUpdate reads each block, but here it is field 2, so the
    /// number depends on the containing message.
    /// </summary>
    private static MeldaRa.WaveUpdate Read(MeldaRa.WaveUpdate obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.WaveUpdate(), source);
            switch (field)
            {
                case 1: obj.CurrentWaveNumber = source.ReadInt32(); break;
                case 2: { if (obj.HpUpdates == null) obj.HpUpdates = new List<MeldaRa.HpUpdate>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.HpUpdates.Add(Read((MeldaRa.HpUpdate)null, source)); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.WaveUpdate(), source);
        return obj;
    }

    /// <summary>
    /// GameUpdate, like Account, has no members written here: only the exact-type check runs and
    /// the body is empty.
    /// </summary>
    private static void Write(MeldaRa.GameUpdate obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameUpdate)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameUpdate), obj.GetType());
    }

    /// <summary>
    /// Skips every field, returning a new GameUpdate, or the supplied one unchanged.
    /// </summary>
    private static MeldaRa.GameUpdate Read(MeldaRa.GameUpdate obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameUpdate(), source);
            switch (field)
            {
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameUpdate(), source);
        return obj;
    }

    /// <summary>
    /// Each TurnUpdate in Updates becomes one field 1 block through the TurnUpdate overload; the
    /// list order is the wire order.
    /// </summary>
    private static void Write(MeldaRa.TurnUpdates obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.TurnUpdates)) ThrowUnexpectedSubtype(typeof(MeldaRa.TurnUpdates), obj.GetType());
        if (obj.Updates != null)
            foreach (var item in obj.Updates) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Appends one new TurnUpdate per field 1 block, creating the list on the first; a message with
    /// no blocks leaves Updates as it was.
    /// </summary>
    private static MeldaRa.TurnUpdates Read(MeldaRa.TurnUpdates obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TurnUpdates(), source);
            switch (field)
            {
                case 1: { if (obj.Updates == null) obj.Updates = new List<MeldaRa.TurnUpdate>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.Updates.Add(Read((MeldaRa.TurnUpdate)null, source)); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TurnUpdates(), source);
        return obj;
    }

    /// <summary>
    /// Writes the player id, the state enum, and three optional strings at fields 3 to 5; each
    /// string is skipped only when null.
    /// </summary>
    private static void Write(MeldaRa.PlayerStateChange obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.PlayerStateChange)) ThrowUnexpectedSubtype(typeof(MeldaRa.PlayerStateChange), obj.GetType());
        if (obj.PlayerId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.PlayerId, dest); }
        if (obj.PlayerGameState != default(MeldaRa.PlayerGameState)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.PlayerGameState, dest); }
        if (obj.ShortId != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.ShortId, dest); }
        if (obj.ConnectedPlayerNickname != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.ConnectedPlayerNickname, dest); }
        if (obj.ConnectedPlayerPortraitId != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.ConnectedPlayerPortraitId, dest); }
    }

    /// <summary>
    /// Reads fields 1 to 5; PlayerGameState is cast without range check and later duplicates
    /// overwrite earlier values.
    /// </summary>
    private static MeldaRa.PlayerStateChange Read(MeldaRa.PlayerStateChange obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerStateChange(), source);
            switch (field)
            {
                case 1: obj.PlayerId = source.ReadInt32(); break;
                case 2: obj.PlayerGameState = (MeldaRa.PlayerGameState)source.ReadInt32(); break;
                case 3: obj.ShortId = source.ReadString(); break;
                case 4: obj.ConnectedPlayerNickname = source.ReadString(); break;
                case 5: obj.ConnectedPlayerPortraitId = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerStateChange(), source);
        return obj;
    }

    /// <summary>
    /// GameTimeUpdate has no members written here, so the body is always empty after the type
    /// check.
    /// </summary>
    private static void Write(MeldaRa.GameTimeUpdate obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameTimeUpdate)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameTimeUpdate), obj.GetType());
    }

    /// <summary>
    /// Skips every field, returning a new GameTimeUpdate, or the supplied one unchanged.
    /// </summary>
    private static MeldaRa.GameTimeUpdate Read(MeldaRa.GameTimeUpdate obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameTimeUpdate(), source);
            switch (field)
            {
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameTimeUpdate(), source);
        return obj;
    }

    /// <summary>
    /// Writes the message kind, the nested PlayerQuests and Quest blocks, and Success only when
    /// true.
    /// </summary>
    private static void Write(MeldaRa.GameMessages.QuestResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameMessages.QuestResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameMessages.QuestResponse), obj.GetType());
        if (obj.QuestMessageType != default(MeldaRa.GameMessages.QuestMessageType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.QuestMessageType, dest); }
        if (obj.PlayerQuests != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.PlayerQuests, dest); Write(obj.PlayerQuests, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.Quest != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.Quest, dest); Write(obj.Quest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.Success) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.Success, dest); }
    }

    /// <summary>
    /// Reads the kind, merges PlayerQuests and Quest into any values already held, and sets Success
    /// from field 4.
    /// </summary>
    private static MeldaRa.GameMessages.QuestResponse Read(MeldaRa.GameMessages.QuestResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameMessages.QuestResponse(), source);
            switch (field)
            {
                case 1: obj.QuestMessageType = (MeldaRa.GameMessages.QuestMessageType)source.ReadInt32(); break;
                case 2: { SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerQuests = Read(obj.PlayerQuests, source); ProtoReader.EndSubItem(token, source); break; }
                case 3: { SubItemToken token = ProtoReader.StartSubItem(source); obj.Quest = Read(obj.Quest, source); ProtoReader.EndSubItem(token, source); break; }
                case 4: obj.Success = source.ReadBoolean(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameMessages.QuestResponse(), source);
        return obj;
    }

    /// <summary>
    /// Reads the full quest record, fields 1 to 41, into a new or supplied Quest: scalars are set
    /// directly, fields 1 and 10 go through explicit number tables, and the fields from 20 to 37,
    /// except 35, each append one objective or qualification to their own list, creating it on
    /// first use.
    /// </summary>
    private static MeldaRa.Quests.Quest Read(MeldaRa.Quests.Quest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.Quest(), source);
            switch (field)
            {
                case 1:
                {
                    // The numbers are the ones Write(Quest) gives each QuestType.
                    int value = source.ReadInt32();
                    // Any number outside 0 to 5 ends the read through ThrowEnumException instead
                    // of storing an undefined QuestType, unlike the plain casts used for DayOfWeek
                    // in fields 16 and 41.
                    switch (value)
                    {
                        case 0: obj.questType = MeldaRa.QuestType.PVC; break;
                        case 1: obj.questType = MeldaRa.QuestType.PVCAI; break;
                        case 2: obj.questType = MeldaRa.QuestType.PVCFriendly; break;
                        case 3: obj.questType = MeldaRa.QuestType.Scheduled; break;
                        case 4: obj.questType = MeldaRa.QuestType.ScheduledDayOfWeek; break;
                        case 5: obj.questType = MeldaRa.QuestType.Other; break;
                        default: source.ThrowEnumException(typeof(MeldaRa.QuestType), value); break;
                    }
                    break;
                }
                case 2: obj.DurationInHours = source.ReadInt32(); break;
                case 3: obj.Id = source.ReadString(); break;
                case 4: obj.Name = source.ReadString(); break;
                case 5: obj.Description = source.ReadString(); break;
                case 6: obj.StartTime = source.ReadString(); break;
                case 7: obj.EndTime = source.ReadString(); break;
                case 8: obj.IsCompleted = source.ReadBoolean(); break;
                case 9: obj.CompletedAt = source.ReadString(); break;
                case 10:
                {
                    // The numbers are the ones Write(Quest) gives each QuestCategory.
                    int value = source.ReadInt32();
                    // Twenty-five known numbers, 0 to 24; anything else raises an error through
                    // ThrowEnumException, so an unlisted category aborts the whole message rather
                    // than being skipped.
                    switch (value)
                    {
                        case 0: obj.Category = MeldaRa.QuestCategory.Basic; break;
                        case 1: obj.Category = MeldaRa.QuestCategory.Newcomer; break;
                        case 2: obj.Category = MeldaRa.QuestCategory.Daily; break;
                        case 3: obj.Category = MeldaRa.QuestCategory.Progression; break;
                        case 4: obj.Category = MeldaRa.QuestCategory.Special; break;
                        case 5: obj.Category = MeldaRa.QuestCategory.Epic; break;
                        case 6: obj.Category = MeldaRa.QuestCategory.QuestLine; break;
                        case 7: obj.Category = MeldaRa.QuestCategory.Tutorial; break;
                        case 8: obj.Category = MeldaRa.QuestCategory.Colosseum; break;
                        case 9: obj.Category = MeldaRa.QuestCategory.None; break;
                        case 10: obj.Category = MeldaRa.QuestCategory.Book; break;
                        case 11: obj.Category = MeldaRa.QuestCategory.Chapter; break;
                        case 12: obj.Category = MeldaRa.QuestCategory.Battle; break;
                        case 13: obj.Category = MeldaRa.QuestCategory.Story; break;
                        case 14: obj.Category = MeldaRa.QuestCategory.Zone; break;
                        case 15: obj.Category = MeldaRa.QuestCategory.Any; break;
                        case 16: obj.Category = MeldaRa.QuestCategory.Task; break;
                        case 17: obj.Category = MeldaRa.QuestCategory.Event; break;
                        case 18: obj.Category = MeldaRa.QuestCategory.Category; break;
                        case 19: obj.Category = MeldaRa.QuestCategory.Encounter; break;
                        case 20: obj.Category = MeldaRa.QuestCategory.PveBattle; break;
                        case 21: obj.Category = MeldaRa.QuestCategory.Quest; break;
                        case 22: obj.Category = MeldaRa.QuestCategory.StoryCategory; break;
                        case 23: obj.Category = MeldaRa.QuestCategory.SubCategory; break;
                        case 24: obj.Category = MeldaRa.QuestCategory.ZoneIntro; break;
                        default: source.ThrowEnumException(typeof(MeldaRa.QuestCategory), value); break;
                    }
                    break;
                }
                case 11: obj.ParentId = source.ReadString(); break;
                case 12: obj.EncounterName = source.ReadString(); break;
                case 13: obj.Order = source.ReadInt32(); break;
                case 14: obj.AutoGenerated = source.ReadBoolean(); break;
                case 15: obj.DisplayName = source.ReadString(); break;
                case 16: obj.DayOfWeek = (MeldaRa.QuestDayOfWeek)source.ReadInt32(); break;
                case 17: obj.RewardsCollected = source.ReadBoolean(); break;
                case 18: obj.DeckScoreRequired = source.ReadInt32(); break;
                case 19: obj.EventId = source.ReadString(); break;
                // The QuestQualification reader picks the class from the block's first field, and
                // the cast then needs that to have been 600; a block starting with a base field,
                // or an empty block, yields a plain QuestQualification and the cast throws
                // InvalidCastException.
                case 20: { if (obj.OtherQuestQualifications == null) obj.OtherQuestQualifications = new List<MeldaRa.Quests.OtherQuestQualification>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.OtherQuestQualifications.Add((MeldaRa.Quests.OtherQuestQualification)Read((MeldaRa.Quests.QuestQualification)null, source)); ProtoReader.EndSubItem(token, source); break; }
                // CardLevelUpObjective is read through the BasicQuestObjective overload and cast
                // back, so the block must start with the field 50 marker; without it a plain
                // BasicQuestObjective is built and the cast fails.
                case 21: { if (obj.CardLevelUpObjectives == null) obj.CardLevelUpObjectives = new List<MeldaRa.Quests.CardLevelUpObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.CardLevelUpObjectives.Add((MeldaRa.Quests.CardLevelUpObjective)Read((MeldaRa.Quests.BasicQuestObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 22: { if (obj.ClientConfirmObjectives == null) obj.ClientConfirmObjectives = new List<MeldaRa.ClientConfirmObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.ClientConfirmObjectives.Add(Read((MeldaRa.ClientConfirmObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 23: { if (obj.CompleteZoneObjectives == null) obj.CompleteZoneObjectives = new List<MeldaRa.Quests.CompleteZoneObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.CompleteZoneObjectives.Add(Read((MeldaRa.Quests.CompleteZoneObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 24: { if (obj.CurrencyObjectives == null) obj.CurrencyObjectives = new List<MeldaRa.Quests.CurrencyObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.CurrencyObjectives.Add(Read((MeldaRa.Quests.CurrencyObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 25: { if (obj.GamesWonObjectives == null) obj.GamesWonObjectives = new List<MeldaRa.Quests.GamesWonObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.GamesWonObjectives.Add(Read((MeldaRa.Quests.GamesWonObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                // Fields 26, 27, 32, 33, 36 and 37 follow the same cast pattern with markers 51,
                // 52, 53, 54, 55 and 56 respectively.
                case 26: { if (obj.HelpFriendObjectives == null) obj.HelpFriendObjectives = new List<MeldaRa.Quests.HelpFriendObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.HelpFriendObjectives.Add((MeldaRa.Quests.HelpFriendObjective)Read((MeldaRa.Quests.BasicQuestObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 27: { if (obj.KillObjectives == null) obj.KillObjectives = new List<MeldaRa.Quests.KillObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.KillObjectives.Add((MeldaRa.Quests.KillObjective)Read((MeldaRa.Quests.BasicQuestObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                // Objectives with a reader of their own, such as MatchObjective, need no marker
                // and are read field by field directly.
                case 28: { if (obj.MatchObjectives == null) obj.MatchObjectives = new List<MeldaRa.Quests.MatchObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.MatchObjectives.Add(Read((MeldaRa.Quests.MatchObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 29: { if (obj.ObtainCardObjectives == null) obj.ObtainCardObjectives = new List<MeldaRa.Quests.ObtainCardObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.ObtainCardObjectives.Add(Read((MeldaRa.Quests.ObtainCardObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 30: { if (obj.PlayerLevelUpObjectives == null) obj.PlayerLevelUpObjectives = new List<MeldaRa.Quests.PlayerLevelUpObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerLevelUpObjectives.Add(Read((MeldaRa.Quests.PlayerLevelUpObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 31: { if (obj.PlayGameObjectives == null) obj.PlayGameObjectives = new List<MeldaRa.Quests.PlayGameObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayGameObjectives.Add(Read((MeldaRa.Quests.PlayGameObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 32: { if (obj.UseGroupFinderObjectives == null) obj.UseGroupFinderObjectives = new List<MeldaRa.Quests.UseGroupFinderObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.UseGroupFinderObjectives.Add((MeldaRa.Quests.UseGroupFinderObjective)Read((MeldaRa.Quests.BasicQuestObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 33: { if (obj.WinGuildBattleObjectives == null) obj.WinGuildBattleObjectives = new List<MeldaRa.Quests.WinGuildBattleObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.WinGuildBattleObjectives.Add((MeldaRa.Quests.WinGuildBattleObjective)Read((MeldaRa.Quests.BasicQuestObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 34: { if (obj.CompleteQuestsObjectives == null) obj.CompleteQuestsObjectives = new List<MeldaRa.Quests.CompleteQuestsObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.CompleteQuestsObjectives.Add(Read((MeldaRa.Quests.CompleteQuestsObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                // Field 35 sits among the objective lists but is a plain string.
                case 35: obj.Group = source.ReadString(); break;
                case 36: { if (obj.ReinforceGuildBattlesObjectives == null) obj.ReinforceGuildBattlesObjectives = new List<MeldaRa.Quests.ReinforceGuildBattlesObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.ReinforceGuildBattlesObjectives.Add((MeldaRa.Quests.ReinforceGuildBattlesObjective)Read((MeldaRa.Quests.BasicQuestObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 37: { if (obj.LoginObjectives == null) obj.LoginObjectives = new List<MeldaRa.Quests.LoginObjective>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.LoginObjectives.Add((MeldaRa.Quests.LoginObjective)Read((MeldaRa.Quests.BasicQuestObjective)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 38: obj.HasProgress = source.ReadBoolean(); break;
                case 39: obj.IsDaily = source.ReadBoolean(); break;
                case 40: obj.IsTest = source.ReadBoolean(); break;
                case 41: obj.LastDayUpdated = (MeldaRa.QuestDayOfWeek)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.Quest(), source);
        return obj;
    }

    /// <summary>
    /// An OtherQuestQualification travels as field 600, its ProtoInclude number, holding its own
    /// field ahead of the base fields.
    /// </summary>
    private static void Write(MeldaRa.Quests.QuestQualification obj, ProtoWriter dest)
    {
        // The as-cast tests for the subclass; a plain QuestQualification skips the block and
        // writes only fields 100 and 101. No exact-type check is made, so any other derived
        // instance is written with the base fields only.
        var other = obj as MeldaRa.Quests.OtherQuestQualification;
        if (other != null)
        {
            ProtoWriter.WriteFieldHeader(600, WireType.String, dest);
            // StartSubItem is given null rather than an object; the block holds only
            // RequiredQuestId as its field 1, and is empty when that string is null.
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            if (other.RequiredQuestId != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(other.RequiredQuestId, dest); }
            ProtoWriter.EndSubItem(token, dest);
        }
        // Base fields use 100 and 101 at this level; field 1 exists only inside the 600 block.
        // Example: RequiredQuestId set gives the header bytes 0xC2 0x25 for field 600 (600 shifted
        // left three, plus wire type 2, is 4802 as a varint), then the block length and the inner
        // field 1.
        if (obj.CompletedAt != null) { ProtoWriter.WriteFieldHeader(100, WireType.String, dest); ProtoWriter.WriteString(obj.CompletedAt, dest); }
        if (obj.IsCompleted) { ProtoWriter.WriteFieldHeader(101, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.IsCompleted, dest); }
    }

    /// <summary>
    /// The first header decides the class: 600 creates an OtherQuestQualification, anything else a
    /// plain QuestQualification, and the choice is never revisited, so the 600 block must precede
    /// the base fields, as Write orders them.
    /// </summary>
    private static MeldaRa.Quests.QuestQualification Read(MeldaRa.Quests.QuestQualification obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = field == 600 ? new MeldaRa.Quests.OtherQuestQualification() : new MeldaRa.Quests.QuestQualification(), source);
            switch (field)
            {
                case 600:
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    int subField;
                    // Inner loop over the block's own fields until its end: field 1 is
                    // RequiredQuestId and others are skipped. The cast throws if obj is a plain
                    // QuestQualification, which happens when a base field came first or the caller
                    // passed a base instance.
                    while ((subField = source.ReadFieldHeader()) > 0)
                        if (subField == 1) ((MeldaRa.Quests.OtherQuestQualification)obj).RequiredQuestId = source.ReadString(); else source.SkipField();
                    ProtoReader.EndSubItem(token, source);
                    break;
                }
                case 100: obj.CompletedAt = source.ReadString(); break;
                case 101: obj.IsCompleted = source.ReadBoolean(); break;
                default: source.SkipField(); break;
            }
        }
        // An empty block yields a plain QuestQualification, which the cast in Read(Quest) would
        // reject.
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.QuestQualification(), source);
        return obj;
    }

    /// <summary>
    /// A subtype travels as its ProtoInclude field (50 to 56), an empty sub-message written ahead
    /// of the base fields, so that Read creates the subtype before it fills them.
    /// </summary>
    private static void Write(MeldaRa.Quests.BasicQuestObjective obj, ProtoWriter dest)
    {
        // The is-tests are checked in this order and the first match wins; an instance of none of
        // the seven subclasses gets 0 and is written with the base fields only. Example: a
        // KillObjective picks 52, so the block begins with header bytes 0xA2 0x03 and a zero
        // length byte 0x00.
        int subtypeField = obj is MeldaRa.Quests.CardLevelUpObjective ? 50
            : obj is MeldaRa.Quests.HelpFriendObjective ? 51
            : obj is MeldaRa.Quests.KillObjective ? 52
            : obj is MeldaRa.Quests.UseGroupFinderObjective ? 53
            : obj is MeldaRa.Quests.WinGuildBattleObjective ? 54
            : obj is MeldaRa.Quests.ReinforceGuildBattlesObjective ? 55
            : obj is MeldaRa.Quests.LoginObjective ? 56
            : 0;
        if (subtypeField != 0) { ProtoWriter.WriteFieldHeader(subtypeField, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(null, dest); ProtoWriter.EndSubItem(token, dest); }
        // Base fields 1 to 3 follow the marker; Id is left out only when null, the quantities only
        // when zero.
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.Id, dest); }
        if (obj.CurrentQuantity != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.CurrentQuantity, dest); }
        if (obj.QuantityRequired != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.QuantityRequired, dest); }
    }

    /// <summary>
    /// Chooses the class from the first header only: 50 to 56 map to the seven subclasses, and any
    /// other number, including a base field, yields a plain BasicQuestObjective. Later markers are
    /// only skipped, and a supplied non-null obj keeps its own class whatever markers follow.
    /// </summary>
    private static MeldaRa.Quests.BasicQuestObjective Read(MeldaRa.Quests.BasicQuestObjective obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                switch (field)
                {
                    case 50: obj = new MeldaRa.Quests.CardLevelUpObjective(); break;
                    case 51: obj = new MeldaRa.Quests.HelpFriendObjective(); break;
                    case 52: obj = new MeldaRa.Quests.KillObjective(); break;
                    case 53: obj = new MeldaRa.Quests.UseGroupFinderObjective(); break;
                    case 54: obj = new MeldaRa.Quests.WinGuildBattleObjective(); break;
                    case 55: obj = new MeldaRa.Quests.ReinforceGuildBattlesObjective(); break;
                    case 56: obj = new MeldaRa.Quests.LoginObjective(); break;
                    default: obj = new MeldaRa.Quests.BasicQuestObjective(); break;
                }
                // Registration happens once, after the class is fixed, so the noted object is the
                // one that is filled and returned.
                ProtoReader.NoteObject(obj, source);
            }
            switch (field)
            {
                case 1: obj.Id = source.ReadString(); break;
                case 2: obj.CurrentQuantity = source.ReadInt32(); break;
                case 3: obj.QuantityRequired = source.ReadInt32(); break;
                // The subtype fields hold no fields of their own.
                default: source.SkipField(); break;
            }
        }
        // An empty block gives a plain BasicQuestObjective, which the casts in Read(Quest) would
        // reject.
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.BasicQuestObjective(), source);
        return obj;
    }

    /// <summary>
    /// Only Id is carried, and at field 5 rather than 1; the reader uses the same number, so fields
    /// 1 to 4 in such a block are skipped.
    /// </summary>
    private static void Write(MeldaRa.ClientConfirmObjective obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.ClientConfirmObjective)) ThrowUnexpectedSubtype(typeof(MeldaRa.ClientConfirmObjective), obj.GetType());
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.Id, dest); }
    }

    /// <summary>
    /// Reads Id from field 5; every other number is skipped, so a block built for another objective
    /// type leaves Id unset unless it also used 5.
    /// </summary>
    private static MeldaRa.ClientConfirmObjective Read(MeldaRa.ClientConfirmObjective obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientConfirmObjective(), source);
            switch (field)
            {
                case 5: obj.Id = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientConfirmObjective(), source);
        return obj;
    }

    /// <summary>
    /// Writes Id as field 1 and ZoneId as field 2, each only when non-null.
    /// </summary>
    private static void Write(MeldaRa.Quests.CompleteZoneObjective obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Quests.CompleteZoneObjective)) ThrowUnexpectedSubtype(typeof(MeldaRa.Quests.CompleteZoneObjective), obj.GetType());
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.Id, dest); }
        if (obj.ZoneId != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.ZoneId, dest); }
    }

    /// <summary>
    /// Reads Id and ZoneId from fields 1 and 2; duplicates keep the last value.
    /// </summary>
    private static MeldaRa.Quests.CompleteZoneObjective Read(MeldaRa.Quests.CompleteZoneObjective obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.CompleteZoneObjective(), source);
            switch (field)
            {
                case 1: obj.Id = source.ReadString(); break;
                case 2: obj.ZoneId = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.CompleteZoneObjective(), source);
        return obj;
    }

    /// <summary>
    /// Id sits at field 5 here while ItemType, QuantityRequired and CurrentQuantity take 1 to 3,
    /// with required before current; number 4 is unused.
    /// </summary>
    private static void Write(MeldaRa.Quests.CurrencyObjective obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Quests.CurrencyObjective)) ThrowUnexpectedSubtype(typeof(MeldaRa.Quests.CurrencyObjective), obj.GetType());
        if (obj.ItemType != default(MeldaRa.ItemType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.ItemType, dest); }
        if (obj.QuantityRequired != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.QuantityRequired, dest); }
        if (obj.CurrentQuantity != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.CurrentQuantity, dest); }
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.Id, dest); }
    }

    /// <summary>
    /// Reads the same four numbers; ItemType is cast without range check and a missing quantity
    /// stays at its default.
    /// </summary>
    private static MeldaRa.Quests.CurrencyObjective Read(MeldaRa.Quests.CurrencyObjective obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.CurrencyObjective(), source);
            switch (field)
            {
                case 1: obj.ItemType = (MeldaRa.ItemType)source.ReadInt32(); break;
                case 2: obj.QuantityRequired = source.ReadInt32(); break;
                case 3: obj.CurrentQuantity = source.ReadInt32(); break;
                case 5: obj.Id = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.CurrencyObjective(), source);
        return obj;
    }

    /// <summary>
    /// QuantityRequired is field 1 and CurrentQuantity field 2, the reverse of
    /// BasicQuestObjective's order and numbers, and Id again sits at 5; the numbers are per type,
    /// so a block read by the wrong overload puts values in the wrong members.
    /// </summary>
    private static void Write(MeldaRa.Quests.GamesWonObjective obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Quests.GamesWonObjective)) ThrowUnexpectedSubtype(typeof(MeldaRa.Quests.GamesWonObjective), obj.GetType());
        if (obj.QuantityRequired != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.QuantityRequired, dest); }
        if (obj.CurrentQuantity != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.CurrentQuantity, dest); }
        if (obj.GameName != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.GameName, dest); }
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.Id, dest); }
    }

    /// <summary>
    /// Reads fields 1, 2, 3 and 5 into QuantityRequired, CurrentQuantity, GameName and Id; number 4
    /// is skipped.
    /// </summary>
    private static MeldaRa.Quests.GamesWonObjective Read(MeldaRa.Quests.GamesWonObjective obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.GamesWonObjective(), source);
            switch (field)
            {
                case 1: obj.QuantityRequired = source.ReadInt32(); break;
                case 2: obj.CurrentQuantity = source.ReadInt32(); break;
                case 3: obj.GameName = source.ReadString(); break;
                case 5: obj.Id = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.GamesWonObjective(), source);
        return obj;
    }

    /// <summary>
    /// Writes BmType, TileCount, QuantityRequired, CurrentQuantity and Id as fields 1 to 5; zero
    /// counts and a zero-valued BmType are omitted.
    /// </summary>
    private static void Write(MeldaRa.Quests.MatchObjective obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Quests.MatchObjective)) ThrowUnexpectedSubtype(typeof(MeldaRa.Quests.MatchObjective), obj.GetType());
        if (obj.BmType != default(MeldaRa.BmType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.BmType, dest); }
        if (obj.TileCount != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.TileCount, dest); }
        if (obj.QuantityRequired != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.QuantityRequired, dest); }
        if (obj.CurrentQuantity != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.CurrentQuantity, dest); }
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.Id, dest); }
    }

    /// <summary>
    /// Reads the five fields back; BmType is cast without checking that the number is defined.
    /// </summary>
    private static MeldaRa.Quests.MatchObjective Read(MeldaRa.Quests.MatchObjective obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.MatchObjective(), source);
            switch (field)
            {
                case 1: obj.BmType = (MeldaRa.BmType)source.ReadInt32(); break;
                case 2: obj.TileCount = source.ReadInt32(); break;
                case 3: obj.QuantityRequired = source.ReadInt32(); break;
                case 4: obj.CurrentQuantity = source.ReadInt32(); break;
                case 5: obj.Id = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.MatchObjective(), source);
        return obj;
    }

    /// <summary>
    /// CardsObtained is a repeated string at field 5 written with one header per entry; a null list
    /// and an empty list both produce nothing. StarRatingRequired is an enum at field 4.
    /// </summary>
    private static void Write(MeldaRa.Quests.ObtainCardObjective obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Quests.ObtainCardObjective)) ThrowUnexpectedSubtype(typeof(MeldaRa.Quests.ObtainCardObjective), obj.GetType());
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.Id, dest); }
        if (obj.QuantityRequired != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.QuantityRequired, dest); }
        if (obj.CurrentQuantity != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.CurrentQuantity, dest); }
        if (obj.StarRatingRequired != default(MeldaRa.StarRating)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.StarRatingRequired, dest); }
        if (obj.CardsObtained != null)
            foreach (var item in obj.CardsObtained) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(item, dest); }
    }

    /// <summary>
    /// Reads Id, the two quantities and the star rating, then appends each field 5 string to
    /// CardsObtained in wire order, keeping duplicates.
    /// </summary>
    private static MeldaRa.Quests.ObtainCardObjective Read(MeldaRa.Quests.ObtainCardObjective obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.ObtainCardObjective(), source);
            switch (field)
            {
                case 1: obj.Id = source.ReadString(); break;
                case 2: obj.QuantityRequired = source.ReadInt32(); break;
                case 3: obj.CurrentQuantity = source.ReadInt32(); break;
                case 4: obj.StarRatingRequired = (MeldaRa.StarRating)source.ReadInt32(); break;
                case 5: if (obj.CardsObtained == null) obj.CardsObtained = new List<string>(); obj.CardsObtained.Add(source.ReadString()); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.ObtainCardObjective(), source);
        return obj;
    }

    /// <summary>
    /// Writes Id as field 1 and LevelRequired as field 2; level 0 is omitted.
    /// </summary>
    private static void Write(MeldaRa.Quests.PlayerLevelUpObjective obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Quests.PlayerLevelUpObjective)) ThrowUnexpectedSubtype(typeof(MeldaRa.Quests.PlayerLevelUpObjective), obj.GetType());
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.Id, dest); }
        if (obj.LevelRequired != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.LevelRequired, dest); }
    }

    /// <summary>
    /// Reads Id and LevelRequired; any other number is skipped.
    /// </summary>
    private static MeldaRa.Quests.PlayerLevelUpObjective Read(MeldaRa.Quests.PlayerLevelUpObjective obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.PlayerLevelUpObjective(), source);
            switch (field)
            {
                case 1: obj.Id = source.ReadString(); break;
                case 2: obj.LevelRequired = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.PlayerLevelUpObjective(), source);
        return obj;
    }

    /// <summary>
    /// Numbering starts at 2 for Id, leaving field 1 unused; current quantity comes before
    /// required, and the GameType enum is field 5.
    /// </summary>
    private static void Write(MeldaRa.Quests.PlayGameObjective obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Quests.PlayGameObjective)) ThrowUnexpectedSubtype(typeof(MeldaRa.Quests.PlayGameObjective), obj.GetType());
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.Id, dest); }
        if (obj.CurrentQuantity != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.CurrentQuantity, dest); }
        if (obj.QuantityRequired != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.QuantityRequired, dest); }
        if (obj.GameType != default(MeldaRa.Quests.PlayGameObjective.PlayGameType)) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameType, dest); }
    }

    /// <summary>
    /// Reads fields 2 to 5; a field 1 from another sender is skipped rather than taken as Id.
    /// </summary>
    private static MeldaRa.Quests.PlayGameObjective Read(MeldaRa.Quests.PlayGameObjective obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.PlayGameObjective(), source);
            switch (field)
            {
                case 2: obj.Id = source.ReadString(); break;
                case 3: obj.CurrentQuantity = source.ReadInt32(); break;
                case 4: obj.QuantityRequired = source.ReadInt32(); break;
                case 5: obj.GameType = (MeldaRa.Quests.PlayGameObjective.PlayGameType)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Quests.PlayGameObjective(), source);
        return obj;
    }

    /// <summary>
    /// Writes the message kind and the two optional ids, QuestId as field 2 and ObjectiveId as
    /// field 3.
    /// </summary>
    private static void Write(MeldaRa.GameMessages.QuestRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameMessages.QuestRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameMessages.QuestRequest), obj.GetType());
        if (obj.QuestMessageType != default(MeldaRa.GameMessages.QuestMessageType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.QuestMessageType, dest); }
        if (obj.QuestId != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.QuestId, dest); }
        if (obj.ObjectiveId != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.ObjectiveId, dest); }
    }

    /// <summary>
    /// Reads the kind and the two ids; a missing id stays null on a new request.
    /// </summary>
    private static MeldaRa.GameMessages.QuestRequest Read(MeldaRa.GameMessages.QuestRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameMessages.QuestRequest(), source);
            switch (field)
            {
                case 1: obj.QuestMessageType = (MeldaRa.GameMessages.QuestMessageType)source.ReadInt32(); break;
                case 2: obj.QuestId = source.ReadString(); break;
                case 3: obj.ObjectiveId = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameMessages.QuestRequest(), source);
        return obj;
    }

    /// <summary>
    /// Writes the end status, the nested ClientLoot block and TotalPlayerExperience as a 4-byte
    /// float under Fixed32, omitted when exactly 0.
    /// </summary>
    private static void Write(MeldaRa.GameEndResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameEndResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameEndResponse), obj.GetType());
        if (obj.GameEndStatus != default(MeldaRa.GameEndStatus)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameEndStatus, dest); }
        if (obj.ClientLoot != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.ClientLoot, dest); Write(obj.ClientLoot, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.TotalPlayerExperience != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest); ProtoWriter.WriteSingle(obj.TotalPlayerExperience, dest); }
    }

    /// <summary>
    /// Reads the status, merges ClientLoot into any existing value, and reads experience with
    /// ReadSingle to match Fixed32.
    /// </summary>
    private static MeldaRa.GameEndResponse Read(MeldaRa.GameEndResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameEndResponse(), source);
            switch (field)
            {
                case 1: obj.GameEndStatus = (MeldaRa.GameEndStatus)source.ReadInt32(); break;
                case 2: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ClientLoot = Read(obj.ClientLoot, source); ProtoReader.EndSubItem(token, source); break; }
                case 3: obj.TotalPlayerExperience = source.ReadSingle(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameEndResponse(), source);
        return obj;
    }

    /// <summary>
    /// Writes two enums and a quantity as varints and three optional strings at fields 4 to 6.
    /// </summary>
    private static void Write(MeldaRa.Item obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Item)) ThrowUnexpectedSubtype(typeof(MeldaRa.Item), obj.GetType());
        if (obj.ItemType != default(MeldaRa.ItemType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.ItemType, dest); }
        if (obj.Quantity != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Quantity, dest); }
        if (obj.ItemAvailability != default(MeldaRa.ItemAvailability)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.ItemAvailability, dest); }
        if (obj.AvailabilityId != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.AvailabilityId, dest); }
        if (obj.DynamicItemType != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.DynamicItemType, dest); }
        if (obj.OwnerId != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(obj.OwnerId, dest); }
    }

    /// <summary>
    /// Reads the six fields back; both enum casts accept any number.
    /// </summary>
    private static MeldaRa.Item Read(MeldaRa.Item obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Item(), source);
            switch (field)
            {
                case 1: obj.ItemType = (MeldaRa.ItemType)source.ReadInt32(); break;
                case 2: obj.Quantity = source.ReadInt32(); break;
                case 3: obj.ItemAvailability = (MeldaRa.ItemAvailability)source.ReadInt32(); break;
                case 4: obj.AvailabilityId = source.ReadString(); break;
                case 5: obj.DynamicItemType = source.ReadString(); break;
                case 6: obj.OwnerId = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Item(), source);
        return obj;
    }

    /// <summary>
    /// Writes GameEntityId as field 1 and the type enum as field 2, each skipped at zero.
    /// </summary>
    private static void Write(MeldaRa.GameActionContext obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameActionContext)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameActionContext), obj.GetType());
        if (obj.GameEntityId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.GameEntityId, dest); }
        if (obj.type != default(MeldaRa.GameActionContext.Type)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.type, dest); }
    }

    /// <summary>
    /// Reads GameEntityId and type; the cast accepts any number.
    /// </summary>
    private static MeldaRa.GameActionContext Read(MeldaRa.GameActionContext obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameActionContext(), source);
            switch (field)
            {
                case 1: obj.GameEntityId = source.ReadInt32(); break;
                case 2: obj.type = (MeldaRa.GameActionContext.Type)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameActionContext(), source);
        return obj;
    }

    /// <summary>
    /// The only member is Message, written as field 1 when non-null; a null message gives an empty
    /// body.
    /// </summary>
    private static void Write(MeldaRa.ErrorResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.ErrorResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.ErrorResponse), obj.GetType());
        if (obj.Message != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.Message, dest); }
    }

    /// <summary>
    /// Reads Message from field 1; an empty body leaves it null on a new response.
    /// </summary>
    private static MeldaRa.ErrorResponse Read(MeldaRa.ErrorResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ErrorResponse(), source);
            switch (field)
            {
                case 1: obj.Message = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ErrorResponse(), source);
        return obj;
    }

    /// <summary>
    /// Three repeated blocks: PlayerCards as field 2, GuildCards as 3 and DeckChanges as 5, with 4
    /// and 6 unused; GameSearchSpec nests as 9 and the strings sit at 7, 8 and 10.
    /// </summary>
    private static void Write(MeldaRa.PlayerDataRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.PlayerDataRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.PlayerDataRequest), obj.GetType());
        if (obj.PlayerDataRequestType != default(MeldaRa.PlayerDataRequestType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.PlayerDataRequestType, dest); }
        if (obj.PlayerCards != null)
            foreach (var item in obj.PlayerCards) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GuildCards != null)
            foreach (var item in obj.GuildCards) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.DeckChanges != null)
            foreach (var item in obj.DeckChanges) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.SearchString != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(obj.SearchString, dest); }
        if (obj.CurrentGuildBattleDeck != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); ProtoWriter.WriteString(obj.CurrentGuildBattleDeck, dest); }
        if (obj.GameSearchSpec != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameSearchSpec, dest); Write(obj.GameSearchSpec, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.PortraitId != null) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); ProtoWriter.WriteString(obj.PortraitId, dest); }
    }

    /// <summary>
    /// PlayerCards and GuildCards use the same ClientCard overload but separate numbers, so each
    /// block lands in the right list; each list is created on its first block.
    /// </summary>
    private static MeldaRa.PlayerDataRequest Read(MeldaRa.PlayerDataRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerDataRequest(), source);
            switch (field)
            {
                case 1: obj.PlayerDataRequestType = (MeldaRa.PlayerDataRequestType)source.ReadInt32(); break;
                case 2: { if (obj.PlayerCards == null) obj.PlayerCards = new List<MeldaRa.ClientCard>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerCards.Add(Read((MeldaRa.ClientCard)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 3: { if (obj.GuildCards == null) obj.GuildCards = new List<MeldaRa.ClientCard>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.GuildCards.Add(Read((MeldaRa.ClientCard)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 5: { if (obj.DeckChanges == null) obj.DeckChanges = new List<MeldaRa.DeckChange>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.DeckChanges.Add(Read((MeldaRa.DeckChange)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 7: obj.SearchString = source.ReadString(); break;
                case 8: obj.CurrentGuildBattleDeck = source.ReadString(); break;
                case 9: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameSearchSpec = Read(obj.GameSearchSpec, source); ProtoReader.EndSubItem(token, source); break; }
                case 10: obj.PortraitId = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerDataRequest(), source);
        return obj;
    }

    /// <summary>
    /// Writes the request kind echoed back, the nested PlayerData and PlayerSearchResult, each game
    /// as a field 4 block, and the result enum as field 5.
    /// </summary>
    private static void Write(MeldaRa.PlayerDataResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.PlayerDataResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.PlayerDataResponse), obj.GetType());
        if (obj.PlayerDataRequestType != default(MeldaRa.PlayerDataRequestType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.PlayerDataRequestType, dest); }
        if (obj.PlayerData != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.PlayerData, dest); Write(obj.PlayerData, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.PlayerSearchResult != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.PlayerSearchResult, dest); Write(obj.PlayerSearchResult, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.Games != null)
            foreach (var item in obj.Games) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.PlayerDataResponseResult != default(MeldaRa.PlayerDataResponseResult)) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.PlayerDataResponseResult, dest); }
    }

    /// <summary>
    /// Reads the response; each field 4 block appends a new GameMeta, and the two single nested
    /// messages merge into existing values.
    /// </summary>
    private static MeldaRa.PlayerDataResponse Read(MeldaRa.PlayerDataResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerDataResponse(), source);
            switch (field)
            {
                case 1: obj.PlayerDataRequestType = (MeldaRa.PlayerDataRequestType)source.ReadInt32(); break;
                case 2: { SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerData = Read(obj.PlayerData, source); ProtoReader.EndSubItem(token, source); break; }
                case 3: { SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerSearchResult = Read(obj.PlayerSearchResult, source); ProtoReader.EndSubItem(token, source); break; }
                case 4: { if (obj.Games == null) obj.Games = new List<MeldaRa.GameMeta>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.Games.Add(Read((MeldaRa.GameMeta)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 5: obj.PlayerDataResponseResult = (MeldaRa.PlayerDataResponseResult)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerDataResponse(), source);
        return obj;
    }

    /// <summary>
    /// Writes a message with eight optional strings, the type enum, two nested blocks and SentAt as
    /// a 64-bit varint. Example: SentAt 300 gives header 0x28 then varint bytes 0xAC 0x02.
    /// </summary>
    private static void Write(MeldaRa.PlayerMessage obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.PlayerMessage)) ThrowUnexpectedSubtype(typeof(MeldaRa.PlayerMessage), obj.GetType());
        if (obj.PlayerMessageType != default(MeldaRa.PlayerMessageType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.PlayerMessageType, dest); }
        if (obj.From != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.From, dest); }
        if (obj.To != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.To, dest); }
        if (obj.Message != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.Message, dest); }
        if (obj.SentAt != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt64(obj.SentAt, dest); }
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(obj.Id, dest); }
        if (obj.PlayerMessageId != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(obj.PlayerMessageId, dest); }
        if (obj.FriendId != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); ProtoWriter.WriteString(obj.FriendId, dest); }
        if (obj.GameInvite != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameInvite, dest); Write(obj.GameInvite, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GameMeta != null) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameMeta, dest); Write(obj.GameMeta, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.ChatFrom != null) { ProtoWriter.WriteFieldHeader(11, WireType.String, dest); ProtoWriter.WriteString(obj.ChatFrom, dest); }
        if (obj.FromPortraitId != null) { ProtoWriter.WriteFieldHeader(12, WireType.String, dest); ProtoWriter.WriteString(obj.FromPortraitId, dest); }
    }

    /// <summary>
    /// Reads the twelve fields; SentAt uses ReadInt64 to match the 64-bit write, and GameInvite and
    /// GameMeta merge into existing values.
    /// </summary>
    private static MeldaRa.PlayerMessage Read(MeldaRa.PlayerMessage obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerMessage(), source);
            switch (field)
            {
                case 1: obj.PlayerMessageType = (MeldaRa.PlayerMessageType)source.ReadInt32(); break;
                case 2: obj.From = source.ReadString(); break;
                case 3: obj.To = source.ReadString(); break;
                case 4: obj.Message = source.ReadString(); break;
                case 5: obj.SentAt = source.ReadInt64(); break;
                case 6: obj.Id = source.ReadString(); break;
                case 7: obj.PlayerMessageId = source.ReadString(); break;
                case 8: obj.FriendId = source.ReadString(); break;
                case 9: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameInvite = Read(obj.GameInvite, source); ProtoReader.EndSubItem(token, source); break; }
                case 10: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameMeta = Read(obj.GameMeta, source); ProtoReader.EndSubItem(token, source); break; }
                case 11: obj.ChatFrom = source.ReadString(); break;
                case 12: obj.FromPortraitId = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerMessage(), source);
        return obj;
    }

    /// <summary>
    /// The only member is Teams, each written as a field 1 block through the TeamMeta overload.
    /// </summary>
    private static void Write(MeldaRa.TeamsMeta obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.TeamsMeta)) ThrowUnexpectedSubtype(typeof(MeldaRa.TeamsMeta), obj.GetType());
        if (obj.Teams != null)
            foreach (var item in obj.Teams) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Appends one new TeamMeta per field 1 block, creating the list on the first one.
    /// </summary>
    private static MeldaRa.TeamsMeta Read(MeldaRa.TeamsMeta obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TeamsMeta(), source);
            switch (field)
            {
                case 1: { if (obj.Teams == null) obj.Teams = new List<MeldaRa.TeamMeta>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.Teams.Add(Read((MeldaRa.TeamMeta)null, source)); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TeamsMeta(), source);
        return obj;
    }

    /// <summary>
    /// Players are GameInstall blocks at field 2, InviteIds are repeated strings at 3 and AiSlots
    /// are blocks at 5; PlayerLimit 0 is omitted.
    /// </summary>
    private static void Write(MeldaRa.TeamMeta obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.TeamMeta)) ThrowUnexpectedSubtype(typeof(MeldaRa.TeamMeta), obj.GetType());
        if (obj.Name != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.Name, dest); }
        if (obj.Players != null)
            foreach (var item in obj.Players) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.InviteIds != null)
            foreach (var item in obj.InviteIds) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(item, dest); }
        if (obj.PlayerLimit != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.PlayerLimit, dest); }
        if (obj.AiSlots != null)
            foreach (var item in obj.AiSlots) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.LobbyId != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(obj.LobbyId, dest); }
        if (obj.GuildId != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(obj.GuildId, dest); }
    }

    /// <summary>
    /// Reads each repeated field into its own list, created on first use, keeping wire order; Name,
    /// LobbyId and GuildId keep the last value read.
    /// </summary>
    private static MeldaRa.TeamMeta Read(MeldaRa.TeamMeta obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TeamMeta(), source);
            switch (field)
            {
                case 1: obj.Name = source.ReadString(); break;
                case 2: { if (obj.Players == null) obj.Players = new List<MeldaRa.GameInstall>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.Players.Add(Read((MeldaRa.GameInstall)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 3: if (obj.InviteIds == null) obj.InviteIds = new List<string>(); obj.InviteIds.Add(source.ReadString()); break;
                case 4: obj.PlayerLimit = source.ReadInt32(); break;
                case 5: { if (obj.AiSlots == null) obj.AiSlots = new List<MeldaRa.ClientTeamAiSlot>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.AiSlots.Add(Read((MeldaRa.ClientTeamAiSlot)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 6: obj.LobbyId = source.ReadString(); break;
                case 7: obj.GuildId = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TeamMeta(), source);
        return obj;
    }

    /// <summary>
    /// Reads an entity header (Id, Name, FeatureCategory, two flags and NextComponentId) followed
    /// by optional component blocks at fields 7 to 24, each merged into whatever component the
    /// supplied entity already holds; a missing block leaves that component untouched.
    /// </summary>
    private static MeldaRa.Ecs.SharedEntity Read(MeldaRa.Ecs.SharedEntity obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.SharedEntity(), source);
            switch (field)
            {
                case 1: obj.Id = source.ReadInt32(); break;
                case 2: obj.Name = source.ReadString(); break;
                case 3: obj.FeatureCategory = (MeldaRa.Ecs.FeatureCategory)source.ReadInt32(); break;
                case 4: obj.IsDirty = source.ReadBoolean(); break;
                case 5: obj.NextComponentId = source.ReadInt32(); break;
                case 6: obj.Modified = source.ReadBoolean(); break;
                case 7: { SubItemToken token = ProtoReader.StartSubItem(source); obj.Group = Read(obj.Group, source); ProtoReader.EndSubItem(token, source); break; }
                case 8: { SubItemToken token = ProtoReader.StartSubItem(source); obj.Sequence = Read(obj.Sequence, source); ProtoReader.EndSubItem(token, source); break; }
                case 9: { SubItemToken token = ProtoReader.StartSubItem(source); obj.EncounterDef = Read(obj.EncounterDef, source); ProtoReader.EndSubItem(token, source); break; }
                case 10: { SubItemToken token = ProtoReader.StartSubItem(source); obj.NewPlayerObjective = Read(obj.NewPlayerObjective, source); ProtoReader.EndSubItem(token, source); break; }
                case 11: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ObjectiveType = Read(obj.ObjectiveType, source); ProtoReader.EndSubItem(token, source); break; }
                case 12: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ItemReward = Read(obj.ItemReward, source); ProtoReader.EndSubItem(token, source); break; }
                case 13: { SubItemToken token = ProtoReader.StartSubItem(source); obj.CompletionCount = Read(obj.CompletionCount, source); ProtoReader.EndSubItem(token, source); break; }
                case 14: { SubItemToken token = ProtoReader.StartSubItem(source); obj.DeckScoreComponent = Read(obj.DeckScoreComponent, source); ProtoReader.EndSubItem(token, source); break; }
                case 15: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ClientActionComponent = Read(obj.ClientActionComponent, source); ProtoReader.EndSubItem(token, source); break; }
                case 16: { SubItemToken token = ProtoReader.StartSubItem(source); obj.TestFeature = Read(obj.TestFeature, source); ProtoReader.EndSubItem(token, source); break; }
                case 17: { SubItemToken token = ProtoReader.StartSubItem(source); obj.AttachedTo = Read(obj.AttachedTo, source); ProtoReader.EndSubItem(token, source); break; }
                case 18: { SubItemToken token = ProtoReader.StartSubItem(source); obj.TestA = Read(obj.TestA, source); ProtoReader.EndSubItem(token, source); break; }
                case 19: { SubItemToken token = ProtoReader.StartSubItem(source); obj.TestB = Read(obj.TestB, source); ProtoReader.EndSubItem(token, source); break; }
                case 20: { SubItemToken token = ProtoReader.StartSubItem(source); obj.Gacha = Read(obj.Gacha, source); ProtoReader.EndSubItem(token, source); break; }
                case 21: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GachaStep = Read(obj.GachaStep, source); ProtoReader.EndSubItem(token, source); break; }
                case 22: { SubItemToken token = ProtoReader.StartSubItem(source); obj.TimePeriod = Read(obj.TimePeriod, source); ProtoReader.EndSubItem(token, source); break; }
                case 23: { SubItemToken token = ProtoReader.StartSubItem(source); obj.CurrencyPrice = Read(obj.CurrencyPrice, source); ProtoReader.EndSubItem(token, source); break; }
                case 24: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GachaStepReward = Read(obj.GachaStepReward, source); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.SharedEntity(), source);
        return obj;
    }

    /// <summary>
    /// Each component here starts with ComponentId as field 1; Group adds Name as field 2.
    /// </summary>
    private static void Write(MeldaRa.Ecs.Group obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.Group)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.Group), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.Name != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.Name, dest); }
    }

    /// <summary>
    /// Reads ComponentId and Name; a repeated field keeps the last value read.
    /// </summary>
    private static MeldaRa.Ecs.Group Read(MeldaRa.Ecs.Group obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.Group(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.Name = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.Group(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId and Number, each only when non-zero.
    /// </summary>
    private static void Write(MeldaRa.Ecs.Sequence obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.Sequence)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.Sequence), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.Number != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Number, dest); }
    }

    /// <summary>
    /// Reads ComponentId and Number from fields 1 and 2.
    /// </summary>
    private static MeldaRa.Ecs.Sequence Read(MeldaRa.Ecs.Sequence obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.Sequence(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.Number = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.Sequence(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId, EncounterName and the category enum as fields 1 to 3.
    /// </summary>
    private static void Write(MeldaRa.Ecs.EncounterDef obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.EncounterDef)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.EncounterDef), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.EncounterName != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.EncounterName, dest); }
        if (obj.EncounterCategory != default(MeldaRa.EncounterCategory)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.EncounterCategory, dest); }
    }

    /// <summary>
    /// Reads the three fields; the category cast accepts any number.
    /// </summary>
    private static MeldaRa.Ecs.EncounterDef Read(MeldaRa.Ecs.EncounterDef obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.EncounterDef(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.EncounterName = source.ReadString(); break;
                case 3: obj.EncounterCategory = (MeldaRa.EncounterCategory)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.EncounterDef(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId, two booleans only when true, and three optional strings at 4 to 6.
    /// </summary>
    private static void Write(MeldaRa.Ecs.NewPlayerObjective obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.NewPlayerObjective)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.NewPlayerObjective), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.IsCompleted) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.IsCompleted, dest); }
        if (obj.RewardGiven) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.RewardGiven, dest); }
        if (obj.Title != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.Title, dest); }
        if (obj.Description != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.Description, dest); }
        if (obj.HelpText != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(obj.HelpText, dest); }
    }

    /// <summary>
    /// Reads the six fields back; absent booleans stay false on a new component.
    /// </summary>
    private static MeldaRa.Ecs.NewPlayerObjective Read(MeldaRa.Ecs.NewPlayerObjective obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.NewPlayerObjective(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.IsCompleted = source.ReadBoolean(); break;
                case 3: obj.RewardGiven = source.ReadBoolean(); break;
                case 4: obj.Title = source.ReadString(); break;
                case 5: obj.Description = source.ReadString(); break;
                case 6: obj.HelpText = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.NewPlayerObjective(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId and the nested type enum, each skipped at zero.
    /// </summary>
    private static void Write(MeldaRa.Ecs.ObjectiveType obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.ObjectiveType)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.ObjectiveType), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.type != default(MeldaRa.Ecs.ObjectiveType.Type)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.type, dest); }
    }

    /// <summary>
    /// Reads ComponentId and type; the cast accepts any number.
    /// </summary>
    private static MeldaRa.Ecs.ObjectiveType Read(MeldaRa.Ecs.ObjectiveType obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.ObjectiveType(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.type = (MeldaRa.Ecs.ObjectiveType.Type)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.ObjectiveType(), source);
        return obj;
    }

    /// <summary>
    /// Numbers 2 and 3 are unused; the two item enums and ItemAvailability take 4 to 6, then the
    /// two ids and Quantity 7 to 9.
    /// </summary>
    private static void Write(MeldaRa.Ecs.ItemReward obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.ItemReward)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.ItemReward), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.PlayerItemType != default(MeldaRa.PlayerItemType)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.PlayerItemType, dest); }
        if (obj.ItemType != default(MeldaRa.ItemType)) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.ItemType, dest); }
        if (obj.ItemAvailability != default(MeldaRa.ItemAvailability)) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.ItemAvailability, dest); }
        if (obj.AvailabilityId != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(obj.AvailabilityId, dest); }
        if (obj.AbilityId != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); ProtoWriter.WriteString(obj.AbilityId, dest); }
        if (obj.Quantity != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Quantity, dest); }
    }

    /// <summary>
    /// Reads fields 1 and 4 to 9; fields 2 and 3 are skipped.
    /// </summary>
    private static MeldaRa.Ecs.ItemReward Read(MeldaRa.Ecs.ItemReward obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.ItemReward(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 4: obj.PlayerItemType = (MeldaRa.PlayerItemType)source.ReadInt32(); break;
                case 5: obj.ItemType = (MeldaRa.ItemType)source.ReadInt32(); break;
                case 6: obj.ItemAvailability = (MeldaRa.ItemAvailability)source.ReadInt32(); break;
                case 7: obj.AvailabilityId = source.ReadString(); break;
                case 8: obj.AbilityId = source.ReadString(); break;
                case 9: obj.Quantity = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.ItemReward(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId, Required and Value as varints, each only when non-zero.
    /// </summary>
    private static void Write(MeldaRa.Ecs.CompletionCount obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.CompletionCount)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.CompletionCount), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.Required != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Required, dest); }
        if (obj.Value != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Value, dest); }
    }

    /// <summary>
    /// Reads Required and Value; a missing one stays at its default, so a component sent with Value
    /// 0 reads back as 0.
    /// </summary>
    private static MeldaRa.Ecs.CompletionCount Read(MeldaRa.Ecs.CompletionCount obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.CompletionCount(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.Required = source.ReadInt32(); break;
                case 3: obj.Value = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.CompletionCount(), source);
        return obj;
    }

    /// <summary>
    /// Score is a 4-byte float under Fixed32 at field 2, omitted when exactly 0.
    /// </summary>
    private static void Write(MeldaRa.Ecs.DeckScoreComponent obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.DeckScoreComponent)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.DeckScoreComponent), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.Score != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest); ProtoWriter.WriteSingle(obj.Score, dest); }
    }

    /// <summary>
    /// Reads Score with ReadSingle to match the Fixed32 header.
    /// </summary>
    private static MeldaRa.Ecs.DeckScoreComponent Read(MeldaRa.Ecs.DeckScoreComponent obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.DeckScoreComponent(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.Score = source.ReadSingle(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.DeckScoreComponent(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId and the Action string, each skipped at its default.
    /// </summary>
    private static void Write(MeldaRa.Ecs.ClientActionComponent obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.ClientActionComponent)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.ClientActionComponent), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.Action != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.Action, dest); }
    }

    /// <summary>
    /// Reads ComponentId and Action from fields 1 and 2.
    /// </summary>
    private static MeldaRa.Ecs.ClientActionComponent Read(MeldaRa.Ecs.ClientActionComponent obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.ClientActionComponent(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.Action = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.ClientActionComponent(), source);
        return obj;
    }

    /// <summary>
    /// TestTime is written as a 64-bit varint at field 2.
    /// </summary>
    private static void Write(MeldaRa.Ecs.TestFeature obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.TestFeature)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.TestFeature), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.TestTime != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(obj.TestTime, dest); }
    }

    /// <summary>
    /// Reads TestTime with ReadInt64 to match the 64-bit write.
    /// </summary>
    private static MeldaRa.Ecs.TestFeature Read(MeldaRa.Ecs.TestFeature obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.TestFeature(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.TestTime = source.ReadInt64(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.TestFeature(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId and EntityId, each only when non-zero.
    /// </summary>
    private static void Write(MeldaRa.Ecs.AttachedTo obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.AttachedTo)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.AttachedTo), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.EntityId != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.EntityId, dest); }
    }

    /// <summary>
    /// Reads ComponentId and EntityId from fields 1 and 2.
    /// </summary>
    private static MeldaRa.Ecs.AttachedTo Read(MeldaRa.Ecs.AttachedTo obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.AttachedTo(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.EntityId = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.AttachedTo(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId and stringField as fields 1 and 2.
    /// </summary>
    private static void Write(MeldaRa.Ecs.TestA obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.TestA)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.TestA), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.stringField != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.stringField, dest); }
    }

    /// <summary>
    /// Reads ComponentId and stringField.
    /// </summary>
    private static MeldaRa.Ecs.TestA Read(MeldaRa.Ecs.TestA obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.TestA(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.stringField = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.TestA(), source);
        return obj;
    }

    /// <summary>
    /// Same layout as TestA; since only field numbers travel on the wire, a TestA block read here
    /// fills TestB with no error.
    /// </summary>
    private static void Write(MeldaRa.Ecs.TestB obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.TestB)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.TestB), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.stringField != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.stringField, dest); }
    }

    /// <summary>
    /// Reads ComponentId and stringField from fields 1 and 2.
    /// </summary>
    private static MeldaRa.Ecs.TestB Read(MeldaRa.Ecs.TestB obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.TestB(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.stringField = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.TestB(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId, Title, Description, the image enum, PromoId and three featured card ids
    /// as fields 1 to 8.
    /// </summary>
    private static void Write(MeldaRa.Ecs.Gacha obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.Gacha)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.Gacha), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.Title != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.Title, dest); }
        if (obj.Description != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.Description, dest); }
        if (obj.GachaImage != default(MeldaRa.GachaImage)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GachaImage, dest); }
        if (obj.PromoId != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.PromoId, dest); }
        if (obj.FeaturedCardId1 != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(obj.FeaturedCardId1, dest); }
        if (obj.FeaturedCardId2 != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(obj.FeaturedCardId2, dest); }
        if (obj.FeaturedCardId3 != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); ProtoWriter.WriteString(obj.FeaturedCardId3, dest); }
    }

    /// <summary>
    /// Reads the eight fields; the image cast accepts any number.
    /// </summary>
    private static MeldaRa.Ecs.Gacha Read(MeldaRa.Ecs.Gacha obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.Gacha(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.Title = source.ReadString(); break;
                case 3: obj.Description = source.ReadString(); break;
                case 4: obj.GachaImage = (MeldaRa.GachaImage)source.ReadInt32(); break;
                case 5: obj.PromoId = source.ReadString(); break;
                case 6: obj.FeaturedCardId1 = source.ReadString(); break;
                case 7: obj.FeaturedCardId2 = source.ReadString(); break;
                case 8: obj.FeaturedCardId3 = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.Gacha(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId and StepDescription.
    /// </summary>
    private static void Write(MeldaRa.Ecs.GachaStep obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.GachaStep)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.GachaStep), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.StepDescription != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.StepDescription, dest); }
    }

    /// <summary>
    /// Reads ComponentId and StepDescription from fields 1 and 2.
    /// </summary>
    private static MeldaRa.Ecs.GachaStep Read(MeldaRa.Ecs.GachaStep obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.GachaStep(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.StepDescription = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.GachaStep(), source);
        return obj;
    }

    /// <summary>
    /// Start and End are 64-bit varints at fields 2 and 3; 0 is omitted and reads back as 0 by
    /// absence.
    /// </summary>
    private static void Write(MeldaRa.Ecs.TimePeriod obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.TimePeriod)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.TimePeriod), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.Start != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(obj.Start, dest); }
        if (obj.End != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt64(obj.End, dest); }
    }

    /// <summary>
    /// Reads Start and End with ReadInt64 to match the 64-bit writes.
    /// </summary>
    private static MeldaRa.Ecs.TimePeriod Read(MeldaRa.Ecs.TimePeriod obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.TimePeriod(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.Start = source.ReadInt64(); break;
                case 3: obj.End = source.ReadInt64(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.TimePeriod(), source);
        return obj;
    }

    /// <summary>
    /// Carries two price pairs: ItemType with Quantity at 2 and 3, ItemType2 with Quantity2 at 4
    /// and 5.
    /// </summary>
    private static void Write(MeldaRa.Ecs.CurrencyPrice obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.CurrencyPrice)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.CurrencyPrice), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.ItemType != default(MeldaRa.ItemType)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.ItemType, dest); }
        if (obj.Quantity != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Quantity, dest); }
        if (obj.ItemType2 != default(MeldaRa.ItemType)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.ItemType2, dest); }
        if (obj.Quantity2 != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.Quantity2, dest); }
    }

    /// <summary>
    /// Reads both pairs; each enum cast accepts any number.
    /// </summary>
    private static MeldaRa.Ecs.CurrencyPrice Read(MeldaRa.Ecs.CurrencyPrice obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.CurrencyPrice(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.ItemType = (MeldaRa.ItemType)source.ReadInt32(); break;
                case 3: obj.Quantity = source.ReadInt32(); break;
                case 4: obj.ItemType2 = (MeldaRa.ItemType)source.ReadInt32(); break;
                case 5: obj.Quantity2 = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.CurrencyPrice(), source);
        return obj;
    }

    /// <summary>
    /// Writes ComponentId, two loot table names and a boolean written only when true.
    /// </summary>
    private static void Write(MeldaRa.Ecs.GachaStepReward obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Ecs.GachaStepReward)) ThrowUnexpectedSubtype(typeof(MeldaRa.Ecs.GachaStepReward), obj.GetType());
        if (obj.ComponentId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.ComponentId, dest); }
        if (obj.LootTableName != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.LootTableName, dest); }
        if (obj.BonusLootTableName != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.BonusLootTableName, dest); }
        if (obj.BonusRollAvoidsDuplicates) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.BonusRollAvoidsDuplicates, dest); }
    }

    /// <summary>
    /// Reads the four fields; an absent flag stays false on a new component.
    /// </summary>
    private static MeldaRa.Ecs.GachaStepReward Read(MeldaRa.Ecs.GachaStepReward obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.GachaStepReward(), source);
            switch (field)
            {
                case 1: obj.ComponentId = source.ReadInt32(); break;
                case 2: obj.LootTableName = source.ReadString(); break;
                case 3: obj.BonusLootTableName = source.ReadString(); break;
                case 4: obj.BonusRollAvoidsDuplicates = source.ReadBoolean(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Ecs.GachaStepReward(), source);
        return obj;
    }

    /// <summary>
    /// Writes the result enum, Error, the message type enum and ChatChannel as fields 1 to 4.
    /// </summary>
    private static void Write(MeldaRa.PlayerMessageResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.PlayerMessageResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.PlayerMessageResponse), obj.GetType());
        if (obj.PlayerMessageResult != default(MeldaRa.PlayerMessageResult)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.PlayerMessageResult, dest); }
        if (obj.Error != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.Error, dest); }
        if (obj.PlayerMessageType != default(MeldaRa.PlayerMessageType)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.PlayerMessageType, dest); }
        if (obj.ChatChannel != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.ChatChannel, dest); }
    }

    /// <summary>
    /// Reads the four fields; both enum casts accept any number.
    /// </summary>
    private static MeldaRa.PlayerMessageResponse Read(MeldaRa.PlayerMessageResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerMessageResponse(), source);
            switch (field)
            {
                case 1: obj.PlayerMessageResult = (MeldaRa.PlayerMessageResult)source.ReadInt32(); break;
                case 2: obj.Error = source.ReadString(); break;
                case 3: obj.PlayerMessageType = (MeldaRa.PlayerMessageType)source.ReadInt32(); break;
                case 4: obj.ChatChannel = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerMessageResponse(), source);
        return obj;
    }

    /// <summary>
    /// Writes eleven optional members: enums as varints, five strings, and GuildHqRequest as a
    /// nested block at field 10.
    /// </summary>
    private static void Write(MeldaRa.GuildRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GuildRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.GuildRequest), obj.GetType());
        if (obj.GuildRequestType != default(MeldaRa.GuildRequestType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GuildRequestType, dest); }
        if (obj.GuildId != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.GuildId, dest); }
        if (obj.Rank != default(MeldaRa.GuildRank)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.Rank, dest); }
        if (obj.GuildName != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.GuildName, dest); }
        if (obj.GuildDescription != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.GuildDescription, dest); }
        if (obj.JoinRequestMessageId != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(obj.JoinRequestMessageId, dest); }
        if (obj.MemberShortId != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(obj.MemberShortId, dest); }
        if (obj.GuildLadderRanking != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); ProtoWriter.WriteString(obj.GuildLadderRanking, dest); }
        if (obj.DonationType != default(MeldaRa.DonationType)) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.DonationType, dest); }
        if (obj.GuildHqRequest != null) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GuildHqRequest, dest); Write(obj.GuildHqRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GuildMemberQueryType != default(MeldaRa.GuildMemberQueryType)) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GuildMemberQueryType, dest); }
    }

    /// <summary>
    /// Reads fields 1 to 11; GuildHqRequest merges into any existing value and every enum is cast
    /// without range check.
    /// </summary>
    private static MeldaRa.GuildRequest Read(MeldaRa.GuildRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GuildRequest(), source);
            switch (field)
            {
                case 1: obj.GuildRequestType = (MeldaRa.GuildRequestType)source.ReadInt32(); break;
                case 2: obj.GuildId = source.ReadString(); break;
                case 3: obj.Rank = (MeldaRa.GuildRank)source.ReadInt32(); break;
                case 4: obj.GuildName = source.ReadString(); break;
                case 5: obj.GuildDescription = source.ReadString(); break;
                case 6: obj.JoinRequestMessageId = source.ReadString(); break;
                case 7: obj.MemberShortId = source.ReadString(); break;
                case 8: obj.GuildLadderRanking = source.ReadString(); break;
                case 9: obj.DonationType = (MeldaRa.DonationType)source.ReadInt32(); break;
                case 10: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GuildHqRequest = Read(obj.GuildHqRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 11: obj.GuildMemberQueryType = (MeldaRa.GuildMemberQueryType)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GuildRequest(), source);
        return obj;
    }

    /// <summary>
    /// Numbering starts at 2 and skips 7; Cards, GameInstalls, GuildList and Items are repeated
    /// blocks at 10, 11, 6 and 13, one header per element.
    /// </summary>
    private static void Write(MeldaRa.GuildResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GuildResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.GuildResponse), obj.GetType());
        if (obj.Success) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.Success, dest); }
        if (obj.Error != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.Error, dest); }
        if (obj.GuildRequestType != default(MeldaRa.GuildRequestType)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GuildRequestType, dest); }
        if (obj.ClientGuild != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.ClientGuild, dest); Write(obj.ClientGuild, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GuildList != null)
            foreach (var item in obj.GuildList) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GuildSearchResult != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GuildSearchResult, dest); Write(obj.GuildSearchResult, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GuildHqResponse != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GuildHqResponse, dest); Write(obj.GuildHqResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.Cards != null)
            foreach (var item in obj.Cards) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GameInstalls != null)
            foreach (var item in obj.GameInstalls) { ProtoWriter.WriteFieldHeader(11, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GuildHqData != null) { ProtoWriter.WriteFieldHeader(12, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GuildHqData, dest); Write(obj.GuildHqData, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.Items != null)
            foreach (var item in obj.Items) { ProtoWriter.WriteFieldHeader(13, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Reads the response; each repeated block appends to its own list, created on first use, and
    /// fields 1 and 7 are skipped.
    /// </summary>
    private static MeldaRa.GuildResponse Read(MeldaRa.GuildResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GuildResponse(), source);
            switch (field)
            {
                case 2: obj.Success = source.ReadBoolean(); break;
                case 3: obj.Error = source.ReadString(); break;
                case 4: obj.GuildRequestType = (MeldaRa.GuildRequestType)source.ReadInt32(); break;
                case 5: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ClientGuild = Read(obj.ClientGuild, source); ProtoReader.EndSubItem(token, source); break; }
                case 6: { if (obj.GuildList == null) obj.GuildList = new List<MeldaRa.ClientGuild>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.GuildList.Add(Read((MeldaRa.ClientGuild)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 8: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GuildSearchResult = Read(obj.GuildSearchResult, source); ProtoReader.EndSubItem(token, source); break; }
                case 9: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GuildHqResponse = Read(obj.GuildHqResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 10: { if (obj.Cards == null) obj.Cards = new List<MeldaRa.ClientCard>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.Cards.Add(Read((MeldaRa.ClientCard)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 11: { if (obj.GameInstalls == null) obj.GameInstalls = new List<MeldaRa.GameInstall>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.GameInstalls.Add(Read((MeldaRa.GameInstall)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 12: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GuildHqData = Read(obj.GuildHqData, source); ProtoReader.EndSubItem(token, source); break; }
                case 13: { if (obj.Items == null) obj.Items = new List<MeldaRa.Item>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.Items.Add(Read((MeldaRa.Item)null, source)); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GuildResponse(), source);
        return obj;
    }

    /// <summary>
    /// The only member is Trade, nested as field 1 when non-null.
    /// </summary>
    private static void Write(MeldaRa.TradeRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.TradeRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.TradeRequest), obj.GetType());
        if (obj.Trade != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.Trade, dest); Write(obj.Trade, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Reads Trade from field 1, merging into any Trade already held.
    /// </summary>
    private static MeldaRa.TradeRequest Read(MeldaRa.TradeRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TradeRequest(), source);
            switch (field)
            {
                case 1: { SubItemToken token = ProtoReader.StartSubItem(source); obj.Trade = Read(obj.Trade, source); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TradeRequest(), source);
        return obj;
    }

    /// <summary>
    /// Number 6 is unused; buyer and seller items, the invoice and the two gacha messages nest as
    /// blocks, and each PlayerItemDef is its own field 13 block.
    /// </summary>
    private static void Write(MeldaRa.Trade obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.Trade)) ThrowUnexpectedSubtype(typeof(MeldaRa.Trade), obj.GetType());
        if (obj.TradeType != default(MeldaRa.TradeType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.TradeType, dest); }
        if (obj.BuyerId != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.BuyerId, dest); }
        if (obj.SellerId != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.SellerId, dest); }
        if (obj.BuyerItems != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.BuyerItems, dest); Write(obj.BuyerItems, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.SellerItems != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.SellerItems, dest); Write(obj.SellerItems, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.IapProductInvoice != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.IapProductInvoice, dest); Write(obj.IapProductInvoice, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.ClaimAvailabilityId != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); ProtoWriter.WriteString(obj.ClaimAvailabilityId, dest); }
        if (obj.GachaRequest != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GachaRequest, dest); Write(obj.GachaRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GachaResponse != null) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GachaResponse, dest); Write(obj.GachaResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.ShopItemIdentifer != null) { ProtoWriter.WriteFieldHeader(11, WireType.String, dest); ProtoWriter.WriteString(obj.ShopItemIdentifer, dest); }
        if (obj.ClaimItemAvailability != default(MeldaRa.ItemAvailability)) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.ClaimItemAvailability, dest); }
        if (obj.PlayerItemDefs != null)
            foreach (var item in obj.PlayerItemDefs) { ProtoWriter.WriteFieldHeader(13, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Reads the trade; nested blocks merge into existing values and field 13 blocks append new
    /// PlayerItemDef entries.
    /// </summary>
    private static MeldaRa.Trade Read(MeldaRa.Trade obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Trade(), source);
            switch (field)
            {
                case 1: obj.TradeType = (MeldaRa.TradeType)source.ReadInt32(); break;
                case 2: obj.BuyerId = source.ReadString(); break;
                case 3: obj.SellerId = source.ReadString(); break;
                case 4: { SubItemToken token = ProtoReader.StartSubItem(source); obj.BuyerItems = Read(obj.BuyerItems, source); ProtoReader.EndSubItem(token, source); break; }
                case 5: { SubItemToken token = ProtoReader.StartSubItem(source); obj.SellerItems = Read(obj.SellerItems, source); ProtoReader.EndSubItem(token, source); break; }
                case 7: { SubItemToken token = ProtoReader.StartSubItem(source); obj.IapProductInvoice = Read(obj.IapProductInvoice, source); ProtoReader.EndSubItem(token, source); break; }
                case 8: obj.ClaimAvailabilityId = source.ReadString(); break;
                case 9: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GachaRequest = Read(obj.GachaRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 10: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GachaResponse = Read(obj.GachaResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 11: obj.ShopItemIdentifer = source.ReadString(); break;
                case 12: obj.ClaimItemAvailability = (MeldaRa.ItemAvailability)source.ReadInt32(); break;
                case 13: { if (obj.PlayerItemDefs == null) obj.PlayerItemDefs = new List<MeldaRa.PlayerItemDef>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerItemDefs.Add(Read((MeldaRa.PlayerItemDef)null, source)); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.Trade(), source);
        return obj;
    }

    /// <summary>
    /// Reads an item definition; field 2 uses an explicit number table and field 4 a separate
    /// overload, while the rest are plain reads.
    /// </summary>
    private static MeldaRa.PlayerItemDef Read(MeldaRa.PlayerItemDef obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerItemDef(), source);
            switch (field)
            {
                case 1: obj.Id = source.ReadString(); break;
                case 2:
                {
                    // The numbers are the ones Write(PlayerItemDef) gives each PlayerItemType.
                    int value = source.ReadInt32();
                    // Only 0, 1, 2, 5, 6 and 7 are accepted; 3, 4 and any other number raise an
                    // error through ThrowEnumException and abort the read.
                    switch (value)
                    {
                        case 0: obj.PlayerItemType = MeldaRa.PlayerItemType.Card; break;
                        case 1: obj.PlayerItemType = MeldaRa.PlayerItemType.Item; break;
                        case 2: obj.PlayerItemType = MeldaRa.PlayerItemType.Currency; break;
                        case 5: obj.PlayerItemType = MeldaRa.PlayerItemType.Catalysts; break;
                        case 6: obj.PlayerItemType = MeldaRa.PlayerItemType.NotOwned; break;
                        case 7: obj.PlayerItemType = MeldaRa.PlayerItemType.Owned; break;
                        default: source.ThrowEnumException(typeof(MeldaRa.PlayerItemType), value); break;
                    }
                    break;
                }
                case 3: obj.ItemType = (MeldaRa.ItemType)source.ReadInt32(); break;
                // ItemAvailability uses the same numbers as its standalone Read.
                case 4: obj.ItemAvailability = Read(obj.ItemAvailability, source); break;
                case 5: obj.AvailabilityId = source.ReadString(); break;
                case 6: obj.AbilityId = source.ReadString(); break;
                case 7: obj.Quantity = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerItemDef(), source);
        return obj;
    }

    /// <summary>
    /// Number 4 is unused; Trade nests as field 2 and the boolean at field 6 is written only when
    /// true.
    /// </summary>
    private static void Write(MeldaRa.TradeResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.TradeResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.TradeResponse), obj.GetType());
        if (obj.TradeResult != default(MeldaRa.TradeResult)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.TradeResult, dest); }
        if (obj.Trade != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.Trade, dest); Write(obj.Trade, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.Error != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.Error, dest); }
        if (obj.ProcessIapInvoiceResponseType != default(MeldaRa.ProcessIapInvoiceResponseType)) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.ProcessIapInvoiceResponseType, dest); }
        if (obj.IsIapTransactionIdAlreadyProcessed) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.IsIapTransactionIdAlreadyProcessed, dest); }
    }

    /// <summary>
    /// Reads the five fields; Trade merges into any existing value and field 4 is skipped.
    /// </summary>
    private static MeldaRa.TradeResponse Read(MeldaRa.TradeResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TradeResponse(), source);
            switch (field)
            {
                case 1: obj.TradeResult = (MeldaRa.TradeResult)source.ReadInt32(); break;
                case 2: { SubItemToken token = ProtoReader.StartSubItem(source); obj.Trade = Read(obj.Trade, source); ProtoReader.EndSubItem(token, source); break; }
                case 3: obj.Error = source.ReadString(); break;
                case 5: obj.ProcessIapInvoiceResponseType = (MeldaRa.ProcessIapInvoiceResponseType)source.ReadInt32(); break;
                case 6: obj.IsIapTransactionIdAlreadyProcessed = source.ReadBoolean(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.TradeResponse(), source);
        return obj;
    }

    /// <summary>
    /// Number 4 is unused; ErrorEvent, PlayerDebugInfo, InfoEvent and ClientTrackingEvent nest as
    /// blocks at 3, 6, 7 and 8.
    /// </summary>
    private static void Write(MeldaRa.GameEvent obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.GameEvent)) ThrowUnexpectedSubtype(typeof(MeldaRa.GameEvent), obj.GetType());
        if (obj.EventType != default(MeldaRa.EventType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.EventType, dest); }
        if (obj.EventSource != default(MeldaRa.EventSource)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.EventSource, dest); }
        if (obj.ErrorEvent != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.ErrorEvent, dest); Write(obj.ErrorEvent, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.AnalyticsEvent != default(MeldaRa.AnalyticsEvent)) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.AnalyticsEvent, dest); }
        if (obj.PlayerDebugInfo != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.PlayerDebugInfo, dest); Write(obj.PlayerDebugInfo, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.InfoEvent != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.InfoEvent, dest); Write(obj.InfoEvent, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.ClientTrackingEvent != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.ClientTrackingEvent, dest); Write(obj.ClientTrackingEvent, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Reads the event; each nested block merges into any existing value and the enum casts accept
    /// any number.
    /// </summary>
    private static MeldaRa.GameEvent Read(MeldaRa.GameEvent obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameEvent(), source);
            switch (field)
            {
                case 1: obj.EventType = (MeldaRa.EventType)source.ReadInt32(); break;
                case 2: obj.EventSource = (MeldaRa.EventSource)source.ReadInt32(); break;
                case 3: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ErrorEvent = Read(obj.ErrorEvent, source); ProtoReader.EndSubItem(token, source); break; }
                case 5: obj.AnalyticsEvent = (MeldaRa.AnalyticsEvent)source.ReadInt32(); break;
                case 6: { SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerDebugInfo = Read(obj.PlayerDebugInfo, source); ProtoReader.EndSubItem(token, source); break; }
                case 7: { SubItemToken token = ProtoReader.StartSubItem(source); obj.InfoEvent = Read(obj.InfoEvent, source); ProtoReader.EndSubItem(token, source); break; }
                case 8: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ClientTrackingEvent = Read(obj.ClientTrackingEvent, source); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.GameEvent(), source);
        return obj;
    }

    /// <summary>
    /// Writes Message and StackTrace as fields 1 and 2, each only when non-null.
    /// </summary>
    private static void Write(MeldaRa.ErrorEvent obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.ErrorEvent)) ThrowUnexpectedSubtype(typeof(MeldaRa.ErrorEvent), obj.GetType());
        if (obj.Message != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.Message, dest); }
        if (obj.StackTrace != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.StackTrace, dest); }
    }

    /// <summary>
    /// Reads Message and StackTrace; duplicates keep the last value.
    /// </summary>
    private static MeldaRa.ErrorEvent Read(MeldaRa.ErrorEvent obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ErrorEvent(), source);
            switch (field)
            {
                case 1: obj.Message = source.ReadString(); break;
                case 2: obj.StackTrace = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ErrorEvent(), source);
        return obj;
    }

    /// <summary>
    /// CurrentGameId is a 64-bit varint at field 2, IsMobile is written only when true, and four
    /// strings take the other numbers.
    /// </summary>
    private static void Write(MeldaRa.PlayerDebugInfo obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.PlayerDebugInfo)) ThrowUnexpectedSubtype(typeof(MeldaRa.PlayerDebugInfo), obj.GetType());
        if (obj.InstallId != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.InstallId, dest); }
        if (obj.CurrentGameId != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt64(obj.CurrentGameId, dest); }
        if (obj.IsMobile) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.IsMobile, dest); }
        if (obj.Platform != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.Platform, dest); }
        if (obj.InternetConnectionType != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.InternetConnectionType, dest); }
        if (obj.NickName != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(obj.NickName, dest); }
    }

    /// <summary>
    /// Reads the six fields; CurrentGameId uses ReadInt64 to match.
    /// </summary>
    private static MeldaRa.PlayerDebugInfo Read(MeldaRa.PlayerDebugInfo obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerDebugInfo(), source);
            switch (field)
            {
                case 1: obj.InstallId = source.ReadString(); break;
                case 2: obj.CurrentGameId = source.ReadInt64(); break;
                case 3: obj.IsMobile = source.ReadBoolean(); break;
                case 4: obj.Platform = source.ReadString(); break;
                case 5: obj.InternetConnectionType = source.ReadString(); break;
                case 6: obj.NickName = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.PlayerDebugInfo(), source);
        return obj;
    }

    /// <summary>
    /// The only member is Message, written as field 1 when non-null.
    /// </summary>
    private static void Write(MeldaRa.InfoEvent obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.InfoEvent)) ThrowUnexpectedSubtype(typeof(MeldaRa.InfoEvent), obj.GetType());
        if (obj.Message != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.Message, dest); }
    }

    /// <summary>
    /// Reads Message from field 1.
    /// </summary>
    private static MeldaRa.InfoEvent Read(MeldaRa.InfoEvent obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.InfoEvent(), source);
            switch (field)
            {
                case 1: obj.Message = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.InfoEvent(), source);
        return obj;
    }

    /// <summary>
    /// Writes the tracking type enum and six optional strings as fields 1 to 7.
    /// </summary>
    private static void Write(MeldaRa.ClientTrackingEvent obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.ClientTrackingEvent)) ThrowUnexpectedSubtype(typeof(MeldaRa.ClientTrackingEvent), obj.GetType());
        if (obj.ClientTrackingEventType != default(MeldaRa.ClientTrackingEventType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.ClientTrackingEventType, dest); }
        if (obj.Platform != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.Platform, dest); }
        if (obj.Scene != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.Scene, dest); }
        if (obj.ClientVersion != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.ClientVersion, dest); }
        if (obj.Message != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.Message, dest); }
        if (obj.FromScreen != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(obj.FromScreen, dest); }
        if (obj.ToScreen != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(obj.ToScreen, dest); }
    }

    /// <summary>
    /// Reads the seven fields; the enum cast accepts any number.
    /// </summary>
    private static MeldaRa.ClientTrackingEvent Read(MeldaRa.ClientTrackingEvent obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientTrackingEvent(), source);
            switch (field)
            {
                case 1: obj.ClientTrackingEventType = (MeldaRa.ClientTrackingEventType)source.ReadInt32(); break;
                case 2: obj.Platform = source.ReadString(); break;
                case 3: obj.Scene = source.ReadString(); break;
                case 4: obj.ClientVersion = source.ReadString(); break;
                case 5: obj.Message = source.ReadString(); break;
                case 6: obj.FromScreen = source.ReadString(); break;
                case 7: obj.ToScreen = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.ClientTrackingEvent(), source);
        return obj;
    }

    /// <summary>
    /// Numbers 4 and 5 are unused; InviteShortIds is a repeated string at field 7, one header per
    /// id, and an empty list writes nothing.
    /// </summary>
    private static void Write(MeldaRa.CreateGameRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.CreateGameRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.CreateGameRequest), obj.GetType());
        if (obj.GameName != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.GameName, dest); }
        if (obj.GameType != default(MeldaRa.GameType)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameType, dest); }
        if (obj.TeamName != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.TeamName, dest); }
        if (obj.GameSubType != default(MeldaRa.GameSubType)) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameSubType, dest); }
        if (obj.InviteShortIds != null)
            foreach (var item in obj.InviteShortIds) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(item, dest); }
    }

    /// <summary>
    /// Reads the request; each field 7 string appends to InviteShortIds in order, duplicates kept.
    /// </summary>
    private static MeldaRa.CreateGameRequest Read(MeldaRa.CreateGameRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.CreateGameRequest(), source);
            switch (field)
            {
                case 1: obj.GameName = source.ReadString(); break;
                case 2: obj.GameType = (MeldaRa.GameType)source.ReadInt32(); break;
                case 3: obj.TeamName = source.ReadString(); break;
                case 6: obj.GameSubType = (MeldaRa.GameSubType)source.ReadInt32(); break;
                case 7: if (obj.InviteShortIds == null) obj.InviteShortIds = new List<string>(); obj.InviteShortIds.Add(source.ReadString()); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.CreateGameRequest(), source);
        return obj;
    }

    /// <summary>
    /// Writes Status as field 1 and GameMeta as a nested block at field 2.
    /// </summary>
    private static void Write(MeldaRa.CreateGameResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.CreateGameResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.CreateGameResponse), obj.GetType());
        if (obj.Status != default(MeldaRa.GameFlowStatus)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.Status, dest); }
        if (obj.GameMeta != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameMeta, dest); Write(obj.GameMeta, dest); ProtoWriter.EndSubItem(token, dest); }
    }

    /// <summary>
    /// Reads Status and merges GameMeta into any value already held.
    /// </summary>
    private static MeldaRa.CreateGameResponse Read(MeldaRa.CreateGameResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.CreateGameResponse(), source);
            switch (field)
            {
                case 1: obj.Status = (MeldaRa.GameFlowStatus)source.ReadInt32(); break;
                case 2: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameMeta = Read(obj.GameMeta, source); ProtoReader.EndSubItem(token, source); break; }
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.CreateGameResponse(), source);
        return obj;
    }

    /// <summary>
    /// Numbers 5 and 6 are unused; GameId is a 64-bit varint at 7, ZoneIds and EventEncounterIds
    /// are repeated strings at 10 and 11, and UsingGroupFinder is written only when true.
    /// </summary>
    private static void Write(MeldaRa.JoinGameRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.JoinGameRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.JoinGameRequest), obj.GetType());
        if (obj.GameName != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.GameName, dest); }
        if (obj.GameType != default(MeldaRa.GameType)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameType, dest); }
        if (obj.TeamName != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.TeamName, dest); }
        if (obj.DeckId != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.DeckId, dest); }
        if (obj.GameId != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt64(obj.GameId, dest); }
        if (obj.JoinGameStage != default(MeldaRa.JoinGameStage)) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.JoinGameStage, dest); }
        if (obj.AiSlotId != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); ProtoWriter.WriteString(obj.AiSlotId, dest); }
        if (obj.ZoneIds != null)
            foreach (var item in obj.ZoneIds) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); ProtoWriter.WriteString(item, dest); }
        if (obj.EventEncounterIds != null)
            foreach (var item in obj.EventEncounterIds) { ProtoWriter.WriteFieldHeader(11, WireType.String, dest); ProtoWriter.WriteString(item, dest); }
        if (obj.UsingGroupFinder) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.UsingGroupFinder, dest); }
        if (obj.GameSubType != default(MeldaRa.GameSubType)) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameSubType, dest); }
    }

    /// <summary>
    /// Reads the request; each repeated string appends to its list in order, and GameId uses
    /// ReadInt64 to match.
    /// </summary>
    private static MeldaRa.JoinGameRequest Read(MeldaRa.JoinGameRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.JoinGameRequest(), source);
            switch (field)
            {
                case 1: obj.GameName = source.ReadString(); break;
                case 2: obj.GameType = (MeldaRa.GameType)source.ReadInt32(); break;
                case 3: obj.TeamName = source.ReadString(); break;
                case 4: obj.DeckId = source.ReadString(); break;
                case 7: obj.GameId = source.ReadInt64(); break;
                case 8: obj.JoinGameStage = (MeldaRa.JoinGameStage)source.ReadInt32(); break;
                case 9: obj.AiSlotId = source.ReadString(); break;
                case 10: if (obj.ZoneIds == null) obj.ZoneIds = new List<string>(); obj.ZoneIds.Add(source.ReadString()); break;
                case 11: if (obj.EventEncounterIds == null) obj.EventEncounterIds = new List<string>(); obj.EventEncounterIds.Add(source.ReadString()); break;
                case 12: obj.UsingGroupFinder = source.ReadBoolean(); break;
                case 13: obj.GameSubType = (MeldaRa.GameSubType)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.JoinGameRequest(), source);
        return obj;
    }

    /// <summary>
    /// Writes GameId as a 64-bit varint and the stage and status enums as fields 2 and 3.
    /// </summary>
    private static void Write(MeldaRa.JoinGameResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.JoinGameResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.JoinGameResponse), obj.GetType());
        if (obj.GameId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt64(obj.GameId, dest); }
        if (obj.JoinGameStage != default(MeldaRa.JoinGameStage)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.JoinGameStage, dest); }
        if (obj.Status != default(MeldaRa.GameFlowStatus)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.Status, dest); }
    }

    /// <summary>
    /// Reads GameId with ReadInt64 and casts both enums without range check.
    /// </summary>
    private static MeldaRa.JoinGameResponse Read(MeldaRa.JoinGameResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.JoinGameResponse(), source);
            switch (field)
            {
                case 1: obj.GameId = source.ReadInt64(); break;
                case 2: obj.JoinGameStage = (MeldaRa.JoinGameStage)source.ReadInt32(); break;
                case 3: obj.Status = (MeldaRa.GameFlowStatus)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.JoinGameResponse(), source);
        return obj;
    }

    /// <summary>
    /// Writes the request kind, DeckUpdate as a nested block at field 2 and three optional deck
    /// strings at 3 to 5.
    /// </summary>
    private static void Write(MeldaRa.CardRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.CardRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.CardRequest), obj.GetType());
        if (obj.CardRequestType != default(MeldaRa.CardRequestType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.CardRequestType, dest); }
        if (obj.DeckUpdate != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.DeckUpdate, dest); Write(obj.DeckUpdate, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.BattleDeckId != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.BattleDeckId, dest); }
        if (obj.NewDeckName != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.NewDeckName, dest); }
        if (obj.DestroyDeckId != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.DestroyDeckId, dest); }
    }

    /// <summary>
    /// Reads the request; DeckUpdate merges into any existing value.
    /// </summary>
    private static MeldaRa.CardRequest Read(MeldaRa.CardRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.CardRequest(), source);
            switch (field)
            {
                case 1: obj.CardRequestType = (MeldaRa.CardRequestType)source.ReadInt32(); break;
                case 2: { SubItemToken token = ProtoReader.StartSubItem(source); obj.DeckUpdate = Read(obj.DeckUpdate, source); ProtoReader.EndSubItem(token, source); break; }
                case 3: obj.BattleDeckId = source.ReadString(); break;
                case 4: obj.NewDeckName = source.ReadString(); break;
                case 5: obj.DestroyDeckId = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.CardRequest(), source);
        return obj;
    }

    /// <summary>
    /// Number 5 is unused; DeckDatas is a repeated block at field 2 while the single DeckData is a
    /// block at field 4, both using the same DeckData overload.
    /// </summary>
    private static void Write(MeldaRa.CardResponse obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.CardResponse)) ThrowUnexpectedSubtype(typeof(MeldaRa.CardResponse), obj.GetType());
        if (obj.CardRequestType != default(MeldaRa.CardRequestType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.CardRequestType, dest); }
        if (obj.DeckDatas != null)
            foreach (var item in obj.DeckDatas) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.Cards != null)
            foreach (var item in obj.Cards) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.DeckData != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.DeckData, dest); Write(obj.DeckData, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.CurrentGuildBattleDeckId != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteString(obj.CurrentGuildBattleDeckId, dest); }
        if (obj.CurrentDeckId != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(obj.CurrentDeckId, dest); }
        if (obj.DestroydDeckId != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); ProtoWriter.WriteString(obj.DestroydDeckId, dest); }
    }

    /// <summary>
    /// Field 2 blocks append new DeckData entries to DeckDatas, while field 4 merges into the
    /// single DeckData, so the two never mix.
    /// </summary>
    private static MeldaRa.CardResponse Read(MeldaRa.CardResponse obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.CardResponse(), source);
            switch (field)
            {
                case 1: obj.CardRequestType = (MeldaRa.CardRequestType)source.ReadInt32(); break;
                case 2: { if (obj.DeckDatas == null) obj.DeckDatas = new List<MeldaRa.DeckData>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.DeckDatas.Add(Read((MeldaRa.DeckData)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 3: { if (obj.Cards == null) obj.Cards = new List<MeldaRa.ClientCard>(); SubItemToken token = ProtoReader.StartSubItem(source); obj.Cards.Add(Read((MeldaRa.ClientCard)null, source)); ProtoReader.EndSubItem(token, source); break; }
                case 4: { SubItemToken token = ProtoReader.StartSubItem(source); obj.DeckData = Read(obj.DeckData, source); ProtoReader.EndSubItem(token, source); break; }
                case 6: obj.CurrentGuildBattleDeckId = source.ReadString(); break;
                case 7: obj.CurrentDeckId = source.ReadString(); break;
                case 8: obj.DestroydDeckId = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.CardResponse(), source);
        return obj;
    }

    /// <summary>
    /// Writes the lobby request kind, the game type and subtype enums and two optional ids as
    /// fields 1 to 5.
    /// </summary>
    private static void Write(MeldaRa.LobbyRequest obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.LobbyRequest)) ThrowUnexpectedSubtype(typeof(MeldaRa.LobbyRequest), obj.GetType());
        if (obj.LobbyRequestType != default(MeldaRa.LobbyRequestType)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.LobbyRequestType, dest); }
        if (obj.GameType != default(MeldaRa.GameType)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameType, dest); }
        if (obj.LobbyId != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.LobbyId, dest); }
        if (obj.DeckId != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(obj.DeckId, dest); }
        if (obj.GameSubType != default(MeldaRa.GameSubType)) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.GameSubType, dest); }
    }

    /// <summary>
    /// Reads the five fields; the enum casts accept any number.
    /// </summary>
    private static MeldaRa.LobbyRequest Read(MeldaRa.LobbyRequest obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.LobbyRequest(), source);
            switch (field)
            {
                case 1: obj.LobbyRequestType = (MeldaRa.LobbyRequestType)source.ReadInt32(); break;
                case 2: obj.GameType = (MeldaRa.GameType)source.ReadInt32(); break;
                case 3: obj.LobbyId = source.ReadString(); break;
                case 4: obj.DeckId = source.ReadString(); break;
                case 5: obj.GameSubType = (MeldaRa.GameSubType)source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.LobbyRequest(), source);
        return obj;
    }

    /// <summary>
    /// Writes GameInstall as a nested block at field 1, then GuildId and DeckId as strings.
    /// </summary>
    private static void Write(MeldaRa.LobbyMember obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MeldaRa.LobbyMember)) ThrowUnexpectedSubtype(typeof(MeldaRa.LobbyMember), obj.GetType());
        if (obj.GameInstall != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameInstall, dest); Write(obj.GameInstall, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GuildId != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.GuildId, dest); }
        if (obj.DeckId != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(obj.DeckId, dest); }
    }

    /// <summary>
    /// Reads the member; GameInstall merges into any existing value and the ids keep the last value
    /// read.
    /// </summary>
    private static MeldaRa.LobbyMember Read(MeldaRa.LobbyMember obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.LobbyMember(), source);
            switch (field)
            {
                case 1: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameInstall = Read(obj.GameInstall, source); ProtoReader.EndSubItem(token, source); break; }
                case 2: obj.GuildId = source.ReadString(); break;
                case 3: obj.DeckId = source.ReadString(); break;
                default: source.SkipField(); break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.LobbyMember(), source);
        return obj;
    }
}
