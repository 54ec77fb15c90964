/*
 * Authentication kinds numbered 0 to 3; Ios comes after the unknown marker, so Ios is 3.
 */
namespace MeldaRa
{
    public enum AuthenticationType
    {
        InstallId,
        Facebook,
        AuthenticationTypeUnknown,
        Ios
    }
}
