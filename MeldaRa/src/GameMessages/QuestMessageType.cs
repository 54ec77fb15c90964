/*
 * Quest message kinds are implicit ordinals from 0 (CurrencyObjective) to 22 (GetPlayerQuests), so
 * inserting or reordering a member renumbers every member after it.
 */
namespace MeldaRa.GameMessages {
	public enum QuestMessageType {
		CurrencyObjective,
		KillObjective,
		MatchObjective,
		GamesWonObjective,
		QuestCompleted,
		QuestList,
		QuestUpdated,
        ClientConfirmObjective,
        CompleteQuest,
        CollectTaskReward,
        IncrementObjective,
        ACCEPTABLE_MATCH,
        ACCESS_LEVEL_UPDATE,
        ACCESS_LEVEL_ERROR,
        ACCEPTED_BOX,
        COMPLETION,
        STATUS_UPDATE,
        VERIFY_LICENCE_OR_LEVEL,
        APPEND_QUEST_BOARD_CONTEXT,
        TURN_OVER_BOARD,
        GAME_CONTENT,
        REFRESH_PORTAL,
        /// <summary>
        /// Shares its name with PlayerDataRequestType.GetPlayerQuests, which is 6 there; the two
        /// enums are numbered independently.
        /// </summary>
        GetPlayerQuests
	}
}
