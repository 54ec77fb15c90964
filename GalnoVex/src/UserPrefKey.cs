namespace GalnoVex
{
    /// <summary>
    /// The player's on/off preferences; the member's name is the PlayerPrefs key.
    /// </summary>
    public enum UserPrefKey
    {
        PrologueViewed,
        MuteMusic,
        MuteFx,
        ForceIapInvalidation
    }
}
