namespace GalnoVex
{
    /// <summary>
    /// State that lives as long as one connection; ClientContext makes a new one for every login,
    /// carrying over only the dev panel's ForceIapInvalidation.
    /// </summary>
    public class ConnectionScope
    {
        /// <summary>
        /// Debug builds only: purchases are sent as debug purchases, which the server refuses to
        /// validate.
        /// </summary>
        public bool ForceIapInvalidation;

        public string MostRecentlyPlayedGameName { get; private set; }

        public bool UsedGroupFinder { get; private set; }

        public void SetMostRecentlyPlayedGameName(string gameName)
        {
            MostRecentlyPlayedGameName = gameName;
        }

        public void SetUsedGroupFinder(bool usedGroupFinder)
        {
            UsedGroupFinder = usedGroupFinder;
        }
    }
}
