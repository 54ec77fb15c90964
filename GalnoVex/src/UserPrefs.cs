using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// The player's on/off preferences, kept in PlayerPrefs as 1 or 0.
    /// </summary>
    public static class UserPrefs
    {
        public static bool GetBool(UserPrefKey key, bool defaultValue = false)
        {
            return PlayerPrefs.GetInt(key.ToString(), defaultValue ? 1 : 0) != 0;
        }

        public static void SetBool(UserPrefKey key, bool value)
        {
            PlayerPrefs.SetInt(key.ToString(), value ? 1 : 0);
        }
    }
}
