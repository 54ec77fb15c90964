/*
 * Two event kinds; ErrorEvent is 0, so unset values read as ErrorEvent.
 */
namespace MeldaRa
{
    public enum EventType
    {
        ErrorEvent,
        Analytics
    }
}
