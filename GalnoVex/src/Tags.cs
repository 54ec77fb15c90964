namespace GalnoVex
{
    /// <summary>
    /// GameObject tags the code looks objects up by.
    /// </summary>
    public static class Tags
    {
        public const string UIForegroundCanvas = "UIForegroundCanvas";
        public const string UIBoardParticlesCanvas = "UIBoardParticlesCanvas";
    }
}
