/*
 * Encodes and decodes lobby responses, chain bonus updates, cheat requests, monster ability
 * events, player item updates and chat history in the protocol buffers wire format, as static
 * Write and Read overloads on a protobuf-net TypeModel subclass. Each Write first rejects
 * subclasses. It then emits only the fields whose values differ from a chosen omitted value,
 * sending enums through switches that throw on unnamed values and wrapping nested messages between
 * StartSubItem and EndSubItem. Each Read loops over field headers until the reader reports the end
 * of the current message. It creates its target on the first field, registers it with NoteObject,
 * and merges incoming fields into whatever instance it was given. Nested messages and list
 * elements go to other Write and Read overloads, chosen by their static type.
 */
using MeldaRa;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class GameDataSerializer : TypeModel
{
    /// <summary>
    /// Writes a LobbyResponse in field order 1, 3, 4, 5, 6, 7, with no field 2. le must be
    /// non-null, because its GetType is called first.
    /// </summary>
    private static void Write(LobbyResponse le, global::ProtoBuf.ProtoWriter writer)
    {
        // Compares exact runtime types, so a subclass goes to ThrowUnexpectedSubtype. Otherwise it
        // would be written as a plain LobbyResponse, since this method emits only LobbyResponse
        // members.
        if (le.GetType() != typeof(LobbyResponse)) 
        {
            ThrowUnexpectedSubtype(typeof(LobbyResponse), le.GetType());
        }
        
		// The enum's zero value is left off the wire. A response carrying it emits no field 1, and
		// a reader keeps whatever request type its instance already had.
		if(le.LobbyRequestType != default(LobbyRequestType)) 
		{
			// Field 1 uses the varint wire type, so the tag byte is (1 << 3) | 0 = 8, followed by
			// the enum's integer as a varint.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			// Each case writes the same integer a cast would give. The switch exists so that an
			// integer cast to LobbyRequestType that names no member reaches ThrowEnumException
			// instead of the wire.
			switch(le.LobbyRequestType)
			{
				case LobbyRequestType.FindLobbies : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.FindLobbies, writer); break;
				case LobbyRequestType.WatchLobby : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.WatchLobby, writer); break;
				case LobbyRequestType.JoinLobby : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.JoinLobby, writer); break;
				case LobbyRequestType.SpectateLobby : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.SpectateLobby, writer); break;
				case LobbyRequestType.SelectOpponent : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.SelectOpponent, writer); break;
				case LobbyRequestType.StartGame : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.StartGame, writer); break;
				case LobbyRequestType.RejectGame : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.RejectGame, writer); break;
				case LobbyRequestType.CancelLobby : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.CancelLobby, writer); break;
				case LobbyRequestType.GetLobbies: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.GetLobbies, writer); break;
				case LobbyRequestType.CreateLobby: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.CreateLobby, writer); break;
				case LobbyRequestType.LeaveLobby: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.LeaveLobby, writer); break;
				case LobbyRequestType.RequestMatch: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.RequestMatch, writer); break;
				case LobbyRequestType.CancelRequestMatch: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.CancelRequestMatch, writer); break;
				case LobbyRequestType.SetDeck: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.SetDeck, writer); break;
				case LobbyRequestType.GetLobby: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyRequestType.GetLobby, writer); break;
				default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, le.LobbyRequestType); break;
			}
		}
		// Success is the value left off the wire here. A reader seeing no field 3 keeps the
		// instance's current LobbyResult.
		if(le.LobbyResult != LobbyResult.Success) 
		{
			// Tag byte for field 3 is (3 << 3) | 0 = 24.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			// As with field 1, only named LobbyResult values are written, and any other integer
			// cast to the enum throws.
			switch(le.LobbyResult)
			{
				case LobbyResult.Unknown : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.Unknown, writer); break;
				case LobbyResult.Success : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.Success, writer); break;
				case LobbyResult.NotEnoughGems : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.NotEnoughGems, writer); break;
				case LobbyResult.DailyGoldGachaExhausted : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.DailyGoldGachaExhausted, writer); break;
				case LobbyResult.DailyGemGachaExhausted : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.DailyGemGachaExhausted, writer); break;
				case LobbyResult.TransmutationCountExhausted : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.TransmutationCountExhausted, writer); break;
				case LobbyResult.DailyAdGachaExhausted : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.DailyAdGachaExhausted, writer); break;
				case LobbyResult.InventoryFull : global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.InventoryFull, writer); break;
                case LobbyResult.DeletionOfEntitiesRequested: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.DeletionOfEntitiesRequested, writer); break;
				case LobbyResult.Error: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.Error, writer); break;
				case LobbyResult.NotEnoughTickets: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.NotEnoughTickets, writer); break;
				case LobbyResult.LobbyFull: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.LobbyFull, writer); break;
				case LobbyResult.AlreadyInLobby: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.AlreadyInLobby, writer); break;
				case LobbyResult.LobbyNotFound: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.LobbyNotFound, writer); break;
				case LobbyResult.MatchAlreadyRequested: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.MatchAlreadyRequested, writer); break;
				case LobbyResult.MatchNotFound: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.MatchNotFound, writer); break;
				case LobbyResult.MatchFound: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.MatchFound, writer); break;
				case LobbyResult.REQUEST_CANCELLED: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.REQUEST_CANCELLED, writer); break;
				case LobbyResult.REQUEST_CANCEL_FAILED: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.REQUEST_CANCEL_FAILED, writer); break;
				case LobbyResult.REQUEST_GAME_READY: global::ProtoBuf.ProtoWriter.WriteInt32((int)LobbyResult.REQUEST_GAME_READY, writer); break;
				default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, le.LobbyResult); break;
			}
		}
		// A null list and an empty list both write nothing, so either one reads back as whatever
		// Lobbies the target instance already held.
		if(le.Lobbies != null) 
		{
			List<ClientGameLobby> lobbies = le.Lobbies;
			// Each lobby becomes its own field-4 record with tag (4 << 3) | 2 = 34 and its own
			// length prefix. Three lobbies give three tag-34 records in list order. Protocol
			// buffers allow packing only for scalar numeric fields, so messages are always
			// repeated like this.
			foreach(ClientGameLobby currentLobby in lobbies)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
				// StartSubItem opens a length-delimited sub-message and EndSubItem closes it with
				// the returned token. The header must come first, and the nested Write must sit
				// between the two calls.
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(currentLobby, writer);
				// Overload resolution on the static type ClientGameLobby picks the ClientGameLobby
				// writer.
				GameDataSerializer.Write(currentLobby, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}

		if(le.CurrentLobby != null)
		{
			// Single nested lobby under tag (5 << 3) | 2 = 42, written only when non-null, in the
			// same header, open, write, close order as each list element.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(le.CurrentLobby, writer);
			GameDataSerializer.Write(le.CurrentLobby, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}

		if(le.OpponentLobby != null)
		{
			// Same pattern for the opponent lobby, under tag (6 << 3) | 2 = 50.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(le.OpponentLobby, writer);
			GameDataSerializer.Write(le.OpponentLobby, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}

		// GameId is a signed 64-bit varint and is skipped when zero. For example, GameId 300
		// writes tag 56, that is (7 << 3) | 0, then the bytes 0xAC 0x02. A negative id takes ten
		// varint bytes because the value is sign-extended.
		if(le.GameId != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(le.GameId, writer);
		}
    }

    /// <summary>
    /// Reads a LobbyResponse from the current message or sub-message. It merges into instance when
    /// one is given and creates one otherwise, so the result is non-null even when the stream holds
    /// no fields.
    /// </summary>
    private static LobbyResponse Read(LobbyResponse instance, global::ProtoBuf.ProtoReader source)
    {
        // Both locals start at the enum's zero value only to satisfy definite assignment. Each
        // case below overwrites them from the stream or calls ThrowEnumException, whose throwing
        // the compiler cannot see.
        LobbyRequestType valLobbyRequestType = default(LobbyRequestType);
        LobbyResult valLobbyResult = default(LobbyResult);

        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the data or, inside a sub-message, at the end of
        // its length prefix, which stops the loop. Fields may arrive in any order, and a repeated
        // scalar field overwrites the earlier value.
        while((fieldNumber = source.ReadFieldHeader()) > 0) 
        {
            switch(fieldNumber)
            {
                // Unknown field numbers, including 2, which this type does not write, are skipped
                // by SkipField according to their wire type. A message carrying fields this reader
                // does not know therefore still decodes.
                default:
                    // Each branch creates the instance before touching it. NoteObject registers
                    // the new object with the reader before any of its fields are filled.
                    if(instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new LobbyResponse(), source);

                    source.SkipField();
                break;
                case 1:

                    if(instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new LobbyResponse(), source);

                    // Read as a 32-bit varint and mapped back through the switch, so an integer
                    // naming no LobbyRequestType member throws rather than being stored.
                    int requestTypeValue = source.ReadInt32();
                    switch(requestTypeValue)
                    {
                        case (int)LobbyRequestType.FindLobbies: valLobbyRequestType = LobbyRequestType.FindLobbies; break;
                        case (int)LobbyRequestType.WatchLobby: valLobbyRequestType = LobbyRequestType.WatchLobby; break;
                        case (int)LobbyRequestType.JoinLobby: valLobbyRequestType = LobbyRequestType.JoinLobby; break;
                        case (int)LobbyRequestType.SpectateLobby: valLobbyRequestType = LobbyRequestType.SpectateLobby; break;
                        case (int)LobbyRequestType.SelectOpponent: valLobbyRequestType = LobbyRequestType.SelectOpponent; break;
                        case (int)LobbyRequestType.StartGame: valLobbyRequestType = LobbyRequestType.StartGame; break;
                        case (int)LobbyRequestType.RejectGame: valLobbyRequestType = LobbyRequestType.RejectGame; break;
                        case (int)LobbyRequestType.CancelLobby: valLobbyRequestType = LobbyRequestType.CancelLobby; break;
                        case (int)LobbyRequestType.GetLobbies: valLobbyRequestType = LobbyRequestType.GetLobbies; break;
                        case (int)LobbyRequestType.CreateLobby: valLobbyRequestType = LobbyRequestType.CreateLobby; break;
                        case (int)LobbyRequestType.LeaveLobby: valLobbyRequestType = LobbyRequestType.LeaveLobby; break;
                        case (int)LobbyRequestType.RequestMatch: valLobbyRequestType = LobbyRequestType.RequestMatch; break;
                        case (int)LobbyRequestType.CancelRequestMatch: valLobbyRequestType = LobbyRequestType.CancelRequestMatch; break;
                        case (int)LobbyRequestType.SetDeck: valLobbyRequestType = LobbyRequestType.SetDeck; break;
                        case (int)LobbyRequestType.GetLobby: valLobbyRequestType = LobbyRequestType.GetLobby; break;
                        default: source.ThrowEnumException(typeof(LobbyRequestType), requestTypeValue); break;
                    }

                    // A later field 1 in the same message replaces this value.
                    instance.LobbyRequestType = valLobbyRequestType;
                break;
                case 3:

                    if(instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new LobbyResponse(), source);

                    // Success is accepted here too, so a sender that does write it is read
                    // correctly.
                    int resultValue = source.ReadInt32();
                    switch(resultValue)
                    {
                        case (int)LobbyResult.Unknown: valLobbyResult = LobbyResult.Unknown; break;
                        case (int)LobbyResult.Success: valLobbyResult = LobbyResult.Success; break;
                        case (int)LobbyResult.NotEnoughGems: valLobbyResult = LobbyResult.NotEnoughGems; break;
                        case (int)LobbyResult.DailyGoldGachaExhausted: valLobbyResult = LobbyResult.DailyGoldGachaExhausted; break;
                        case (int)LobbyResult.DailyGemGachaExhausted: valLobbyResult = LobbyResult.DailyGemGachaExhausted; break;
                        case (int)LobbyResult.TransmutationCountExhausted: valLobbyResult = LobbyResult.TransmutationCountExhausted; break;
                        case (int)LobbyResult.DailyAdGachaExhausted: valLobbyResult = LobbyResult.DailyAdGachaExhausted; break;
                        case (int)LobbyResult.InventoryFull: valLobbyResult = LobbyResult.InventoryFull; break;
                        case (int)LobbyResult.DeletionOfEntitiesRequested: valLobbyResult = LobbyResult.DeletionOfEntitiesRequested; break;
                        case (int)LobbyResult.Error: valLobbyResult = LobbyResult.Error; break;
                        case (int)LobbyResult.NotEnoughTickets: valLobbyResult = LobbyResult.NotEnoughTickets; break;
                        case (int)LobbyResult.LobbyFull: valLobbyResult = LobbyResult.LobbyFull; break;
                        case (int)LobbyResult.AlreadyInLobby: valLobbyResult = LobbyResult.AlreadyInLobby; break;
                        case (int)LobbyResult.LobbyNotFound: valLobbyResult = LobbyResult.LobbyNotFound; break;
                        case (int)LobbyResult.MatchAlreadyRequested: valLobbyResult = LobbyResult.MatchAlreadyRequested; break;
                        case (int)LobbyResult.MatchNotFound: valLobbyResult = LobbyResult.MatchNotFound; break;
                        case (int)LobbyResult.MatchFound: valLobbyResult = LobbyResult.MatchFound; break;
                        case (int)LobbyResult.REQUEST_CANCELLED: valLobbyResult = LobbyResult.REQUEST_CANCELLED; break;
                        case (int)LobbyResult.REQUEST_CANCEL_FAILED: valLobbyResult = LobbyResult.REQUEST_CANCEL_FAILED; break;
                        case (int)LobbyResult.REQUEST_GAME_READY: valLobbyResult = LobbyResult.REQUEST_GAME_READY; break;
                        default: source.ThrowEnumException(typeof(LobbyResult), resultValue); break;
                    }

                    instance.LobbyResult = valLobbyResult;
                break;
                case 4:

                    if(instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new LobbyResponse(), source);

                    // originalLobbies remembers the list the instance already had. An existing
                    // list is appended to, not replaced, so reading into a populated instance
                    // merges the new lobbies after the old ones.
                    List<ClientGameLobby> lobbies = instance.Lobbies, originalLobbies = lobbies;
                    if(lobbies == null)
                        lobbies = new List<ClientGameLobby>();
                    
                    // num holds the current field number, 4, so that adjacent records with the
                    // same number can be consumed in one pass.
                    int num = source.FieldNumber;
                    // TryReadFieldHeader consumes the next header only when it is also field 4.
                    // Otherwise this loop stops and the outer loop reads that header. Field-4
                    // records that are not adjacent re-enter this case and append to the same
                    // list, so fields 4, 4, 7, 4 give three lobbies.
                    do 
                    {
                        var sourceI = lobbies;
                        // StartSubItem bounds the reader to this lobby's length prefix. The nested
                        // Read's header loop then ends at the lobby's end instead of running into
                        // the next field.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem( source);
                        // Passing null makes the nested Read create a fresh lobby for each element
                        // rather than merge into an existing one.
                        var lobby = GameDataSerializer.Read((ClientGameLobby)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        sourceI.Add(lobby);
                    } while(source.TryReadFieldHeader(num));
                    
                    // Reference comparison: the setter runs only when the list was created just
                    // above.
                    if(originalLobbies != lobbies)
                        instance.Lobbies = lobbies;
                break;
                case 5:

                    if(instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new LobbyResponse(), source);

                    // The current lobby, if any, is passed into Read, so incoming fields merge
                    // into that object rather than replace it.
                    ClientGameLobby val5 = instance.CurrentLobby;
                    global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    ClientGameLobby val55 = GameDataSerializer.Read(val5, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token5, source);
                    ClientGameLobby newVal5 = val55;

                    // Only a non-null result is assigned. The merged object is stored again even
                    // when it is the same one that was passed in.
                    if(newVal5 != null)
                        instance.CurrentLobby = newVal5;
                break;
                case 6:

                    if(instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new LobbyResponse(), source);

                    // Same merge pattern as field 5, applied to OpponentLobby.
                    ClientGameLobby val6 = instance.OpponentLobby;
                    global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    ClientGameLobby val66 = GameDataSerializer.Read(val6, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token6, source);
                    ClientGameLobby newVal6 = val66;

                    if(newVal6 != null)
                        instance.OpponentLobby = newVal6;
                break;
                case 7:

                    if(instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new LobbyResponse(), source);

                    // Read as a signed 64-bit varint, matching WriteInt64 on the write side. A
                    // later field 7 overwrites this one.
                    long newVal7 = source.ReadInt64();
                    instance.GameId = newVal7;
                break;
            }
        }

        // A message with no fields still yields an instance here, so this method never returns
        // null.
        if(instance == null)
            global::ProtoBuf.ProtoReader.NoteObject(instance = new LobbyResponse(), source);
        return instance;
    }
    /// <summary>
    /// Writes a ChainBonusUpdate as field 1, the stage, and field 2, the match count, both varints
    /// and each omitted at its guard value. cb must be non-null.
    /// </summary>
    private static void Write(ChainBonusUpdate cb, global::ProtoBuf.ProtoWriter writer)
    {
        // Exact type match: a subclass throws through ThrowUnexpectedSubtype.
        if (cb.GetType() != typeof(ChainBonusUpdate)) 
        {
            ThrowUnexpectedSubtype(typeof(ChainBonusUpdate), cb.GetType());
        }

        // Matching is not written, so reading it back gives Matching only if a new
        // ChainBonusUpdate starts at Matching.
        if (cb.ChainBonusStage != ChainBonusStage.Matching)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // Only named ChainBonusStage values reach the wire. Any other integer cast to the enum
            // goes to ThrowEnumException.
            switch (cb.ChainBonusStage)
            {
                case ChainBonusStage.Assemble: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.Assemble, writer); break;
                case ChainBonusStage.Match: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.Match, writer); break;
                case ChainBonusStage.ChainBonus: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.ChainBonus, writer); break;
                case ChainBonusStage.Matching: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.Matching, writer); break;
                case ChainBonusStage.ReadyForActivation: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.ReadyForActivation, writer); break;
                case ChainBonusStage.Activated: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.Activated, writer); break;
                case ChainBonusStage.Full: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.Full, writer); break;
                case ChainBonusStage.None: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.None, writer); break;
                case ChainBonusStage.Off: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.Off, writer); break;
                case ChainBonusStage.Preparing: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.Preparing, writer); break;
                case ChainBonusStage.Starting: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.Starting, writer); break;
                case ChainBonusStage.Waiting: global::ProtoBuf.ProtoWriter.WriteInt32((int)ChainBonusStage.Waiting, writer); break;
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, cb.ChainBonusStage); break;
            }
        }
        // Written when non-zero as an int32 varint. For example, 3 gives tag 16, that is (2 << 3)
        // | 0, then 0x03, while -1 takes ten bytes because negative int32 varints are
        // sign-extended to 64 bits.
        if (cb.MatchCount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(cb.MatchCount, writer);
        }
    }

    /// <summary>
    /// Reads ChainBonusUpdate fields into instance, creating it on the first field, or at the end
    /// when the message is empty.
    /// </summary>
    private static ChainBonusUpdate Read(ChainBonusUpdate instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:

                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new ChainBonusUpdate(), source);

                    source.SkipField();
                    break;
                case 1:

                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new ChainBonusUpdate(), source);

                    {
                        // The stage local is scoped to this block, so each field-1 occurrence
                        // starts from the zero value before the switch assigns it.
                        ChainBonusStage stage = default(ChainBonusStage);
                        int stageValue = source.ReadInt32();
                        switch (stageValue)
                        {
                            case (int)ChainBonusStage.Assemble: stage = ChainBonusStage.Assemble; break;
                            case (int)ChainBonusStage.Match: stage = ChainBonusStage.Match; break;
                            case (int)ChainBonusStage.ChainBonus: stage = ChainBonusStage.ChainBonus; break;
                            case (int)ChainBonusStage.Matching: stage = ChainBonusStage.Matching; break;
                            case (int)ChainBonusStage.ReadyForActivation: stage = ChainBonusStage.ReadyForActivation; break;
                            case (int)ChainBonusStage.Activated: stage = ChainBonusStage.Activated; break;
                            case (int)ChainBonusStage.Full: stage = ChainBonusStage.Full; break;
                            case (int)ChainBonusStage.None: stage = ChainBonusStage.None; break;
                            case (int)ChainBonusStage.Off: stage = ChainBonusStage.Off; break;
                            case (int)ChainBonusStage.Preparing: stage = ChainBonusStage.Preparing; break;
                            case (int)ChainBonusStage.Starting: stage = ChainBonusStage.Starting; break;
                            case (int)ChainBonusStage.Waiting: stage = ChainBonusStage.Waiting; break;
                            // Stage numbers that name no stage throw instead of being stored.
                            default: source.ThrowEnumException(typeof(ChainBonusStage), stageValue); break;
                        }

                        // When field 1 appears more than once, the last occurrence wins.
                        instance.ChainBonusStage = stage;
                    }

                    break;
                case 2:

                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new ChainBonusUpdate(), source);

                    {
                        // Any int32 is accepted, zero and negative included, and a later field 2
                        // overwrites it.
                        instance.MatchCount = source.ReadInt32();
                    }
                    break;
            }
        }

        // Ensures a non-null return when the message had no fields.
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new ChainBonusUpdate(), source);
        }

        return instance;
    }

    /// <summary>
    /// Writes a CheatRequest as field 1, the cheat type; repeated field 2, the items; field 3, the
    /// value; and field 4, the admin code string. cr must be non-null.
    /// </summary>
    private static void Write(CheatRequest cr, global::ProtoBuf.ProtoWriter writer)
    {
        if (cr.GetType() != typeof(CheatRequest))
        {
            ThrowUnexpectedSubtype(typeof(CheatRequest), cr.GetType());
        }

        // None is the omitted value. A request with no field 1 reads back with the instance's
        // existing CheatType.
        if (cr.CheatType != CheatType.None)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // Limits output to named CheatType members, and any other integer cast to the enum
            // throws.
            switch (cr.CheatType)
            {
                case CheatType.noop: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.noop, writer); break;
                case CheatType.unlock: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.unlock, writer); break;
                case CheatType.grant: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.grant, writer); break;
                case CheatType.give_tickets: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.give_tickets, writer); break;
                case CheatType.take_tickets: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.take_tickets, writer); break;
                case CheatType.verify_yourself: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.verify_yourself, writer); break;
                case CheatType.restore_everything: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.restore_everything, writer); break;
                case CheatType.None: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.None, writer); break;
                case CheatType.GrantItem: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.GrantItem, writer); break;
                case CheatType.GrantLevelUp: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.GrantLevelUp, writer); break;
                case CheatType.WinGame: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.WinGame, writer); break;
                case CheatType.LoseGame: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.LoseGame, writer); break;
                case CheatType.UnlockAllQuests: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.UnlockAllQuests, writer); break;
                case CheatType.Admin: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.Admin, writer); break;
                case CheatType.GetCard: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.GetCard, writer); break;
                case CheatType.GetCards: global::ProtoBuf.ProtoWriter.WriteInt32((int)CheatType.GetCards, writer); break;
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, cr.CheatType); break;
            }
        }
        // Null and empty Items both emit nothing. Otherwise each item becomes its own field-2
        // record with tag (2 << 3) | 2 = 18, in list order.
        if (cr.Items != null)
        {
            List<Item> items = cr.Items;
            foreach (Item current in items)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                // Resolves to the Item writer through the static type of current.
                Write(current, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Skipped when zero, otherwise an int32 varint. For example, Value 1 gives tag 24, then
        // 0x01.
        if (cr.Value != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(cr.Value, writer);
        }
        // Only null is omitted. An empty AdminCode still writes tag 34 with length 0, so it reads
        // back as an empty string instead of leaving the target's value alone.
        if (cr.AdminCode != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(cr.AdminCode, writer);
        }
    }

    /// <summary>
    /// Reads a CheatRequest into instance, appending items to any existing list and keeping every
    /// field the stream leaves out.
    /// </summary>
    private static CheatRequest Read(CheatRequest instance, global::ProtoBuf.ProtoReader source)
    {
        // Declared once for the whole loop. Each field 1 either overwrites it or throws, so no
        // value carries over from one occurrence to the next.
        CheatType valCheatType = default(CheatType);

        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new CheatRequest(), source);

                    source.SkipField();
                    break;
                case 1:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new CheatRequest(), source);

                    int cheatTypeValue = source.ReadInt32();
                    switch (cheatTypeValue)
                    {
                        case (int)CheatType.noop: valCheatType = CheatType.noop; break;
                        case (int)CheatType.unlock: valCheatType = CheatType.unlock; break;
                        case (int)CheatType.grant: valCheatType = CheatType.grant; break;
                        case (int)CheatType.give_tickets: valCheatType = CheatType.give_tickets; break;
                        case (int)CheatType.take_tickets: valCheatType = CheatType.take_tickets; break;
                        case (int)CheatType.verify_yourself: valCheatType = CheatType.verify_yourself; break;
                        case (int)CheatType.restore_everything: valCheatType = CheatType.restore_everything; break;
                        case (int)CheatType.None: valCheatType = CheatType.None; break;
                        case (int)CheatType.GrantItem: valCheatType = CheatType.GrantItem; break;
                        case (int)CheatType.GrantLevelUp: valCheatType = CheatType.GrantLevelUp; break;
                        case (int)CheatType.WinGame: valCheatType = CheatType.WinGame; break;
                        case (int)CheatType.LoseGame: valCheatType = CheatType.LoseGame; break;
                        case (int)CheatType.UnlockAllQuests: valCheatType = CheatType.UnlockAllQuests; break;
                        case (int)CheatType.Admin: valCheatType = CheatType.Admin; break;
                        case (int)CheatType.GetCard: valCheatType = CheatType.GetCard; break;
                        case (int)CheatType.GetCards: valCheatType = CheatType.GetCards; break;
                        default: source.ThrowEnumException(typeof(CheatType), cheatTypeValue); break;
                    }

                    instance.CheatType = valCheatType;
                    break;
                case 2:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new CheatRequest(), source);

                    // As with lobbies, an existing Items list is appended to. A new list is
                    // assigned to the instance only when it had none.
                    List<Item> items = instance.Items, originalItems = items;
                    if (items == null)
                        items = new List<Item>();

                    // Field number 2 is kept so that TryReadFieldHeader can pull consecutive item
                    // records in one pass, leaving any other header to the outer loop.
                    int num = source.FieldNumber;
                    do
                    {
                        var sourceI = items;
                        // Each item is bounded by its length prefix, so the Item reader stops at
                        // its end.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Null asks the Item reader for a new object for each element.
                        var item = GameDataSerializer.Read((Item)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        sourceI.Add(item);
                    } while (source.TryReadFieldHeader(num));

                    if (originalItems != items)
                        instance.Items = items;
                    break;
                case 3:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new CheatRequest(), source);

                    int newVal = source.ReadInt32();
                    instance.Value = newVal;
                    break;
                case 4:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new CheatRequest(), source);

                    // ReadString decodes the length-delimited UTF-8 text. An empty string is
                    // stored, since only null is filtered out.
                    string val = source.ReadString();
                    if (val != null)
                        instance.AdminCode = val;
                    break;
            }
        }

        if (instance == null)
            global::ProtoBuf.ProtoReader.NoteObject(instance = new CheatRequest(), source);
        return instance;
    }

    /// <summary>
    /// Writes a MonsterAbilityUsed as field 1, the ability id string, and field 2, the monster id
    /// int32. Each is omitted when null or zero. mau must be non-null.
    /// </summary>
    private static void Write(MonsterAbilityUsed mau, global::ProtoBuf.ProtoWriter writer)
    {
        if (mau.GetType() != typeof(MonsterAbilityUsed))
        {
            ThrowUnexpectedSubtype(typeof(MonsterAbilityUsed), mau.GetType());
        }

        // An empty AbilityId is still written, as tag 10 with length 0, because only null is
        // skipped.
        if (mau.AbilityId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(mau.AbilityId, writer);
        }
        // A MonsterId of 0 is not written, so reading into an existing instance leaves that
        // instance's id unchanged.
        if (mau.MonsterId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(mau.MonsterId, writer);
        }
    }

    /// <summary>
    /// Reads a MonsterAbilityUsed, creating the instance on first use and skipping unknown fields.
    /// </summary>
    private static MonsterAbilityUsed Read(MonsterAbilityUsed instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new MonsterAbilityUsed(), source);

                    source.SkipField();
                    break;
                case 1:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new MonsterAbilityUsed(), source);

                    // A later field 1 replaces the id, and an empty string is stored like any
                    // other.
                    string val = source.ReadString();
                    if (val != null)
                        instance.AbilityId = val;
                    break;
                case 2:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new MonsterAbilityUsed(), source);

                    // Any int32 is accepted, and a later field 2 overwrites it.
                    int newVal = source.ReadInt32();
                    instance.MonsterId = newVal;
                    break;
            }
        }

        if (instance == null)
            global::ProtoBuf.ProtoReader.NoteObject(instance = new MonsterAbilityUsed(), source);
        return instance;
    }
    /// <summary>
    /// Writes a PlayerItemUpdate as field 1, the update type; field 2, the nested PlayerItem; and
    /// field 3, the quantity. pu must be non-null.
    /// </summary>
    private static void Write(PlayerItemUpdate pu, global::ProtoBuf.ProtoWriter writer)
    {
        if (pu.GetType() != typeof(PlayerItemUpdate))
        {
            ThrowUnexpectedSubtype(typeof(PlayerItemUpdate), pu.GetType());
        }

        // Add is the omitted value. On read, a missing field 1 keeps the instance's current
        // update type.
        if (pu.PlayerItemUpdateType != PlayerItemUpdateType.Add)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // Only named PlayerItemUpdateType values are written, and any other integer cast to
            // the enum throws.
            switch (pu.PlayerItemUpdateType)
            {
                case PlayerItemUpdateType.NoChange: global::ProtoBuf.ProtoWriter.WriteInt32((int)PlayerItemUpdateType.NoChange, writer); break;
                case PlayerItemUpdateType.Create: global::ProtoBuf.ProtoWriter.WriteInt32((int)PlayerItemUpdateType.Create, writer); break;
                case PlayerItemUpdateType.Delete: global::ProtoBuf.ProtoWriter.WriteInt32((int)PlayerItemUpdateType.Delete, writer); break;
                case PlayerItemUpdateType.Add: global::ProtoBuf.ProtoWriter.WriteInt32((int)PlayerItemUpdateType.Add, writer); break;
                case PlayerItemUpdateType.Remove: global::ProtoBuf.ProtoWriter.WriteInt32((int)PlayerItemUpdateType.Remove, writer); break;
                case PlayerItemUpdateType.Update: global::ProtoBuf.ProtoWriter.WriteInt32((int)PlayerItemUpdateType.Update, writer); break;
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, pu.PlayerItemUpdateType); break;
            }
        }
        // The nested item is length-delimited under tag 18. Its bytes come from the PlayerItem
        // writer, called between StartSubItem and EndSubItem.
        if (pu.PlayerItem != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(pu.PlayerItem, writer);
            Write(pu.PlayerItem, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // A signed int32 varint written only when non-zero. For example, 5 gives tag 24, then
        // 0x05.
        if (pu.UpdateQuantity != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(pu.UpdateQuantity, writer);
        }
    }

    /// <summary>
    /// Reads a PlayerItemUpdate, merging into instance and into that instance's existing
    /// PlayerItem.
    /// </summary>
    private static PlayerItemUpdate Read(PlayerItemUpdate instance, global::ProtoBuf.ProtoReader source)
    {
        PlayerItemUpdateType valPlayerItemUpdateType = default(PlayerItemUpdateType);

        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new PlayerItemUpdate(), source);

                    source.SkipField();
                    break;
                case 1:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new PlayerItemUpdate(), source);

                    // Only the listed update types are accepted. Any other number throws.
                    int updateTypeValue = source.ReadInt32();
                    switch (updateTypeValue)
                    {
                        case (int)PlayerItemUpdateType.NoChange: valPlayerItemUpdateType = PlayerItemUpdateType.NoChange; break;
                        case (int)PlayerItemUpdateType.Create: valPlayerItemUpdateType = PlayerItemUpdateType.Create; break;
                        case (int)PlayerItemUpdateType.Delete: valPlayerItemUpdateType = PlayerItemUpdateType.Delete; break;
                        case (int)PlayerItemUpdateType.Add: valPlayerItemUpdateType = PlayerItemUpdateType.Add; break;
                        case (int)PlayerItemUpdateType.Remove: valPlayerItemUpdateType = PlayerItemUpdateType.Remove; break;
                        case (int)PlayerItemUpdateType.Update: valPlayerItemUpdateType = PlayerItemUpdateType.Update; break;
                        default: source.ThrowEnumException(typeof(PlayerItemUpdateType), updateTypeValue); break;
                    }

                    // A later field 1 replaces this update type.
                    instance.PlayerItemUpdateType = valPlayerItemUpdateType;
                    break;
                case 2:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new PlayerItemUpdate(), source);

                    // The existing PlayerItem is passed down, so a partial nested message updates
                    // it in place instead of replacing it.
                    PlayerItem val2 = instance.PlayerItem;
                    // StartSubItem limits the nested read to field 2's length prefix.
                    global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    PlayerItem val22 = GameDataSerializer.Read(val2, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                    PlayerItem newVal2 = val22;

                    if (newVal2 != null)
                        instance.PlayerItem = newVal2;
                    break;
                case 3:
                    if (instance == null)
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new PlayerItemUpdate(), source);

                    // Any int32 is accepted, and a later field 3 replaces it.
                    int newVal3 = source.ReadInt32();
                    instance.UpdateQuantity = newVal3;
                    break;
            }
        }

        // Guarantees a non-null result for an empty message.
        if (instance == null)
            global::ProtoBuf.ProtoReader.NoteObject(instance = new PlayerItemUpdate(), source);
        return instance;
    }
    /// <summary>
    /// Writes a ChatHistory as an optional topic string in field 1 and a repeated list of chat
    /// messages in field 2. ch must be non-null.
    /// </summary>
    private static void Write(ChatHistory ch, global::ProtoBuf.ProtoWriter writer)
    {
        if (ch.GetType() != typeof(ChatHistory))
        {
            ThrowUnexpectedSubtype(typeof(ChatHistory), ch.GetType());
        }

        // An empty topic is written as tag 10 with length 0. Only null is omitted.
        if (ch.Topic != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(ch.Topic, writer);
        }
        // Null and empty lists write nothing. Otherwise messages go out in list order.
        if (ch.ChatMessages != null)
        {
            List<ChatMessage> chatMessages = ch.ChatMessages;
            // Each message gets its own tag-18 record and length prefix. Write resolves to the
            // ChatMessage overload through the static type of current.
            foreach (ChatMessage current in chatMessages)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                Write(current, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
