/*
 * Tracking event kinds with implicit values 0 to 7; GameLoading is the default.
 */
namespace MeldaRa
{
    public enum ClientTrackingEventType
    {
        GameLoading,
        Authenticated,
        Connected,
        LoadScene,
        ScreenTransition,
        ConnectEvent,
        Scene,
        ScreenChange
    }
}
