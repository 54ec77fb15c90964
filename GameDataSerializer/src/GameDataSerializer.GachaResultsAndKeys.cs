/*
 * Reads and writes game data in the protobuf wire format through hand-written Read and Write
 * overloads on a protobuf-net TypeModel subclass; the overload is picked by the static type of the
 * first argument. Message readers loop over field headers and switch on the field number. They
 * create the target object lazily and register it with NoteObject, and they skip unknown fields.
 * Nested messages are bracketed by StartSubItem and EndSubItem, so each inner Read sees only its
 * own bytes. Enum readers and writers map each member to a fixed integer, and GetKeyImpl maps a
 * type to its registered key.
 */
using global::System;
using global::ProtoBuf;
public sealed partial class GameDataSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds or fills a GachaResult. Every branch creates the instance when it is null, so the
    /// result is never null, even for an empty message. A field that shows up again later in the
    /// stream re-enters its case and adds to the same collection.
    /// </summary>
    private static global::MeldaRa.GachaResult Read(global::MeldaRa.GachaResult instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop.
        while ((num = source.ReadFieldHeader()) > 0) { switch (num) {
            case 1:
                // " List<PlayerItemDef> RollResults = 1 ";
                if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::MeldaRa.GachaResult(), source);
                global::System.Collections.Generic.List<global::MeldaRa.PlayerItemDef> rollResults;
				
				var __keepvar_s1=instance.RollResults;
				global::System.Collections.Generic.List<global::MeldaRa.PlayerItemDef> __keepvar_s2=__keepvar_s1;
				// An existing list is reused, so incoming elements are appended to it. A new list
				// is made only when the property is null.
				global::System.Collections.Generic.List<global::MeldaRa.PlayerItemDef> __keepvar_s3=__keepvar_s2??new global::System.Collections.Generic.List<global::MeldaRa.PlayerItemDef>();
				var rollList=__keepvar_s3;
                // The outer loop has already consumed the first header for this field. Its number
                // is kept so the loop below can recognise further elements of the same field.
                int fieldNumber1 = source.FieldNumber;
                // TryReadFieldHeader consumes the next header only if it carries the same field
                // number. Consecutive elements are therefore read in one pass, and any other
                // header is left for the outer loop.
                do {
                    global::System.Collections.Generic.List<global::MeldaRa.PlayerItemDef> __ss_item=rollList;
					SubItemToken _;
					// Each element is a length-delimited sub-message. The token from StartSubItem
					// has to go back to EndSubItem so the reader returns to the parent's bounds.
					_=ProtoBuf.ProtoReader.StartSubItem(source);
					{
						// Passing null makes the element reader create a fresh PlayerItemDef for
						// each entry.
						__ss_item.Add(Read((global::MeldaRa.PlayerItemDef) null,source));
					}
					ProtoBuf.ProtoReader.EndSubItem(_,source);
                } while (source.TryReadFieldHeader(fieldNumber1));
                // The list is handed back only when it was newly created. For example, with
                // RollResults null and two elements read, a new two-item list is assigned. If
                // RollResults already held three items, the same list now holds five and the
                // setter is not called.
                rollResults = (__keepvar_s2 != rollList) ? rollList : null;
				
                if(rollResults != null){instance.RollResults=rollResults;}
                continue;
            case 2:
                // " List<PlayerItem> ItemsGranted = 2 ";
                if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::MeldaRa.GachaResult(), source);
                global::System.Collections.Generic.List<global::MeldaRa.PlayerItem> itemsGranted;
				
				var __keepvar_s7=instance.ItemsGranted;
				global::System.Collections.Generic.List<global::MeldaRa.PlayerItem> __keepvar_s8=__keepvar_s7;
				global::System.Collections.Generic.List<global::MeldaRa.PlayerItem> __keepvar_s9=__keepvar_s8??new global::System.Collections.Generic.List<global::MeldaRa.PlayerItem>();
				var itemList=__keepvar_s9;
                int fieldNumber2 = source.FieldNumber;
                do {
                    // Same element loop as for RollResults, with each PlayerItem read into a fresh
                    // object.
                    global::System.Collections.Generic.List<global::MeldaRa.PlayerItem> __ss_item=itemList;
					SubItemToken _;
					_=ProtoBuf.ProtoReader.StartSubItem(source);
					{
						__ss_item.Add(Read((global::MeldaRa.PlayerItem) null,source));
					}
					ProtoBuf.ProtoReader.EndSubItem(_,source);
                } while (source.TryReadFieldHeader(fieldNumber2));
                // As for RollResults, the setter runs only when ItemsGranted was null and a new
                // list was built.
                itemsGranted = (__keepvar_s8 != itemList) ? itemList : null;
				
                if(itemsGranted != null){instance.ItemsGranted=itemsGranted;}
                continue;
            case 3:
                // " Dictionary<string,int> CurrentStepsForGachas = 3 ";
                if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::MeldaRa.GachaResult(), source);
                global::System.Collections.Generic.Dictionary<string,int> currentSteps;
				
				var __keepvar_s13=instance.CurrentStepsForGachas;
				global::System.Collections.Generic.Dictionary<string,int> __keepvar_s14=__keepvar_s13;
				// Same reuse rule as the lists: entries go into the existing dictionary, or into a
				// new one only when the property is null.
				global::System.Collections.Generic.Dictionary<string,int> __keepvar_s15=__keepvar_s14??new global::System.Collections.Generic.Dictionary<string,int>();
				var stepsMap=__keepvar_s15;
                int fieldNumber3 = source.FieldNumber;
                do {
                    // Adding through ICollection of KeyValuePair calls Dictionary.Add, so a key
                    // that appears twice throws instead of overwriting. An entry with no key field
                    // keeps a null key, which Dictionary also rejects.
                    global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string,int>> __ss_arg1=stepsMap;
					// The default pair has a null key and a zero value. The pair reader overlays
					// whatever fields the entry contains.
					global::System.Collections.Generic.KeyValuePair<string,int> arg0=new global::System.Collections.Generic.KeyValuePair<string,int>();
					SubItemToken _;
					_=ProtoBuf.ProtoReader.StartSubItem(source);
					{
						__ss_arg1.Add(Read(arg0,source));
					}
					ProtoBuf.ProtoReader.EndSubItem(_,source);
                } while (source.TryReadFieldHeader(fieldNumber3));
                // The dictionary is assigned only when it was created here. An existing one was
                // filled in place.
                currentSteps = (__keepvar_s14 != stepsMap) ? stepsMap : null;
				
                if(currentSteps != null){instance.CurrentStepsForGachas=currentSteps;}
                continue;
            default:
                if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::MeldaRa.GachaResult(), source);
                // SkipField consumes the payload of a field number this reader does not handle, so
                // the loop stays aligned on the next header.
                source.SkipField();
                break;
        } }
        // Reached when the message had no fields at all. The result is still a registered,
        // non-null instance.
        if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::MeldaRa.GachaResult(), source);
        return instance;
    }
    private static  void Write(global::MeldaRa.EncounterCategory value, ProtoBuf.ProtoWriter dest)
    {
        // The enum's wire numbers are fixed by this table. Reordering or renumbering
        // them would misread data already written. A value outside the table throws instead of
        // being written.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // For example, BOSS goes out as 1 and the matching Read turns 1 back into BOSS.
        if(value==global::MeldaRa.EncounterCategory.LEVEL){ ProtoBuf.ProtoWriter.WriteInt32(0,dest); }
        else if(value==global::MeldaRa.EncounterCategory.BOSS){ ProtoBuf.ProtoWriter.WriteInt32(1,dest); }
        else if(value==global::MeldaRa.EncounterCategory.SPECIAL){ ProtoBuf.ProtoWriter.WriteInt32(2,dest); }
        else if(value==global::MeldaRa.EncounterCategory.RAID_BOSS){ ProtoBuf.ProtoWriter.WriteInt32(3,dest); }
        else if (value == global::MeldaRa.EncounterCategory.None) { ProtoBuf.ProtoWriter.WriteInt32(4, dest); }
        else if (value == global::MeldaRa.EncounterCategory.Guild) { ProtoBuf.ProtoWriter.WriteInt32(5, dest); }
        else if (value == global::MeldaRa.EncounterCategory.Event) { ProtoBuf.ProtoWriter.WriteInt32(6, dest); }
        else if (value == global::MeldaRa.EncounterCategory.Story) { ProtoBuf.ProtoWriter.WriteInt32(7, dest); }
        else { ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); }
    }

    /// <summary>
    /// The value argument only selects this overload and is not read. The caller has already
    /// consumed the field header, so only the integer payload is read here.
    /// </summary>
    private static  global::MeldaRa.EncounterCategory Read(global::MeldaRa.EncounterCategory value, ProtoBuf.ProtoReader source)
    {
        global::MeldaRa.EncounterCategory result=default(global::MeldaRa.EncounterCategory);
        int found=source.ReadInt32();
        // Each number must name the same member as in Write. An unknown number reaches
        // ThrowEnumException, so result is returned only after a match.
        if(found==0){result=global::MeldaRa.EncounterCategory.LEVEL;}
        else if(found==1){result=global::MeldaRa.EncounterCategory.BOSS;}
        else if(found==2){result=global::MeldaRa.EncounterCategory.SPECIAL;}
        else if(found==3){result=global::MeldaRa.EncounterCategory.RAID_BOSS;}
        else if (found == 4) { result = global::MeldaRa.EncounterCategory.None; }
        else if (found == 5) { result = global::MeldaRa.EncounterCategory.Guild; }
        else if (found == 6) { result = global::MeldaRa.EncounterCategory.Event; }
        else if (found == 7) { result = global::MeldaRa.EncounterCategory.Story; }
        else{source.ThrowEnumException(typeof(global::MeldaRa.EncounterCategory), found);}
        return result;
    }
    private static  void Write(global::MeldaRa.Ecs.ObjectiveType.Type value, ProtoBuf.ProtoWriter dest)
    {
        // The field header is written here as field 1 with varint wire type, followed by the
        // member's number. For example, ControlHubGuilds goes out as 28.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // The wire numbers follow the declaration order here. A new member must get the
        // next unused number, and Read must get the same number.
        if(value==global::MeldaRa.Ecs.ObjectiveType.Type.FIGHT){ ProtoBuf.ProtoWriter.WriteInt32(0,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.USE_ITEM){ ProtoBuf.ProtoWriter.WriteInt32(1,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.SCAVANGE){ ProtoBuf.ProtoWriter.WriteInt32(2,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.DEFEND){ ProtoBuf.ProtoWriter.WriteInt32(3,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.GACHA){ ProtoBuf.ProtoWriter.WriteInt32(4,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.EXPLORE){ ProtoBuf.ProtoWriter.WriteInt32(5,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.USE_ABILITY){ ProtoBuf.ProtoWriter.WriteInt32(6,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.EQUIP_ITEM){ ProtoBuf.ProtoWriter.WriteInt32(7,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.UPGRADE_ITEM){ ProtoBuf.ProtoWriter.WriteInt32(8,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.UPGRADE_ABILITY){ ProtoBuf.ProtoWriter.WriteInt32(9,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.FIND_ITEM){ ProtoBuf.ProtoWriter.WriteInt32(10,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.BUY){ ProtoBuf.ProtoWriter.WriteInt32(11,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.ADMIRAL_LOUNGE_SAIL_INTERSECT){ ProtoBuf.ProtoWriter.WriteInt32(12,dest); }
        else if(value==global::MeldaRa.Ecs.ObjectiveType.Type.ACCEPT_TRADE){ ProtoBuf.ProtoWriter.WriteInt32(13,dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.JoinStoryBattle) { ProtoBuf.ProtoWriter.WriteInt32(14, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.JoinEventBattle) { ProtoBuf.ProtoWriter.WriteInt32(15, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.JoinGuildBattle) { ProtoBuf.ProtoWriter.WriteInt32(16, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.JoinStoryOrEventBattle) { ProtoBuf.ProtoWriter.WriteInt32(17, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.WinStoryBattle) { ProtoBuf.ProtoWriter.WriteInt32(18, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.BuyGacha) { ProtoBuf.ProtoWriter.WriteInt32(19, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.LevelUpCard) { ProtoBuf.ProtoWriter.WriteInt32(20, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.UseGroupFinder) { ProtoBuf.ProtoWriter.WriteInt32(21, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.ClientAction) { ProtoBuf.ProtoWriter.WriteInt32(22, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.BuyFromGuildShop) { ProtoBuf.ProtoWriter.WriteInt32(23, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.EvolveCard) { ProtoBuf.ProtoWriter.WriteInt32(24, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.AttainDeckScore) { ProtoBuf.ProtoWriter.WriteInt32(25, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.BuyGold) { ProtoBuf.ProtoWriter.WriteInt32(26, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.ConsumeXpPotion) { ProtoBuf.ProtoWriter.WriteInt32(27, dest); }
        else if (value == global::MeldaRa.Ecs.ObjectiveType.Type.ControlHubGuilds) { ProtoBuf.ProtoWriter.WriteInt32(28, dest); }
        else { ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); }
    }

    /// <summary>
    /// Mirror of the Write above. For example, 14 becomes JoinStoryBattle, and any number above 28
    /// or below 0 goes to ThrowEnumException.
    /// </summary>
    private static  global::MeldaRa.Ecs.ObjectiveType.Type Read(global::MeldaRa.Ecs.ObjectiveType.Type value, ProtoBuf.ProtoReader source)
    {
        global::MeldaRa.Ecs.ObjectiveType.Type result=default(global::MeldaRa.Ecs.ObjectiveType.Type);
        // Only the varint payload is read, because the header was consumed before this call.
        int found=source.ReadInt32();
        if(found==0){result=global::MeldaRa.Ecs.ObjectiveType.Type.FIGHT;}
        else if(found==1){result=global::MeldaRa.Ecs.ObjectiveType.Type.USE_ITEM;}
        else if(found==2){result=global::MeldaRa.Ecs.ObjectiveType.Type.SCAVANGE;}
        else if(found==3){result=global::MeldaRa.Ecs.ObjectiveType.Type.DEFEND;}
        else if(found==4){result=global::MeldaRa.Ecs.ObjectiveType.Type.GACHA;}
        else if(found==5){result=global::MeldaRa.Ecs.ObjectiveType.Type.EXPLORE;}
        else if(found==6){result=global::MeldaRa.Ecs.ObjectiveType.Type.USE_ABILITY;}
        else if(found==7){result=global::MeldaRa.Ecs.ObjectiveType.Type.EQUIP_ITEM;}
        else if(found==8){result=global::MeldaRa.Ecs.ObjectiveType.Type.UPGRADE_ITEM;}
        else if(found==9){result=global::MeldaRa.Ecs.ObjectiveType.Type.UPGRADE_ABILITY;}
        else if(found==10){result=global::MeldaRa.Ecs.ObjectiveType.Type.FIND_ITEM;}
        else if(found==11){result=global::MeldaRa.Ecs.ObjectiveType.Type.BUY;}
        else if(found==12){result=global::MeldaRa.Ecs.ObjectiveType.Type.ADMIRAL_LOUNGE_SAIL_INTERSECT;}
        else if(found==13){result=global::MeldaRa.Ecs.ObjectiveType.Type.ACCEPT_TRADE;}
        else if (found == 14) { result = global::MeldaRa.Ecs.ObjectiveType.Type.JoinStoryBattle; }
        else if (found == 15) { result = global::MeldaRa.Ecs.ObjectiveType.Type.JoinEventBattle; }
        else if (found == 16) { result = global::MeldaRa.Ecs.ObjectiveType.Type.JoinGuildBattle; }
        else if (found == 17) { result = global::MeldaRa.Ecs.ObjectiveType.Type.JoinStoryOrEventBattle; }
        else if (found == 18) { result = global::MeldaRa.Ecs.ObjectiveType.Type.WinStoryBattle; }
        else if (found == 19) { result = global::MeldaRa.Ecs.ObjectiveType.Type.BuyGacha; }
        else if (found == 20) { result = global::MeldaRa.Ecs.ObjectiveType.Type.LevelUpCard; }
        else if (found == 21) { result = global::MeldaRa.Ecs.ObjectiveType.Type.UseGroupFinder; }
        else if (found == 22) { result = global::MeldaRa.Ecs.ObjectiveType.Type.ClientAction; }
        else if (found == 23) { result = global::MeldaRa.Ecs.ObjectiveType.Type.BuyFromGuildShop; }
        else if (found == 24) { result = global::MeldaRa.Ecs.ObjectiveType.Type.EvolveCard; }
        else if (found == 25) { result = global::MeldaRa.Ecs.ObjectiveType.Type.AttainDeckScore; }
        else if (found == 26) { result = global::MeldaRa.Ecs.ObjectiveType.Type.BuyGold; }
        else if (found == 27) { result = global::MeldaRa.Ecs.ObjectiveType.Type.ConsumeXpPotion; }
        else if (found == 28) { result = global::MeldaRa.Ecs.ObjectiveType.Type.ControlHubGuilds; }
        else{source.ThrowEnumException(typeof(global::MeldaRa.Ecs.ObjectiveType.Type), found);}
        return result;
    }
    private static  void Write(global::MeldaRa.GachaImage value, ProtoBuf.ProtoWriter dest)
    {
        // For example, Red is written as 3 after the field 1 header.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // Only the listed numbers are valid on the wire. Anything else throws, both here and in Read.
        if(value==global::MeldaRa.GachaImage.mysterybox){ ProtoBuf.ProtoWriter.WriteInt32(0,dest); }
        else if(value==global::MeldaRa.GachaImage.mysteryship){ ProtoBuf.ProtoWriter.WriteInt32(1,dest); }
        else if (value == global::MeldaRa.GachaImage.Default) { ProtoBuf.ProtoWriter.WriteInt32(2, dest); }
        else if (value == global::MeldaRa.GachaImage.Red) { ProtoBuf.ProtoWriter.WriteInt32(3, dest); }
        else { ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); }
    }

    /// <summary>
    /// The value argument is ignored. Only 0 through 3 map to members.
    /// </summary>
    private static  global::MeldaRa.GachaImage Read(global::MeldaRa.GachaImage value, ProtoBuf.ProtoReader source)
    {
        global::MeldaRa.GachaImage result=default(global::MeldaRa.GachaImage);
        int found=source.ReadInt32();
        if(found==0){result=global::MeldaRa.GachaImage.mysterybox;}
        else if(found==1){result=global::MeldaRa.GachaImage.mysteryship;}
        else if (found == 2) { result = global::MeldaRa.GachaImage.Default; }
        else if (found == 3) { result = global::MeldaRa.GachaImage.Red; }
        else{source.ThrowEnumException(typeof(global::MeldaRa.GachaImage), found);}
        return result;
    }
    /// <summary>
    /// Writes the two GameInstall fields of a ClientTeamAiSlot as nested sub-messages.
    /// </summary>
    private static  void Write(global::MeldaRa.ClientTeamAiSlot instance, ProtoBuf.ProtoWriter dest)
    {
        var type = instance.GetType();
        // Only the exact type is accepted. An instance of a derived class throws here rather than
        // being written without its extra data.
        if(type != typeof(global::MeldaRa.ClientTeamAiSlot)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.ClientTeamAiSlot), type);
        // AiPlayer = 1


        {global::MeldaRa.GameInstall x=instance.AiPlayer;
        // A null player writes nothing, so on reading the property keeps whatever value the new
        // object already had.
        if(x!=null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        // StartSubItem reserves the length prefix for the nested message, and EndSubItem completes
        // it after the GameInstall overload of Write has run.
        global::ProtoBuf.SubItemToken st=ProtoBuf.ProtoWriter.StartSubItem(x,dest);Write(x,dest);
            ProtoBuf.ProtoWriter.EndSubItem(st,dest);
        }
        }

        // Player = 2


        {global::MeldaRa.GameInstall x=instance.Player;
        if(x!=null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken st=ProtoBuf.ProtoWriter.StartSubItem(x,dest);Write(x,dest);
            ProtoBuf.ProtoWriter.EndSubItem(st,dest);
        }
        }

    }

    /// <summary>
    /// Fills a ClientTeamAiSlot from fields 1 and 2, creating it on first use like the other
    /// message readers.
    /// </summary>
    private static  global::MeldaRa.ClientTeamAiSlot Read(global::MeldaRa.ClientTeamAiSlot instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) { switch (num) {
            case 1:
                // " MeldaRa.GameInstall AiPlayer = 1 ";
                if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::MeldaRa.ClientTeamAiSlot(), source);
                global::MeldaRa.GameInstall aiPlayer;
				
				// The current AiPlayer is passed to the nested reader so it can fill that object
				// instead of starting from scratch. If field 1 appears twice, the second
				// occurrence is read on top of the first result.
				var __keepvar_s20=instance.AiPlayer;
                
				{
					SubItemToken st20;
					st20=ProtoBuf.ProtoReader.StartSubItem(source);
					aiPlayer=Read(__keepvar_s20,source);
					
					ProtoBuf.ProtoReader.EndSubItem(st20,source);
				}
				global::MeldaRa.GameInstall __keepvar_s21=aiPlayer;
				
                // Only a non-null result replaces the property.
                if(__keepvar_s21!=null){instance.AiPlayer=__keepvar_s21;}
                continue;
            case 2:
                // " MeldaRa.GameInstall Player = 2 ";
                if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::MeldaRa.ClientTeamAiSlot(), source);
                global::MeldaRa.GameInstall player;
				
				var __keepvar_s22=instance.Player;
                
				{
					SubItemToken st22;
					st22=ProtoBuf.ProtoReader.StartSubItem(source);
					// Same merge rule as AiPlayer: the existing Player is handed to the nested
					// reader.
					player=Read(__keepvar_s22,source);
					
					ProtoBuf.ProtoReader.EndSubItem(st22,source);
				}
				global::MeldaRa.GameInstall __keepvar_s23=player;
				
                if(__keepvar_s23!=null){instance.Player=__keepvar_s23;}
                continue;
            default:
                if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::MeldaRa.ClientTeamAiSlot(), source);
                source.SkipField();
                break;
        } }
        if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::MeldaRa.ClientTeamAiSlot(), source);
        return instance;
    }
    private static  void Write(global::MeldaRa.MonsterType value, ProtoBuf.ProtoWriter dest)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // For example, NORMAL is written as 0 and Minion as 3.
        if(value==global::MeldaRa.MonsterType.NORMAL){ ProtoBuf.ProtoWriter.WriteInt32(0,dest); }
        else if(value==global::MeldaRa.MonsterType.LARGE){ ProtoBuf.ProtoWriter.WriteInt32(1,dest); }
        else if (value == global::MeldaRa.MonsterType.Boss) { ProtoBuf.ProtoWriter.WriteInt32(2, dest); }
        else if (value == global::MeldaRa.MonsterType.Minion) { ProtoBuf.ProtoWriter.WriteInt32(3, dest); }
        else { ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); }
    }

    private static  global::MeldaRa.MonsterType Read(global::MeldaRa.MonsterType value, ProtoBuf.ProtoReader source)
    {
        global::MeldaRa.MonsterType result=default(global::MeldaRa.MonsterType);
        int found=source.ReadInt32();
        // Numbers outside 0 to 3 reach ThrowEnumException.
        if(found==0){result=global::MeldaRa.MonsterType.NORMAL;}
        else if(found==1){result=global::MeldaRa.MonsterType.LARGE;}
        else if (found == 2) { result = global::MeldaRa.MonsterType.Boss; }
        else if (found == 3) { result = global::MeldaRa.MonsterType.Minion; }
        else{source.ThrowEnumException(typeof(global::MeldaRa.MonsterType), found);}
        return result;
    }
    /// <summary>
    /// Writes one dictionary entry as a small message with the key in field 1 and the value in
    /// field 2.
    /// </summary>
    private static  void Write(System.Collections.Generic.KeyValuePair<string,int> value, ProtoBuf.ProtoWriter dest)
    {
        // string Key = 1
        {var x=value.Key;
        // A null key is left out entirely.
        if(x != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(x, dest);
        }}
        // Int32 Value = 2
        {int x=value.Value;ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(x, dest);}
    }

    /// <summary>
    /// Starts from the key and value passed in, so a field missing from the data keeps that input.
    /// When a field repeats, its last occurrence wins.
    /// </summary>
    private static  System.Collections.Generic.KeyValuePair<string,int> Read(System.Collections.Generic.KeyValuePair<string,int> value, ProtoBuf.ProtoReader source)
    {
        string key = value.Key;
        int val = value.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
           switch (num)
           {
              case 1:
				var __keepvar_s28=source.ReadString();
				// A null string from the reader does not overwrite the key carried in.
				if (__keepvar_s28!=null){key=__keepvar_s28;}
                break;
              case 2:
                val = source.ReadInt32();
                break;
              default:
                 // Unknown field numbers are skipped so the entry's known fields are still read.
                 source.SkipField(); // treat as unknown field
                 break;
           }
        }
        // KeyValuePair cannot be changed after creation, so a new pair is built from the values
        // that were read.
        value = new System.Collections.Generic.KeyValuePair<string,int>(key, val);
        return value;
    }

    /// <summary>
    /// Looks up the key registered for the type in knownTypes and returns -1 when the type is not
    /// there.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
    {
        int result;
        if(knownTypes.TryGetValue(type,out result)) return result;
        return -1;
    }}
