/*
 * Platforms numbered from 0; Windows is 0, so an unset value reads as Windows.
 */
namespace MeldaRa
{
    public enum ClientPlatform
    {
        Windows,
        Android,
        Ios,
        Other
    }
}
