namespace GalnoVex
{
    public static class MiscExtensions
    {
        /// <summary>
        /// The name shown for a story zone, e.g. "ZONE 2-3".
        /// </summary>
        public static string GetZoneName(int chapterNumber, int zoneNumber)
        {
            return string.Format("ZONE {0}-{1}", chapterNumber, zoneNumber);
        }
    }
}
