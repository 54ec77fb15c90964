/*
 * Join stages numbered by list position 0 to 5; Queue is the default.
 */
namespace MeldaRa
{
	public enum JoinGameStage
	{
		Queue,
		Join,
		Start,
		Accept,
		Create,
		Response
	}
}
