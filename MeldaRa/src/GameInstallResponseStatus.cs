/*
 * Install response outcomes with implicit values 0 to 10; Success is 0, so an unset status reads
 * as success, and adding a member mid-list renumbers every member after it.
 */
namespace MeldaRa
{
    public enum GameInstallResponseStatus
    {
        Success,
        NickNameExists,
        InvalidNickName,
        AlreadyLinked,
        LinkedAccountNotFound,
        FacebookAuthFailed,
        FailureGameNotFound,
        FailureUserNotFound,
        FailureAccessDenied,
        HashMismatch,
        FailureClientCompatibility
    }
}
