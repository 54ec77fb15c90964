/*
 * Serializes a Quest into protocol buffer wire format by hand, for a TypeModel subclass that is
 * split across partial files. The single Write method emits fields in ascending tag order from 1
 * to 41, and skips any value equal to zero, false, null or one chosen enum member, so a reader has
 * to supply those values itself. Two enums go through explicit switch tables to fixed wire
 * numbers, while the two day-of-week fields are written as raw integers. Each objective list
 * becomes a run of nested messages, and the contents of each nested message are written by other
 * Write overloads of this class on the same ProtoWriter.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using FunEnums = MeldaRa;
using MeldaRa.Quests;

public sealed partial class GameDataSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Each field is written as a header (the tag built from the field number and wire type)
	/// followed by the value. The header has to come first, because WriteInt32, WriteString and
	/// WriteBoolean encode the value to match the pending header. Nothing is written for the object
	/// itself, so the caller owns any outer framing.
	/// </summary>
	private static void Write(MeldaRa.Quests.Quest instance, ProtoWriter writer) {
		// The check compares exact types, so a subclass of Quest is rejected here rather than
		// losing the fields this method does not know about.
		if(instance.GetType() != typeof(MeldaRa.Quests.Quest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(MeldaRa.Quests.Quest), instance.GetType());
		// FunEnums is an alias for the MeldaRa namespace, so FunEnums.QuestType and
		// MeldaRa.QuestType name the same type.
		FunEnums.QuestType questType = instance.questType;
		// Scheduled, the enum's default, is omitted entirely, so the reader must fall back to
		// Scheduled when field 1 is missing.
		if(questType != MeldaRa.QuestType.Scheduled)
		{
			// The header is written before the switch, so the value the switch picks always lands
			// under tag 1 with varint encoding. For example, tag 1 with wire type 0 gives the
			// single key byte 0x08.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			// The wire numbers are fixed by this table and do not depend on the enum's underlying
			// values. For example, PVCFriendly is written as 2 whatever its numeric value is in
			// the enum, so reordering the enum does not change the output, but adding a member
			// requires a new case.
			switch(questType)
			{
			case MeldaRa.QuestType.PVC:
				ProtoWriter.WriteInt32(0, writer);
				break;
			case MeldaRa.QuestType.PVCAI:
				ProtoWriter.WriteInt32(1, writer);
				break;
			case MeldaRa.QuestType.PVCFriendly:
				ProtoWriter.WriteInt32(2, writer);
				break;
			case MeldaRa.QuestType.Scheduled: ProtoWriter.WriteInt32(3, writer); break;
			case MeldaRa.QuestType.ScheduledDayOfWeek: ProtoWriter.WriteInt32(4, writer); break;
			case MeldaRa.QuestType.Other: ProtoWriter.WriteInt32(5, writer); break;
			// An enum value with no case, such as an integer cast to QuestType, makes
			// ThrowEnumException throw instead of writing an unmapped number. By this point the
			// field header is already written.
			default:
				ProtoWriter.ThrowEnumException(writer, questType);
				break;
			}
		}
		// num holds the field number for some scalar fields and is reassigned before each use.
		// Changing it without changing the matching WriteFieldHeader would write the value under
		// the wrong tag.
		int field__duration_in_hours = instance.DurationInHours, num = 2;
		// Only non-zero durations are written. A negative value still goes out as an int32 varint,
		// which protobuf encodes by sign extension to ten bytes.
		if(field__duration_in_hours != 0)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(field__duration_in_hours, writer);
		}
		string field_id = instance.Id;
		// Strings are skipped only when null. An empty string is non-null, so it is still written
		// as a field with length zero, and a reader can tell it apart from a missing one.
		if(field_id != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(field_id, writer);
		}
		string field_name = instance.Name;
		if(field_name != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(field_name, writer);
		}
		string field_description = instance.Description;
		if(field_description != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(field_description, writer);
		}
		string field_start_time = instance.StartTime;
		if(field_start_time != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			ProtoWriter.WriteString(field_start_time, writer);
		}
		string field_end_time = instance.EndTime;
		if(field_end_time != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(field_end_time, writer);
		}
		bool field_is_completed = instance.IsCompleted;
		num = 8;
		// Booleans are written only when true. A false value produces no bytes, so it comes back
		// as the reader's default.
		if(field_is_completed)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(field_is_completed, writer);
		}
		string field_completed_at = instance.CompletedAt;
		if(field_completed_at != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
			ProtoWriter.WriteString(field_completed_at, writer);
		}
		FunEnums.QuestCategory category = instance.Category;
		// None, the default, is omitted like Scheduled above. Basic through Colosseum map to 0 to 8
		// in order, and the enum's other members follow from 9.
		if(category != MeldaRa.QuestCategory.None)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			// This switch writes under tag 10 the same way the QuestType switch writes under tag
			// 1. For example, Daily gives the key byte 0x50, which is (10 << 3) | 0, followed by
			// the value byte 0x02.
			switch(category)
			{
			case MeldaRa.QuestCategory.Basic:
				ProtoWriter.WriteInt32(0, writer);
				break;
			case MeldaRa.QuestCategory.Newcomer:
				ProtoWriter.WriteInt32(1, writer);
				break;
			case MeldaRa.QuestCategory.Daily:
				ProtoWriter.WriteInt32(2, writer);
				break;
			case MeldaRa.QuestCategory.Progression:
				ProtoWriter.WriteInt32(3, writer);
				break;
			case MeldaRa.QuestCategory.Special:
				ProtoWriter.WriteInt32(4, writer);
				break;
			case MeldaRa.QuestCategory.Epic:
				ProtoWriter.WriteInt32(5, writer);
				break;
			case MeldaRa.QuestCategory.QuestLine:
				ProtoWriter.WriteInt32(6, writer);
				break;
			case MeldaRa.QuestCategory.Tutorial:
				ProtoWriter.WriteInt32(7, writer);
				break;
			case MeldaRa.QuestCategory.Colosseum:
				ProtoWriter.WriteInt32(8, writer);
				break;
			case MeldaRa.QuestCategory.None: ProtoWriter.WriteInt32(9, writer); break;
			case MeldaRa.QuestCategory.Book: ProtoWriter.WriteInt32(10, writer); break;
			case MeldaRa.QuestCategory.Chapter: ProtoWriter.WriteInt32(11, writer); break;
			case MeldaRa.QuestCategory.Battle: ProtoWriter.WriteInt32(12, writer); break;
			case MeldaRa.QuestCategory.Story: ProtoWriter.WriteInt32(13, writer); break;
			case MeldaRa.QuestCategory.Zone: ProtoWriter.WriteInt32(14, writer); break;
			case MeldaRa.QuestCategory.Any: ProtoWriter.WriteInt32(15, writer); break;
			case MeldaRa.QuestCategory.Task: ProtoWriter.WriteInt32(16, writer); break;
			case MeldaRa.QuestCategory.Event: ProtoWriter.WriteInt32(17, writer); break;
			case MeldaRa.QuestCategory.Category: ProtoWriter.WriteInt32(18, writer); break;
			case MeldaRa.QuestCategory.Encounter: ProtoWriter.WriteInt32(19, writer); break;
			case MeldaRa.QuestCategory.PveBattle: ProtoWriter.WriteInt32(20, writer); break;
			case MeldaRa.QuestCategory.Quest: ProtoWriter.WriteInt32(21, writer); break;
			case MeldaRa.QuestCategory.StoryCategory: ProtoWriter.WriteInt32(22, writer); break;
			case MeldaRa.QuestCategory.SubCategory: ProtoWriter.WriteInt32(23, writer); break;
			case MeldaRa.QuestCategory.ZoneIntro: ProtoWriter.WriteInt32(24, writer); break;
			// As with QuestType, a category value with no case throws after the tag-10 header has
			// already gone out.
			default:
				ProtoWriter.ThrowEnumException(writer, category);
				break;
			}
		}
		string field_parent_id = instance.ParentId;
		if(field_parent_id != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(field_parent_id, writer);
		}
		string field_encounter_name = instance.EncounterName;
		if(field_encounter_name != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			ProtoWriter.WriteString(field_encounter_name, writer);
		}
		// Order is omitted only at zero, so a quest with an explicit order of zero cannot be told
		// apart from one that has no order set.
		int field_order = instance.Order;
		num = 13;
		if(field_order != 0)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(field_order, writer);
		}
		bool field_auto_generated = instance.AutoGenerated;
		num = 14;
		if(field_auto_generated)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(field_auto_generated, writer);
		}
		string field_display_name = instance.DisplayName;
		if(field_display_name != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
			ProtoWriter.WriteString(field_display_name, writer);
		}
		FunEnums.QuestDayOfWeek field_day_of_week = instance.DayOfWeek;
		num = 16;
		// Unlike the two switch-mapped enums, DayOfWeek uses Sunday as its skip value, and any
		// other value is cast straight to Int32. The wire number therefore equals the enum's
		// underlying value, and the value is not checked against the defined members.
		if(field_day_of_week != MeldaRa.QuestDayOfWeek.Sunday)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32((Int32) field_day_of_week, writer);
		}
		bool field__rewards_collected = instance.RewardsCollected;
		num = 17;
		if(field__rewards_collected)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(field__rewards_collected, writer);
		}
		int field_deck_score_required = instance.DeckScoreRequired;
		num = 18;
		if(field_deck_score_required != 0)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(field_deck_score_required, writer);
		}
		string field_event_id = instance.EventId;
		if(field_event_id != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
			ProtoWriter.WriteString(field_event_id, writer);
		}
		// Each list maps to one repeated field number, from 20 through 37, with tag 35 taken by
		// Group. A null list and an empty list both write nothing, so a reader sees no difference
		// between them.
		List<MeldaRa.Quests.OtherQuestQualification> field_other_quest_qualifications = instance.OtherQuestQualifications;
		if(field_other_quest_qualifications != null)
		{
			// Elements are written in list order, each as its own length-delimited field instead
			// of a single packed block. For example, tag 20 gives the key (20 << 3) | 2 = 162,
			// which is encoded as the two varint bytes 0xA2 0x01.
			foreach(MeldaRa.Quests.OtherQuestQualification q in field_other_quest_qualifications)
			{
				ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
				// StartSubItem has to follow a header with WireType.String and be paired with
				// EndSubItem using the same token. Between the two calls the nested message is
				// written, and ProtoWriter then sets its length prefix when the sub-item is
				// closed.
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				// Overload resolution on the element type picks the matching Write method of this
				// partial class, and that method writes the element's own fields into the open
				// sub-item.
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.CardLevelUpObjective> field_card_level_up_objectives = instance.CardLevelUpObjectives;
		if(field_card_level_up_objectives != null)
		{
			foreach(MeldaRa.Quests.CardLevelUpObjective q in field_card_level_up_objectives)
			{
				ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// The element type here comes from the MeldaRa namespace rather than MeldaRa.Quests, but
		// it is framed under tag 22 in the same way as the other lists.
		List<MeldaRa.ClientConfirmObjective> field_client_confirm_objectives = instance.ClientConfirmObjectives;
		if(field_client_confirm_objectives != null)
		{
			foreach(MeldaRa.ClientConfirmObjective q in field_client_confirm_objectives)
			{
				ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.CompleteZoneObjective> field_complete_zone_objectives = instance.CompleteZoneObjectives;
		if(field_complete_zone_objectives != null)
		{
			foreach(MeldaRa.Quests.CompleteZoneObjective q in field_complete_zone_objectives)
			{
				ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.CurrencyObjective> field_currency_objectives = instance.CurrencyObjectives;
		if(field_currency_objectives != null)
		{
			foreach(MeldaRa.Quests.CurrencyObjective q in field_currency_objectives)
			{
				ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.GamesWonObjective> field_games_won_objectives = instance.GamesWonObjectives;
		if(field_games_won_objectives != null)
		{
			foreach(MeldaRa.Quests.GamesWonObjective q in field_games_won_objectives)
			{
				ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.HelpFriendObjective> field_help_friend_objectives = instance.HelpFriendObjectives;
		if(field_help_friend_objectives != null)
		{
			foreach(MeldaRa.Quests.HelpFriendObjective q in field_help_friend_objectives)
			{
				ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.KillObjective> field_kill_objectives = instance.KillObjectives;
		if(field_kill_objectives != null)
		{
			foreach(MeldaRa.Quests.KillObjective q in field_kill_objectives)
			{
				ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.MatchObjective> field_match_objectives = instance.MatchObjectives;
		if(field_match_objectives != null)
		{
			foreach(MeldaRa.Quests.MatchObjective q in field_match_objectives)
			{
				ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.ObtainCardObjective> field_obtain_card_objectives = instance.ObtainCardObjectives;
		if(field_obtain_card_objectives != null)
		{
			foreach(MeldaRa.Quests.ObtainCardObjective q in field_obtain_card_objectives)
			{
				ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.PlayerLevelUpObjective> field_player_level_up_objectives = instance.PlayerLevelUpObjectives;
		if(field_player_level_up_objectives != null)
		{
			foreach(MeldaRa.Quests.PlayerLevelUpObjective q in field_player_level_up_objectives)
			{
				ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.PlayGameObjective> field_play_game_objectives = instance.PlayGameObjectives;
		if(field_play_game_objectives != null)
		{
			foreach(MeldaRa.Quests.PlayGameObjective q in field_play_game_objectives)
			{
				ProtoWriter.WriteFieldHeader(31, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.UseGroupFinderObjective> field_use_group_finder_objectives = instance.UseGroupFinderObjectives;
		if(field_use_group_finder_objectives != null)
		{
			foreach(MeldaRa.Quests.UseGroupFinderObjective q in field_use_group_finder_objectives)
			{
				ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.WinGuildBattleObjective> field_win_guild_battle_objectives = instance.WinGuildBattleObjectives;
		if(field_win_guild_battle_objectives != null)
		{
			foreach(MeldaRa.Quests.WinGuildBattleObjective q in field_win_guild_battle_objectives)
			{
				ProtoWriter.WriteFieldHeader(33, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.CompleteQuestsObjective> field_complete_quests_objectives = instance.CompleteQuestsObjectives;
		if(field_complete_quests_objectives != null)
		{
			foreach(MeldaRa.Quests.CompleteQuestsObjective q in field_complete_quests_objectives)
			{
				ProtoWriter.WriteFieldHeader(34, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Group sits between two list fields so that tags stay in ascending order. Moving it would
		// still give valid protobuf, but the output would no longer be in canonical field order.
		string field__group = instance.Group;
		if(field__group != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(35, WireType.String, writer);
			ProtoWriter.WriteString(field__group, writer);
		}
		// Tags 36 and 37 go back to the repeated sub-message pattern used for tags 20 to 34.
		List<MeldaRa.Quests.ReinforceGuildBattlesObjective> field_reinforce_guild_battles_objectives = instance.ReinforceGuildBattlesObjectives;
		if(field_reinforce_guild_battles_objectives != null)
		{
			foreach(MeldaRa.Quests.ReinforceGuildBattlesObjective q in field_reinforce_guild_battles_objectives)
			{
				ProtoWriter.WriteFieldHeader(36, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<MeldaRa.Quests.LoginObjective> field_login_objectives = instance.LoginObjectives;
		if(field_login_objectives != null)
		{
			foreach(MeldaRa.Quests.LoginObjective q in field_login_objectives)
			{
				ProtoWriter.WriteFieldHeader(37, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(q, writer);
				GameDataSerializer.Write(q, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Tags 38 to 40 are three flags, each written only when true, so all three false adds no
		// bytes.
		bool field_has_progress = instance.HasProgress;
		num = 38;
		if(field_has_progress)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(field_has_progress, writer);
		}
		bool field_is_daily = instance.IsDaily;
		num = 39;
		if(field_is_daily)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(field_is_daily, writer);
		}
		bool field_is_test = instance.IsTest;
		num = 40;
		if(field_is_test)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(field_is_test, writer);
		}
		// This field follows the same rule as DayOfWeek above. It is omitted at its starting value,
		// and otherwise the raw enum value is written without validation.
		FunEnums.QuestDayOfWeek field_last_day_updated = instance.LastDayUpdated;
		num = 41;
		// This field's skip value is EveryDay, while DayOfWeek at tag 16 uses Sunday. The two skip
		// rules are independent, so changing one enum member does not affect the other field.
		if(field_last_day_updated != MeldaRa.QuestDayOfWeek.EveryDay)
		{
			ProtoWriter.WriteFieldHeader(num, WireType.Variant, writer);
			// The cast writes the raw underlying value, so a reader has to cast it back to
			// QuestDayOfWeek. No ThrowEnumException check guards this field.
			ProtoBuf.ProtoWriter.WriteInt32((Int32) field_last_day_updated, writer);
		}
	}
}
