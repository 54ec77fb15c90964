namespace GalnoVex
{
	public delegate void OnActivityCompleteDelegate();

	/// <summary>
	/// One step a BoardActivityQueue runs: BeginActivity starts it, and the queue starts the next
	/// step once IsComplete is true.
	/// </summary>
	public interface IBoardActivity
	{
		bool IsComplete { get; }

		void BeginActivity();
	}
}
