/*
 * Game flow outcomes numbered 0 to 7; Success is 0, so a default value reports success.
 */
namespace MeldaRa
{
    public enum GameFlowStatus
    {
        Success,
        PlayerGameExists,
        GameNotFound,
        GameAlreadyStarted,
        MatchNotFound,
        PermissionDenied,
        AiSlotNotFilled,
        AiSlotAlreadyFilled
    }
}
