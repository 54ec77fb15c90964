/*
 * Online status numbered 0 to 2; Online is 0, so an unset value reads as online.
 */
namespace MeldaRa
{
    public enum OnlineStatus
    {
        Online,
        Offline,
        OnlineStatusUnknown
    }
}
