namespace GalnoVex
{
	/// <summary>
	/// Tabs of the chat window; the value is the tab's index in its TabSelectorController.
	/// </summary>
	public enum ChatTabType
	{
		Chat,
		Guild
	}
}
