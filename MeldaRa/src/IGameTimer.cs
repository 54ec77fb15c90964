/*
 * Interface of three methods, each returning a time in seconds as a double.
 */
namespace MeldaRa
{
	public interface IGameTimer
	{
		double Seconds();
		double SecondsUntilSwap(double nextSwapAt);
		double SecondsUntilTurnExpires(double turnExpiresAt);
	}

}
