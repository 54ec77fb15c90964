namespace GalnoVex
{
    /// <summary>
    /// The step of the game's load that failed.
    /// </summary>
    public enum GameLoadErrorType
    {
        Connect,
        Login,
        DownloadStaticData,
        LoadAssetFromBundle
    }
}
