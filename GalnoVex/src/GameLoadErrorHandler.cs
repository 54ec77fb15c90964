using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// Reports a failure while the game loads: logs it and tells the player in a popup. After a
    /// fatal error the load goes no further: its popup has only an OK that closes it.
    /// </summary>
    public class GameLoadErrorHandler
    {
        private static GameLoadErrorHandler instance;

        public static GameLoadErrorHandler Instance
        {
            get { return instance ?? (instance = new GameLoadErrorHandler()); }
        }

        public void HandleError(GameLoadErrorType errorType, string message, bool fatal)
        {
            string logLine = string.Format("Game load error {0}{1}: {2}", errorType, fatal ? " (fatal)" : string.Empty, message);
            if (fatal)
            {
                Debug.LogError(logLine);
                PopupManager.Instance.CreatePopup("ERROR", message, null, false, null, null, "OK", true);
            }
            else
            {
                Debug.LogWarning(logLine);
                PopupManager.Instance.CreatePopup("WARNING", message, null, false);
            }
        }
    }
}
