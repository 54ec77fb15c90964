namespace MeldaRa.GameMessages {
	/// <summary>
	/// Numbering is positional, so new message types go at the end.
	/// </summary>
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
        IncrementObjective
	}
}
