namespace GalnoVex
{
    /// <summary>
    /// Where the settings screen was opened from; only the menu offers renaming.
    /// </summary>
    public enum SettingsMode
    {
        Menu,
        Battle
    }
}
