/*
 * Encodes and decodes a fixed set of protobuf-net message types by integer key. knownTypes gives
 * each type a number, and Serialize and Deserialize switch on that same number to cast the object
 * and call the Write or Read overload for that type. BmMessage is an envelope: its Write emits
 * each non-null sub-message as a length-delimited field framed by StartSubItem/EndSubItem, then a
 * type enum and a server time. Its Read walks field headers until the message ends, creating the
 * object lazily and recursing into the nested Reads. The dictionary entries, the Serialize cases
 * and the Deserialize cases must keep the same numbering, or a value is cast to the wrong type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class GameDataSerializer : TypeModel
{
    /// <summary>
    /// The key GetKeyImpl gives each type that has its own Write and Read and travels as a message
    /// or sub-message, BmMessage first; Serialize and Deserialize switch on the same keys.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>
    {
        { typeof(MeldaRa.BmMessage), 0 },
        { typeof(MeldaRa.AuthenticationRequest), 1 },
        { typeof(MeldaRa.AuthenticationResponse), 2 },
        { typeof(MeldaRa.GameInstallRequest), 3 },
        { typeof(MeldaRa.GameInstall), 4 },
        { typeof(MeldaRa.GameInstallResponse), 5 },
        { typeof(MeldaRa.Account), 6 },
        { typeof(MeldaRa.GameRequest), 7 },
        { typeof(MeldaRa.ClientTileSwap), 8 },
        { typeof(MeldaRa.Point2D), 9 },
        { typeof(MeldaRa.GameResponse), 10 },
        { typeof(MeldaRa.ClientModels.ClientGame), 11 },
        { typeof(MeldaRa.ClientModels.ClientWave), 12 },
        { typeof(MeldaRa.ClientModels.ClientMonster), 13 },
        { typeof(MeldaRa.ClientModels.ClientBoard), 14 },
        { typeof(MeldaRa.ClientModels.ClientTile), 15 },
        { typeof(MeldaRa.ClientModels.ClientTeam), 16 },
        { typeof(MeldaRa.ClientModels.ClientPlayer), 17 },
        { typeof(MeldaRa.ClientHealthPool), 18 },
        { typeof(MeldaRa.TileUpdates), 19 },
        { typeof(MeldaRa.TileUpdate), 20 },
        { typeof(MeldaRa.DeckData), 21 },
        { typeof(MeldaRa.DeckSlot), 22 },
        { typeof(MeldaRa.DeckSlotCounters), 23 },
        { typeof(MeldaRa.ClientCard), 24 },
        { typeof(MeldaRa.BuffUpdate), 25 },
        { typeof(MeldaRa.ClientModels.ClientBuff), 26 },
        { typeof(MeldaRa.StatsUpdate), 27 },
        { typeof(MeldaRa.HpUpdate), 28 },
        { typeof(MeldaRa.DamageResult), 29 },
        { typeof(MeldaRa.WaveUpdate), 30 },
        { typeof(MeldaRa.GameUpdate), 31 },
        { typeof(MeldaRa.TurnUpdates), 32 },
        { typeof(MeldaRa.TurnUpdate), 33 },
        { typeof(MeldaRa.PlayerStateChange), 34 },
        { typeof(MeldaRa.GameTimeUpdate), 35 },
        { typeof(MeldaRa.GameMessages.QuestResponse), 36 },
        { typeof(MeldaRa.Quests.PlayerQuests), 37 },
        { typeof(MeldaRa.Quests.Quest), 38 },
        { typeof(MeldaRa.Quests.QuestQualification), 39 },
        { typeof(MeldaRa.Quests.BasicQuestObjective), 40 },
        { typeof(MeldaRa.ClientConfirmObjective), 41 },
        { typeof(MeldaRa.Quests.CompleteZoneObjective), 42 },
        { typeof(MeldaRa.Quests.CurrencyObjective), 43 },
        { typeof(MeldaRa.Quests.GamesWonObjective), 44 },
        { typeof(MeldaRa.Quests.MatchObjective), 45 },
        { typeof(MeldaRa.Quests.ObtainCardObjective), 46 },
        { typeof(MeldaRa.Quests.PlayerLevelUpObjective), 47 },
        { typeof(MeldaRa.Quests.PlayGameObjective), 48 },
        { typeof(MeldaRa.Quests.CompleteQuestsObjective), 49 },
        { typeof(MeldaRa.GameMessages.QuestRequest), 50 },
        { typeof(MeldaRa.GameEndResponse), 51 },
        { typeof(MeldaRa.ClientLoot), 52 },
        { typeof(MeldaRa.ClientLootContainer), 53 },
        { typeof(MeldaRa.PlayerItem), 54 },
        { typeof(MeldaRa.Item), 55 },
        { typeof(MeldaRa.GameActionContext), 56 },
        { typeof(MeldaRa.ErrorResponse), 57 },
        { typeof(MeldaRa.PlayerDataRequest), 58 },
        { typeof(MeldaRa.DeckChange), 59 },
        { typeof(MeldaRa.GameSearchSpec), 60 },
        { typeof(MeldaRa.PlayerDataResponse), 61 },
        { typeof(MeldaRa.PlayerData), 62 },
        { typeof(MeldaRa.PlayerMessage), 63 },
        { typeof(MeldaRa.GameInvite), 64 },
        { typeof(MeldaRa.GameMeta), 65 },
        { typeof(MeldaRa.TeamsMeta), 66 },
        { typeof(MeldaRa.TeamMeta), 67 },
        { typeof(MeldaRa.ClientTeamAiSlot), 68 },
        { typeof(MeldaRa.Ecs.SharedEntityPool), 69 },
        { typeof(MeldaRa.Ecs.SharedEntity), 70 },
        { typeof(MeldaRa.Ecs.Group), 71 },
        { typeof(MeldaRa.Ecs.Sequence), 72 },
        { typeof(MeldaRa.Ecs.EncounterDef), 73 },
        { typeof(MeldaRa.Ecs.NewPlayerObjective), 74 },
        { typeof(MeldaRa.Ecs.ObjectiveType), 75 },
        { typeof(MeldaRa.Ecs.ItemReward), 76 },
        { typeof(MeldaRa.Ecs.CompletionCount), 77 },
        { typeof(MeldaRa.Ecs.DeckScoreComponent), 78 },
        { typeof(MeldaRa.Ecs.ClientActionComponent), 79 },
        { typeof(MeldaRa.Ecs.TestFeature), 80 },
        { typeof(MeldaRa.Ecs.AttachedTo), 81 },
        { typeof(MeldaRa.Ecs.TestA), 82 },
        { typeof(MeldaRa.Ecs.TestB), 83 },
        { typeof(MeldaRa.Ecs.Gacha), 84 },
        { typeof(MeldaRa.Ecs.GachaStep), 85 },
        { typeof(MeldaRa.Ecs.TimePeriod), 86 },
        { typeof(MeldaRa.Ecs.CurrencyPrice), 87 },
        { typeof(MeldaRa.Ecs.GachaStepReward), 88 },
        { typeof(MeldaRa.PlayerSearchResult), 89 },
        { typeof(MeldaRa.PlayerMessageResponse), 90 },
        { typeof(MeldaRa.GuildRequest), 91 },
        { typeof(MeldaRa.GuildHqRequest), 92 },
        { typeof(MeldaRa.GuildResponse), 93 },
        { typeof(MeldaRa.ClientGuild), 94 },
        { typeof(MeldaRa.GuildSearchResult), 95 },
        { typeof(MeldaRa.GuildHqResponse), 96 },
        { typeof(MeldaRa.GuildHqData), 97 },
        { typeof(MeldaRa.GuildHqFurniture), 98 },
        { typeof(MeldaRa.TradeRequest), 99 },
        { typeof(MeldaRa.Trade), 100 },
        { typeof(MeldaRa.TradeItems), 101 },
        { typeof(MeldaRa.Iap.IapProductInvoice), 102 },
        { typeof(MeldaRa.GachaRequest), 103 },
        { typeof(MeldaRa.GachaResponse), 104 },
        { typeof(MeldaRa.GachaResult), 105 },
        { typeof(MeldaRa.PlayerItemDef), 106 },
        { typeof(MeldaRa.TradeResponse), 107 },
        { typeof(MeldaRa.GameEvent), 108 },
        { typeof(MeldaRa.ErrorEvent), 109 },
        { typeof(MeldaRa.PlayerDebugInfo), 110 },
        { typeof(MeldaRa.InfoEvent), 111 },
        { typeof(MeldaRa.ClientTrackingEvent), 112 },
        { typeof(MeldaRa.CreateGameRequest), 113 },
        { typeof(MeldaRa.CreateGameResponse), 114 },
        { typeof(MeldaRa.JoinGameRequest), 115 },
        { typeof(MeldaRa.JoinGameResponse), 116 },
        { typeof(MeldaRa.CardRequest), 117 },
        { typeof(MeldaRa.DeckUpdate), 118 },
        { typeof(MeldaRa.CardResponse), 119 },
        { typeof(MeldaRa.LobbyRequest), 120 },
        { typeof(MeldaRa.LobbyResponse), 121 },
        { typeof(MeldaRa.ClientGameLobby), 122 },
        { typeof(MeldaRa.LobbyMember), 123 },
        { typeof(MeldaRa.ChainBonusUpdate), 124 },
        { typeof(MeldaRa.CheatRequest), 125 },
        { typeof(MeldaRa.MonsterAbilityUsed), 126 },
        { typeof(MeldaRa.PlayerItemUpdate), 127 },
        { typeof(MeldaRa.ChatHistory), 128 },
        { typeof(MeldaRa.ChatMessage), 129 },
        { typeof(MeldaRa.ChatHistoryRequest), 130 },
        { typeof(MeldaRa.EntityRequest), 131 },
        { typeof(MeldaRa.Ecs.EntityActionRequest), 132 },
        { typeof(MeldaRa.EntityResponse), 133 },
    };

    /// <summary>
    /// The TypeModel base calls this with a key in knownTypes's numbering and the object to write.
    /// The switch maps the key back to a concrete type, casts value to it and calls that type's
    /// Write overload, which writes fields straight into dest. Nothing is returned; the only effect
    /// is what lands in dest. If key and value disagree, for example key 10 with an Account object,
    /// the cast to GameResponse throws InvalidCastException before any byte is written.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // Keys run densely from 0 to 133 in the same order as knownTypes. A new type must take the
        // next free key here, in knownTypes and in Deserialize, with the same number in all three
        // places.
        switch (key)
        {
            // Key 0 is the envelope. Its Write below writes each nested message by calling the
            // overload for that property's type directly, not by going back through this switch.
            case 0: Write((MeldaRa.BmMessage)value, dest); break;
            // Keys 1 and 2 happen to equal the BmMessage field numbers of these two types, and
            // that match holds only for them. For example, key 3 is GameInstallRequest, which
            // BmMessage writes as field 6, so never use a dispatch key as a field number.
            case 1: Write((MeldaRa.AuthenticationRequest)value, dest); break;
            case 2: Write((MeldaRa.AuthenticationResponse)value, dest); break;
            case 3: Write((MeldaRa.GameInstallRequest)value, dest); break;
            case 4: Write((MeldaRa.GameInstall)value, dest); break;
            case 5: Write((MeldaRa.GameInstallResponse)value, dest); break;
            case 6: Write((MeldaRa.Account)value, dest); break;
            case 7: Write((MeldaRa.GameRequest)value, dest); break;
            case 8: Write((MeldaRa.ClientTileSwap)value, dest); break;
            case 9: Write((MeldaRa.Point2D)value, dest); break;
            case 10: Write((MeldaRa.GameResponse)value, dest); break;
            // Types from the ClientModels, Quests, GameMessages, Ecs and Iap namespaces share one
            // key sequence with the top-level types. A key depends only on the type's position in
            // the list, not on its namespace.
            case 11: Write((MeldaRa.ClientModels.ClientGame)value, dest); break;
            case 12: Write((MeldaRa.ClientModels.ClientWave)value, dest); break;
            case 13: Write((MeldaRa.ClientModels.ClientMonster)value, dest); break;
            case 14: Write((MeldaRa.ClientModels.ClientBoard)value, dest); break;
            case 15: Write((MeldaRa.ClientModels.ClientTile)value, dest); break;
            case 16: Write((MeldaRa.ClientModels.ClientTeam)value, dest); break;
            case 17: Write((MeldaRa.ClientModels.ClientPlayer)value, dest); break;
            case 18: Write((MeldaRa.ClientHealthPool)value, dest); break;
            case 19: Write((MeldaRa.TileUpdates)value, dest); break;
            case 20: Write((MeldaRa.TileUpdate)value, dest); break;
            case 21: Write((MeldaRa.DeckData)value, dest); break;
            case 22: Write((MeldaRa.DeckSlot)value, dest); break;
            case 23: Write((MeldaRa.DeckSlotCounters)value, dest); break;
            case 24: Write((MeldaRa.ClientCard)value, dest); break;
            case 25: Write((MeldaRa.BuffUpdate)value, dest); break;
            case 26: Write((MeldaRa.ClientModels.ClientBuff)value, dest); break;
            case 27: Write((MeldaRa.StatsUpdate)value, dest); break;
            case 28: Write((MeldaRa.HpUpdate)value, dest); break;
            case 29: Write((MeldaRa.DamageResult)value, dest); break;
            case 30: Write((MeldaRa.WaveUpdate)value, dest); break;
            case 31: Write((MeldaRa.GameUpdate)value, dest); break;
            case 32: Write((MeldaRa.TurnUpdates)value, dest); break;
            case 33: Write((MeldaRa.TurnUpdate)value, dest); break;
            case 34: Write((MeldaRa.PlayerStateChange)value, dest); break;
            case 35: Write((MeldaRa.GameTimeUpdate)value, dest); break;
            case 36: Write((MeldaRa.GameMessages.QuestResponse)value, dest); break;
            case 37: Write((MeldaRa.Quests.PlayerQuests)value, dest); break;
            case 38: Write((MeldaRa.Quests.Quest)value, dest); break;
            case 39: Write((MeldaRa.Quests.QuestQualification)value, dest); break;
            case 40: Write((MeldaRa.Quests.BasicQuestObjective)value, dest); break;
            case 41: Write((MeldaRa.ClientConfirmObjective)value, dest); break;
            case 42: Write((MeldaRa.Quests.CompleteZoneObjective)value, dest); break;
            case 43: Write((MeldaRa.Quests.CurrencyObjective)value, dest); break;
            case 44: Write((MeldaRa.Quests.GamesWonObjective)value, dest); break;
            case 45: Write((MeldaRa.Quests.MatchObjective)value, dest); break;
            case 46: Write((MeldaRa.Quests.ObtainCardObjective)value, dest); break;
            case 47: Write((MeldaRa.Quests.PlayerLevelUpObjective)value, dest); break;
            case 48: Write((MeldaRa.Quests.PlayGameObjective)value, dest); break;
            case 49: Write((MeldaRa.Quests.CompleteQuestsObjective)value, dest); break;
            case 50: Write((MeldaRa.GameMessages.QuestRequest)value, dest); break;
            case 51: Write((MeldaRa.GameEndResponse)value, dest); break;
            case 52: Write((MeldaRa.ClientLoot)value, dest); break;
            case 53: Write((MeldaRa.ClientLootContainer)value, dest); break;
            case 54: Write((MeldaRa.PlayerItem)value, dest); break;
            case 55: Write((MeldaRa.Item)value, dest); break;
            case 56: Write((MeldaRa.GameActionContext)value, dest); break;
            case 57: Write((MeldaRa.ErrorResponse)value, dest); break;
            case 58: Write((MeldaRa.PlayerDataRequest)value, dest); break;
            case 59: Write((MeldaRa.DeckChange)value, dest); break;
            case 60: Write((MeldaRa.GameSearchSpec)value, dest); break;
            case 61: Write((MeldaRa.PlayerDataResponse)value, dest); break;
            case 62: Write((MeldaRa.PlayerData)value, dest); break;
            case 63: Write((MeldaRa.PlayerMessage)value, dest); break;
            case 64: Write((MeldaRa.GameInvite)value, dest); break;
            case 65: Write((MeldaRa.GameMeta)value, dest); break;
            case 66: Write((MeldaRa.TeamsMeta)value, dest); break;
            case 67: Write((MeldaRa.TeamMeta)value, dest); break;
            case 68: Write((MeldaRa.ClientTeamAiSlot)value, dest); break;
            case 69: Write((MeldaRa.Ecs.SharedEntityPool)value, dest); break;
            case 70: Write((MeldaRa.Ecs.SharedEntity)value, dest); break;
            case 71: Write((MeldaRa.Ecs.Group)value, dest); break;
            case 72: Write((MeldaRa.Ecs.Sequence)value, dest); break;
            case 73: Write((MeldaRa.Ecs.EncounterDef)value, dest); break;
            case 74: Write((MeldaRa.Ecs.NewPlayerObjective)value, dest); break;
            case 75: Write((MeldaRa.Ecs.ObjectiveType)value, dest); break;
            case 76: Write((MeldaRa.Ecs.ItemReward)value, dest); break;
            case 77: Write((MeldaRa.Ecs.CompletionCount)value, dest); break;
            case 78: Write((MeldaRa.Ecs.DeckScoreComponent)value, dest); break;
            case 79: Write((MeldaRa.Ecs.ClientActionComponent)value, dest); break;
            case 80: Write((MeldaRa.Ecs.TestFeature)value, dest); break;
            case 81: Write((MeldaRa.Ecs.AttachedTo)value, dest); break;
            case 82: Write((MeldaRa.Ecs.TestA)value, dest); break;
            case 83: Write((MeldaRa.Ecs.TestB)value, dest); break;
            case 84: Write((MeldaRa.Ecs.Gacha)value, dest); break;
            case 85: Write((MeldaRa.Ecs.GachaStep)value, dest); break;
            case 86: Write((MeldaRa.Ecs.TimePeriod)value, dest); break;
            case 87: Write((MeldaRa.Ecs.CurrencyPrice)value, dest); break;
            case 88: Write((MeldaRa.Ecs.GachaStepReward)value, dest); break;
            case 89: Write((MeldaRa.PlayerSearchResult)value, dest); break;
            case 90: Write((MeldaRa.PlayerMessageResponse)value, dest); break;
            case 91: Write((MeldaRa.GuildRequest)value, dest); break;
            case 92: Write((MeldaRa.GuildHqRequest)value, dest); break;
            case 93: Write((MeldaRa.GuildResponse)value, dest); break;
            case 94: Write((MeldaRa.ClientGuild)value, dest); break;
            case 95: Write((MeldaRa.GuildSearchResult)value, dest); break;
            case 96: Write((MeldaRa.GuildHqResponse)value, dest); break;
            case 97: Write((MeldaRa.GuildHqData)value, dest); break;
            case 98: Write((MeldaRa.GuildHqFurniture)value, dest); break;
            case 99: Write((MeldaRa.TradeRequest)value, dest); break;
            case 100: Write((MeldaRa.Trade)value, dest); break;
            case 101: Write((MeldaRa.TradeItems)value, dest); break;
            case 102: Write((MeldaRa.Iap.IapProductInvoice)value, dest); break;
            case 103: Write((MeldaRa.GachaRequest)value, dest); break;
            case 104: Write((MeldaRa.GachaResponse)value, dest); break;
            case 105: Write((MeldaRa.GachaResult)value, dest); break;
            case 106: Write((MeldaRa.PlayerItemDef)value, dest); break;
            case 107: Write((MeldaRa.TradeResponse)value, dest); break;
            case 108: Write((MeldaRa.GameEvent)value, dest); break;
            case 109: Write((MeldaRa.ErrorEvent)value, dest); break;
            case 110: Write((MeldaRa.PlayerDebugInfo)value, dest); break;
            case 111: Write((MeldaRa.InfoEvent)value, dest); break;
            case 112: Write((MeldaRa.ClientTrackingEvent)value, dest); break;
            case 113: Write((MeldaRa.CreateGameRequest)value, dest); break;
            case 114: Write((MeldaRa.CreateGameResponse)value, dest); break;
            case 115: Write((MeldaRa.JoinGameRequest)value, dest); break;
            case 116: Write((MeldaRa.JoinGameResponse)value, dest); break;
            case 117: Write((MeldaRa.CardRequest)value, dest); break;
            case 118: Write((MeldaRa.DeckUpdate)value, dest); break;
            case 119: Write((MeldaRa.CardResponse)value, dest); break;
            case 120: Write((MeldaRa.LobbyRequest)value, dest); break;
            case 121: Write((MeldaRa.LobbyResponse)value, dest); break;
            case 122: Write((MeldaRa.ClientGameLobby)value, dest); break;
            case 123: Write((MeldaRa.LobbyMember)value, dest); break;
            case 124: Write((MeldaRa.ChainBonusUpdate)value, dest); break;
            case 125: Write((MeldaRa.CheatRequest)value, dest); break;
            case 126: Write((MeldaRa.MonsterAbilityUsed)value, dest); break;
            case 127: Write((MeldaRa.PlayerItemUpdate)value, dest); break;
            case 128: Write((MeldaRa.ChatHistory)value, dest); break;
            case 129: Write((MeldaRa.ChatMessage)value, dest); break;
            case 130: Write((MeldaRa.ChatHistoryRequest)value, dest); break;
            case 131: Write((MeldaRa.EntityRequest)value, dest); break;
            case 132: Write((MeldaRa.Ecs.EntityActionRequest)value, dest); break;
            // This is the largest key. knownTypes has 134 entries, numbered 0 to 133, so no larger
            // key reaches a case.
            case 133: Write((MeldaRa.EntityResponse)value, dest); break;
            // Any key outside 0..133, such as -1 or 134, reaches this default and throws
            // ArgumentOutOfRangeException naming the key parameter. An unregistered key therefore
            // throws instead of writing nothing.
            default: throw new ArgumentOutOfRangeException(nameof(key));
        }
    }

    /// <summary>
    /// Read-side twin of Serialize. value is the existing instance to merge into, or null to start
    /// fresh. Each case casts it to the key's type and returns what the matching Read overload
    /// produces. The returned object can differ from value, because the Read overload builds a new
    /// instance when given null, so callers must use the return value. A payload written under key
    /// N decodes correctly only through the Read chosen for the same N here.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        // Uses the same dense 0..133 range as Serialize. Casting null to a reference type
        // succeeds, so for reference types a null value passes straight through to Read, which
        // then allocates.
        switch (key)
        {
            // For key 0, Read(BmMessage) below loops over field headers until the current message
            // ends and returns the instance, creating one when value is null.
            case 0: return Read((MeldaRa.BmMessage)value, source);
            // Each cast here assumes value is either null or an instance of the key's type. A
            // value of some other type throws InvalidCastException before source is read.
            case 1: return Read((MeldaRa.AuthenticationRequest)value, source);
            case 2: return Read((MeldaRa.AuthenticationResponse)value, source);
            case 3: return Read((MeldaRa.GameInstallRequest)value, source);
            case 4: return Read((MeldaRa.GameInstall)value, source);
            case 5: return Read((MeldaRa.GameInstallResponse)value, source);
            case 6: return Read((MeldaRa.Account)value, source);
            case 7: return Read((MeldaRa.GameRequest)value, source);
            case 8: return Read((MeldaRa.ClientTileSwap)value, source);
            // Only this case replaces a null value before casting: when value is null,
            // default(Point2D) is cast instead. If Point2D is a value type, this avoids unboxing
            // null, which would throw NullReferenceException, and the default value becomes the
            // starting point that Read fills in.
            case 9: return Read((MeldaRa.Point2D)(value ?? default(MeldaRa.Point2D)), source);
            case 10: return Read((MeldaRa.GameResponse)value, source);
            case 11: return Read((MeldaRa.ClientModels.ClientGame)value, source);
            case 12: return Read((MeldaRa.ClientModels.ClientWave)value, source);
            case 13: return Read((MeldaRa.ClientModels.ClientMonster)value, source);
            case 14: return Read((MeldaRa.ClientModels.ClientBoard)value, source);
            case 15: return Read((MeldaRa.ClientModels.ClientTile)value, source);
            case 16: return Read((MeldaRa.ClientModels.ClientTeam)value, source);
            case 17: return Read((MeldaRa.ClientModels.ClientPlayer)value, source);
            case 18: return Read((MeldaRa.ClientHealthPool)value, source);
            case 19: return Read((MeldaRa.TileUpdates)value, source);
            case 20: return Read((MeldaRa.TileUpdate)value, source);
            case 21: return Read((MeldaRa.DeckData)value, source);
            case 22: return Read((MeldaRa.DeckSlot)value, source);
            case 23: return Read((MeldaRa.DeckSlotCounters)value, source);
            case 24: return Read((MeldaRa.ClientCard)value, source);
            case 25: return Read((MeldaRa.BuffUpdate)value, source);
            case 26: return Read((MeldaRa.ClientModels.ClientBuff)value, source);
            case 27: return Read((MeldaRa.StatsUpdate)value, source);
            case 28: return Read((MeldaRa.HpUpdate)value, source);
            case 29: return Read((MeldaRa.DamageResult)value, source);
            case 30: return Read((MeldaRa.WaveUpdate)value, source);
            case 31: return Read((MeldaRa.GameUpdate)value, source);
            case 32: return Read((MeldaRa.TurnUpdates)value, source);
            case 33: return Read((MeldaRa.TurnUpdate)value, source);
            case 34: return Read((MeldaRa.PlayerStateChange)value, source);
            case 35: return Read((MeldaRa.GameTimeUpdate)value, source);
            case 36: return Read((MeldaRa.GameMessages.QuestResponse)value, source);
            case 37: return Read((MeldaRa.Quests.PlayerQuests)value, source);
            case 38: return Read((MeldaRa.Quests.Quest)value, source);
            case 39: return Read((MeldaRa.Quests.QuestQualification)value, source);
            case 40: return Read((MeldaRa.Quests.BasicQuestObjective)value, source);
            case 41: return Read((MeldaRa.ClientConfirmObjective)value, source);
            case 42: return Read((MeldaRa.Quests.CompleteZoneObjective)value, source);
            case 43: return Read((MeldaRa.Quests.CurrencyObjective)value, source);
            case 44: return Read((MeldaRa.Quests.GamesWonObjective)value, source);
            case 45: return Read((MeldaRa.Quests.MatchObjective)value, source);
            case 46: return Read((MeldaRa.Quests.ObtainCardObjective)value, source);
            case 47: return Read((MeldaRa.Quests.PlayerLevelUpObjective)value, source);
            case 48: return Read((MeldaRa.Quests.PlayGameObjective)value, source);
            case 49: return Read((MeldaRa.Quests.CompleteQuestsObjective)value, source);
            case 50: return Read((MeldaRa.GameMessages.QuestRequest)value, source);
            case 51: return Read((MeldaRa.GameEndResponse)value, source);
            case 52: return Read((MeldaRa.ClientLoot)value, source);
            case 53: return Read((MeldaRa.ClientLootContainer)value, source);
            case 54: return Read((MeldaRa.PlayerItem)value, source);
            case 55: return Read((MeldaRa.Item)value, source);
            case 56: return Read((MeldaRa.GameActionContext)value, source);
            case 57: return Read((MeldaRa.ErrorResponse)value, source);
            case 58: return Read((MeldaRa.PlayerDataRequest)value, source);
            case 59: return Read((MeldaRa.DeckChange)value, source);
            case 60: return Read((MeldaRa.GameSearchSpec)value, source);
            case 61: return Read((MeldaRa.PlayerDataResponse)value, source);
            case 62: return Read((MeldaRa.PlayerData)value, source);
            case 63: return Read((MeldaRa.PlayerMessage)value, source);
            case 64: return Read((MeldaRa.GameInvite)value, source);
            case 65: return Read((MeldaRa.GameMeta)value, source);
            case 66: return Read((MeldaRa.TeamsMeta)value, source);
            case 67: return Read((MeldaRa.TeamMeta)value, source);
            case 68: return Read((MeldaRa.ClientTeamAiSlot)value, source);
            case 69: return Read((MeldaRa.Ecs.SharedEntityPool)value, source);
            case 70: return Read((MeldaRa.Ecs.SharedEntity)value, source);
            case 71: return Read((MeldaRa.Ecs.Group)value, source);
            case 72: return Read((MeldaRa.Ecs.Sequence)value, source);
            case 73: return Read((MeldaRa.Ecs.EncounterDef)value, source);
            case 74: return Read((MeldaRa.Ecs.NewPlayerObjective)value, source);
            case 75: return Read((MeldaRa.Ecs.ObjectiveType)value, source);
            case 76: return Read((MeldaRa.Ecs.ItemReward)value, source);
            case 77: return Read((MeldaRa.Ecs.CompletionCount)value, source);
            case 78: return Read((MeldaRa.Ecs.DeckScoreComponent)value, source);
            case 79: return Read((MeldaRa.Ecs.ClientActionComponent)value, source);
            case 80: return Read((MeldaRa.Ecs.TestFeature)value, source);
            case 81: return Read((MeldaRa.Ecs.AttachedTo)value, source);
            case 82: return Read((MeldaRa.Ecs.TestA)value, source);
            case 83: return Read((MeldaRa.Ecs.TestB)value, source);
            case 84: return Read((MeldaRa.Ecs.Gacha)value, source);
            case 85: return Read((MeldaRa.Ecs.GachaStep)value, source);
            case 86: return Read((MeldaRa.Ecs.TimePeriod)value, source);
            case 87: return Read((MeldaRa.Ecs.CurrencyPrice)value, source);
            case 88: return Read((MeldaRa.Ecs.GachaStepReward)value, source);
            case 89: return Read((MeldaRa.PlayerSearchResult)value, source);
            case 90: return Read((MeldaRa.PlayerMessageResponse)value, source);
            case 91: return Read((MeldaRa.GuildRequest)value, source);
            case 92: return Read((MeldaRa.GuildHqRequest)value, source);
            case 93: return Read((MeldaRa.GuildResponse)value, source);
            case 94: return Read((MeldaRa.ClientGuild)value, source);
            case 95: return Read((MeldaRa.GuildSearchResult)value, source);
            case 96: return Read((MeldaRa.GuildHqResponse)value, source);
            case 97: return Read((MeldaRa.GuildHqData)value, source);
            case 98: return Read((MeldaRa.GuildHqFurniture)value, source);
            case 99: return Read((MeldaRa.TradeRequest)value, source);
            case 100: return Read((MeldaRa.Trade)value, source);
            case 101: return Read((MeldaRa.TradeItems)value, source);
            case 102: return Read((MeldaRa.Iap.IapProductInvoice)value, source);
            case 103: return Read((MeldaRa.GachaRequest)value, source);
            case 104: return Read((MeldaRa.GachaResponse)value, source);
            case 105: return Read((MeldaRa.GachaResult)value, source);
            case 106: return Read((MeldaRa.PlayerItemDef)value, source);
            case 107: return Read((MeldaRa.TradeResponse)value, source);
            case 108: return Read((MeldaRa.GameEvent)value, source);
            case 109: return Read((MeldaRa.ErrorEvent)value, source);
            case 110: return Read((MeldaRa.PlayerDebugInfo)value, source);
            case 111: return Read((MeldaRa.InfoEvent)value, source);
            case 112: return Read((MeldaRa.ClientTrackingEvent)value, source);
            case 113: return Read((MeldaRa.CreateGameRequest)value, source);
            case 114: return Read((MeldaRa.CreateGameResponse)value, source);
            case 115: return Read((MeldaRa.JoinGameRequest)value, source);
            case 116: return Read((MeldaRa.JoinGameResponse)value, source);
            case 117: return Read((MeldaRa.CardRequest)value, source);
            case 118: return Read((MeldaRa.DeckUpdate)value, source);
            case 119: return Read((MeldaRa.CardResponse)value, source);
            case 120: return Read((MeldaRa.LobbyRequest)value, source);
            case 121: return Read((MeldaRa.LobbyResponse)value, source);
            case 122: return Read((MeldaRa.ClientGameLobby)value, source);
            case 123: return Read((MeldaRa.LobbyMember)value, source);
            case 124: return Read((MeldaRa.ChainBonusUpdate)value, source);
            case 125: return Read((MeldaRa.CheatRequest)value, source);
            case 126: return Read((MeldaRa.MonsterAbilityUsed)value, source);
            case 127: return Read((MeldaRa.PlayerItemUpdate)value, source);
            case 128: return Read((MeldaRa.ChatHistory)value, source);
            case 129: return Read((MeldaRa.ChatMessage)value, source);
            case 130: return Read((MeldaRa.ChatHistoryRequest)value, source);
            case 131: return Read((MeldaRa.EntityRequest)value, source);
            case 132: return Read((MeldaRa.Ecs.EntityActionRequest)value, source);
            case 133: return Read((MeldaRa.EntityResponse)value, source);
            // Mirrors the default in Serialize. An unknown key throws before source is touched, so
            // no bytes are consumed from the stream.
            default: throw new ArgumentOutOfRangeException(nameof(key));
        }
    }

    /// <summary>
    /// Writes one BmMessage as a series of protobuf fields into whatever message dest currently has
    /// open. Sub-message properties are written only when non-null, in ascending field number, each
    /// as a length-delimited field that wraps a recursive Write. The scalar fields 100 and 101
    /// follow and are omitted at their default values. Every field number here must match a case in
    /// Read below, or on a round trip the data goes into the wrong property or is discarded by
    /// SkipField.
    /// </summary>
    private static void Write(MeldaRa.BmMessage obj, ProtoWriter dest)
    {
        // Exact type check: a subclass of BmMessage stops here even though it is assignable,
        // because the fields written below are only BmMessage's own. ThrowUnexpectedSubtype
        // receives both the expected type and the actual one.
        if (obj.GetType() != typeof(MeldaRa.BmMessage)) ThrowUnexpectedSubtype(typeof(MeldaRa.BmMessage), obj.GetType());
        // Every sub-message below follows this pattern. Write the field header with
        // WireType.String, which protobuf uses for length-delimited data. StartSubItem returns a
        // token marking where the nested bytes begin, the nested Write fills them, and EndSubItem
        // with the same token closes the item so its length can be recorded. Tokens are closed in
        // reverse order of opening, which the nesting of these calls guarantees. A null property
        // writes nothing and is simply absent on the wire.
        if (obj.AuthenticationRequest != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.AuthenticationRequest, dest); Write(obj.AuthenticationRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        // Nothing limits the envelope to one payload. Every non-null property is written, so a
        // BmMessage with both AuthenticationRequest and AuthenticationResponse set puts fields 1
        // and 2 on the wire.
        if (obj.AuthenticationResponse != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.AuthenticationResponse, dest); Write(obj.AuthenticationResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        // Field numbers jump from 2 to 6 here. Numbers 3 to 5 are never written by this method,
        // and Read has no case for them, so if a stream carries them they are skipped.
        if (obj.GameInstallRequest != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameInstallRequest, dest); Write(obj.GameInstallRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GameInstallResponse != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameInstallResponse, dest); Write(obj.GameInstallResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        // Account is key 6 in knownTypes but field 8 here. Wire field numbers and dispatch keys
        // are separate numberings and must be changed independently.
        if (obj.Account != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.Account, dest); Write(obj.Account, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GameRequest != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameRequest, dest); Write(obj.GameRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        // After field 10 the next written field is 14. Numbers 11 to 13 are unused in both Write
        // and Read.
        if (obj.GameResponse != null) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameResponse, dest); Write(obj.GameResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.BuffUpdate != null) { ProtoWriter.WriteFieldHeader(14, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.BuffUpdate, dest); Write(obj.BuffUpdate, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.StatsUpdate != null) { ProtoWriter.WriteFieldHeader(15, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.StatsUpdate, dest); Write(obj.StatsUpdate, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.WaveUpdate != null) { ProtoWriter.WriteFieldHeader(16, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.WaveUpdate, dest); Write(obj.WaveUpdate, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GameUpdate != null) { ProtoWriter.WriteFieldHeader(17, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameUpdate, dest); Write(obj.GameUpdate, dest); ProtoWriter.EndSubItem(token, dest); }
        // Numbers 18, 20, 21, 23 and 29 are also skipped in both directions.
        if (obj.TileUpdates != null) { ProtoWriter.WriteFieldHeader(19, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.TileUpdates, dest); Write(obj.TileUpdates, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.TurnUpdates != null) { ProtoWriter.WriteFieldHeader(22, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.TurnUpdates, dest); Write(obj.TurnUpdates, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.PlayerStateChange != null) { ProtoWriter.WriteFieldHeader(24, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.PlayerStateChange, dest); Write(obj.PlayerStateChange, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GameTimeUpdate != null) { ProtoWriter.WriteFieldHeader(25, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameTimeUpdate, dest); Write(obj.GameTimeUpdate, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.QuestResponse != null) { ProtoWriter.WriteFieldHeader(26, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.QuestResponse, dest); Write(obj.QuestResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.QuestRequest != null) { ProtoWriter.WriteFieldHeader(27, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.QuestRequest, dest); Write(obj.QuestRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GameEndResponse != null) { ProtoWriter.WriteFieldHeader(28, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameEndResponse, dest); Write(obj.GameEndResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        // GameActionContext is key 56 for dispatch but field 30 on the wire, another case where
        // the two numberings differ.
        if (obj.GameActionContext != null) { ProtoWriter.WriteFieldHeader(30, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameActionContext, dest); Write(obj.GameActionContext, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.ErrorResponse != null) { ProtoWriter.WriteFieldHeader(31, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.ErrorResponse, dest); Write(obj.ErrorResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.PlayerDataRequest != null) { ProtoWriter.WriteFieldHeader(32, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.PlayerDataRequest, dest); Write(obj.PlayerDataRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.PlayerDataResponse != null) { ProtoWriter.WriteFieldHeader(33, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.PlayerDataResponse, dest); Write(obj.PlayerDataResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.PlayerMessage != null) { ProtoWriter.WriteFieldHeader(34, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.PlayerMessage, dest); Write(obj.PlayerMessage, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.PlayerMessageResponse != null) { ProtoWriter.WriteFieldHeader(35, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.PlayerMessageResponse, dest); Write(obj.PlayerMessageResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GuildRequest != null) { ProtoWriter.WriteFieldHeader(36, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GuildRequest, dest); Write(obj.GuildRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GuildResponse != null) { ProtoWriter.WriteFieldHeader(37, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GuildResponse, dest); Write(obj.GuildResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.TradeRequest != null) { ProtoWriter.WriteFieldHeader(38, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.TradeRequest, dest); Write(obj.TradeRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.TradeResponse != null) { ProtoWriter.WriteFieldHeader(39, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.TradeResponse, dest); Write(obj.TradeResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.GameEvent != null) { ProtoWriter.WriteFieldHeader(40, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.GameEvent, dest); Write(obj.GameEvent, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.CreateGameRequest != null) { ProtoWriter.WriteFieldHeader(41, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.CreateGameRequest, dest); Write(obj.CreateGameRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.CreateGameResponse != null) { ProtoWriter.WriteFieldHeader(42, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.CreateGameResponse, dest); Write(obj.CreateGameResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.JoinGameRequest != null) { ProtoWriter.WriteFieldHeader(43, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.JoinGameRequest, dest); Write(obj.JoinGameRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.JoinGameResponse != null) { ProtoWriter.WriteFieldHeader(44, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.JoinGameResponse, dest); Write(obj.JoinGameResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        // The gap from 45 to 48 before field 49, and later 51 to 53 before 54, follows the same
        // rule: neither written here nor read below.
        if (obj.CardRequest != null) { ProtoWriter.WriteFieldHeader(49, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.CardRequest, dest); Write(obj.CardRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.CardResponse != null) { ProtoWriter.WriteFieldHeader(50, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.CardResponse, dest); Write(obj.CardResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        // Field 54 resumes after the unused 51 to 53.
        if (obj.LobbyRequest != null) { ProtoWriter.WriteFieldHeader(54, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.LobbyRequest, dest); Write(obj.LobbyRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.LobbyResponse != null) { ProtoWriter.WriteFieldHeader(55, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.LobbyResponse, dest); Write(obj.LobbyResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.ChainBonusUpdate != null) { ProtoWriter.WriteFieldHeader(56, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.ChainBonusUpdate, dest); Write(obj.ChainBonusUpdate, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.CheatRequest != null) { ProtoWriter.WriteFieldHeader(57, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.CheatRequest, dest); Write(obj.CheatRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.MonsterAbilityUsed != null) { ProtoWriter.WriteFieldHeader(58, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.MonsterAbilityUsed, dest); Write(obj.MonsterAbilityUsed, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.PlayerItemUpdate != null) { ProtoWriter.WriteFieldHeader(59, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.PlayerItemUpdate, dest); Write(obj.PlayerItemUpdate, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.ChatHistory != null) { ProtoWriter.WriteFieldHeader(60, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.ChatHistory, dest); Write(obj.ChatHistory, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.ChatHistoryRequest != null) { ProtoWriter.WriteFieldHeader(61, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.ChatHistoryRequest, dest); Write(obj.ChatHistoryRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        if (obj.EntityRequest != null) { ProtoWriter.WriteFieldHeader(62, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.EntityRequest, dest); Write(obj.EntityRequest, dest); ProtoWriter.EndSubItem(token, dest); }
        // This is the last sub-message field. Numbers 64 to 99 are unused, so the scalar fields at
        // 100 and 101 sit apart from the sub-messages.
        if (obj.EntityResponse != null) { ProtoWriter.WriteFieldHeader(63, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.EntityResponse, dest); Write(obj.EntityResponse, dest); ProtoWriter.EndSubItem(token, dest); }
        // The enum is written as a varint of its int value, and only when it differs from
        // default(BmMessageType), which is the enum's zero value. A message whose type is the zero
        // member carries no field 100, and Read then leaves BmMessageType as a new instance starts
        // it. A negative enum value cast to int takes ten bytes under protobuf's int32 varint
        // rules.
        if (obj.BmMessageType != default(MeldaRa.BmMessageType)) { ProtoWriter.WriteFieldHeader(100, WireType.Variant, dest); ProtoWriter.WriteInt32((int)obj.BmMessageType, dest); }
        // ServerTime is a double written as 8 fixed bytes (WireType.Fixed64 with WriteDouble), and
        // only when it compares unequal to 0. Both 0.0 and -0.0 compare equal to 0 and are
        // omitted, while NaN compares unequal and is written. A time of -0.0 therefore reads back
        // as whatever a fresh instance holds.
        if (obj.ServerTime != 0) { ProtoWriter.WriteFieldHeader(101, WireType.Fixed64, dest); ProtoWriter.WriteDouble(obj.ServerTime, dest); }
    }

    /// <summary>
    /// Reads one BmMessage from source, merging into obj when it is non-null and building a new one
    /// otherwise, and never returns null. It stops when ReadFieldHeader reports no further field:
    /// at top level that is the end of the stream, and inside a sub-item it is the end of that
    /// item's length. Each known field number either reads a scalar or recurses into the matching
    /// Read overload within a sub-item; every other number is skipped.
    /// </summary>
    private static MeldaRa.BmMessage Read(MeldaRa.BmMessage obj, ProtoReader source)
    {
        // Declared outside the loop because the loop condition both assigns and tests it.
        int field;
        // ReadFieldHeader returns the next field number, or 0 when the current message or sub-item
        // has no more bytes. Any positive number enters the body, so an unknown field is handled
        // by the default case and does not end the loop.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // The instance is created only on the first field, not before the loop, so an obj
            // supplied by the caller is reused and merged into. NoteObject registers a newly built
            // instance with source before any nested Read below runs.
            if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.BmMessage(), source);
            // Field numbers here match the ones Write uses above. A number that appears several
            // times in the stream is processed again at each occurrence.
            switch (field)
            {
                // Each sub-message case opens a sub-item, which confines source to that item's
                // length so the nested Read's loop stops at the item's end. The nested Read is
                // handed the property's current value, so on a second occurrence of field 1 it
                // starts from what the first produced, while a first occurrence starts from null.
                // EndSubItem with the same token then returns source to the enclosing BmMessage.
                case 1: { SubItemToken token = ProtoReader.StartSubItem(source); obj.AuthenticationRequest = Read(obj.AuthenticationRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 2: { SubItemToken token = ProtoReader.StartSubItem(source); obj.AuthenticationResponse = Read(obj.AuthenticationResponse, source); ProtoReader.EndSubItem(token, source); break; }
                // Field 6 directly follows 2. Numbers 3 to 5 have no case and fall to SkipField,
                // matching their absence in Write.
                case 6: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameInstallRequest = Read(obj.GameInstallRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 7: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameInstallResponse = Read(obj.GameInstallResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 8: { SubItemToken token = ProtoReader.StartSubItem(source); obj.Account = Read(obj.Account, source); ProtoReader.EndSubItem(token, source); break; }
                case 9: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameRequest = Read(obj.GameRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 10: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameResponse = Read(obj.GameResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 14: { SubItemToken token = ProtoReader.StartSubItem(source); obj.BuffUpdate = Read(obj.BuffUpdate, source); ProtoReader.EndSubItem(token, source); break; }
                case 15: { SubItemToken token = ProtoReader.StartSubItem(source); obj.StatsUpdate = Read(obj.StatsUpdate, source); ProtoReader.EndSubItem(token, source); break; }
                case 16: { SubItemToken token = ProtoReader.StartSubItem(source); obj.WaveUpdate = Read(obj.WaveUpdate, source); ProtoReader.EndSubItem(token, source); break; }
                case 17: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameUpdate = Read(obj.GameUpdate, source); ProtoReader.EndSubItem(token, source); break; }
                case 19: { SubItemToken token = ProtoReader.StartSubItem(source); obj.TileUpdates = Read(obj.TileUpdates, source); ProtoReader.EndSubItem(token, source); break; }
                case 22: { SubItemToken token = ProtoReader.StartSubItem(source); obj.TurnUpdates = Read(obj.TurnUpdates, source); ProtoReader.EndSubItem(token, source); break; }
                case 24: { SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerStateChange = Read(obj.PlayerStateChange, source); ProtoReader.EndSubItem(token, source); break; }
                case 25: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameTimeUpdate = Read(obj.GameTimeUpdate, source); ProtoReader.EndSubItem(token, source); break; }
                case 26: { SubItemToken token = ProtoReader.StartSubItem(source); obj.QuestResponse = Read(obj.QuestResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 27: { SubItemToken token = ProtoReader.StartSubItem(source); obj.QuestRequest = Read(obj.QuestRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 28: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameEndResponse = Read(obj.GameEndResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 30: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameActionContext = Read(obj.GameActionContext, source); ProtoReader.EndSubItem(token, source); break; }
                case 31: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ErrorResponse = Read(obj.ErrorResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 32: { SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerDataRequest = Read(obj.PlayerDataRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 33: { SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerDataResponse = Read(obj.PlayerDataResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 34: { SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerMessage = Read(obj.PlayerMessage, source); ProtoReader.EndSubItem(token, source); break; }
                case 35: { SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerMessageResponse = Read(obj.PlayerMessageResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 36: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GuildRequest = Read(obj.GuildRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 37: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GuildResponse = Read(obj.GuildResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 38: { SubItemToken token = ProtoReader.StartSubItem(source); obj.TradeRequest = Read(obj.TradeRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 39: { SubItemToken token = ProtoReader.StartSubItem(source); obj.TradeResponse = Read(obj.TradeResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 40: { SubItemToken token = ProtoReader.StartSubItem(source); obj.GameEvent = Read(obj.GameEvent, source); ProtoReader.EndSubItem(token, source); break; }
                case 41: { SubItemToken token = ProtoReader.StartSubItem(source); obj.CreateGameRequest = Read(obj.CreateGameRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 42: { SubItemToken token = ProtoReader.StartSubItem(source); obj.CreateGameResponse = Read(obj.CreateGameResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 43: { SubItemToken token = ProtoReader.StartSubItem(source); obj.JoinGameRequest = Read(obj.JoinGameRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 44: { SubItemToken token = ProtoReader.StartSubItem(source); obj.JoinGameResponse = Read(obj.JoinGameResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 49: { SubItemToken token = ProtoReader.StartSubItem(source); obj.CardRequest = Read(obj.CardRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 50: { SubItemToken token = ProtoReader.StartSubItem(source); obj.CardResponse = Read(obj.CardResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 54: { SubItemToken token = ProtoReader.StartSubItem(source); obj.LobbyRequest = Read(obj.LobbyRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 55: { SubItemToken token = ProtoReader.StartSubItem(source); obj.LobbyResponse = Read(obj.LobbyResponse, source); ProtoReader.EndSubItem(token, source); break; }
                case 56: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ChainBonusUpdate = Read(obj.ChainBonusUpdate, source); ProtoReader.EndSubItem(token, source); break; }
                case 57: { SubItemToken token = ProtoReader.StartSubItem(source); obj.CheatRequest = Read(obj.CheatRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 58: { SubItemToken token = ProtoReader.StartSubItem(source); obj.MonsterAbilityUsed = Read(obj.MonsterAbilityUsed, source); ProtoReader.EndSubItem(token, source); break; }
                case 59: { SubItemToken token = ProtoReader.StartSubItem(source); obj.PlayerItemUpdate = Read(obj.PlayerItemUpdate, source); ProtoReader.EndSubItem(token, source); break; }
                case 60: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ChatHistory = Read(obj.ChatHistory, source); ProtoReader.EndSubItem(token, source); break; }
                case 61: { SubItemToken token = ProtoReader.StartSubItem(source); obj.ChatHistoryRequest = Read(obj.ChatHistoryRequest, source); ProtoReader.EndSubItem(token, source); break; }
                case 62: { SubItemToken token = ProtoReader.StartSubItem(source); obj.EntityRequest = Read(obj.EntityRequest, source); ProtoReader.EndSubItem(token, source); break; }
                // This is the last sub-message case. Numbers 64 to 99 have no case and are skipped
                // like every other gap.
                case 63: { SubItemToken token = ProtoReader.StartSubItem(source); obj.EntityResponse = Read(obj.EntityResponse, source); ProtoReader.EndSubItem(token, source); break; }
                // The raw int32 is cast to the enum with no range check. Any integer the stream
                // carries is stored as is, including one with no named enum member.
                case 100: obj.BmMessageType = (MeldaRa.BmMessageType)source.ReadInt32(); break;
                // Reads the 8-byte double written as Fixed64 field 101. A repeated field 101
                // overwrites the earlier value, so the last one in the stream wins.
                case 101: obj.ServerTime = source.ReadDouble(); break;
                // Every unmatched field number, including the gap numbers noted above, is consumed
                // by SkipField so the loop continues at the next header. The skipped data is not
                // kept on obj, so writing this object back out leaves it out.
                default: source.SkipField(); break;
            }
        }
        // Covers a message with no fields at all: the loop body never ran, so obj is still null if
        // the caller passed null. For example, an empty input read with obj null returns a fresh
        // BmMessage whose properties are whatever its constructor sets. An empty sub-item
        // therefore still yields a non-null instance.
        if (obj == null) ProtoReader.NoteObject(obj = new MeldaRa.BmMessage(), source);
        // Returns either the caller's obj, now updated, or the instance built above. Deserialize
        // passes it back to its caller as object.
        return obj;
    }
}
