/*
 * Names install account commands, numbered implicitly from Create at 0 up to AddNew at 10, so an
 * unset value reads as Create.
 */
namespace MeldaRa
{
    /// <summary>
    /// Install account commands.
    /// </summary>
    public enum GameInstallCommand
    {
        Create,
        LinkAccount,
        UnlinkAccount,
        SetNickName,
        GetLinkedAccount,
        StartRequest,
        ChunkSend,
        ChunkReceived,
        FinishInstallRequest,
        FinishInstallAck,
        AddNew
    }
}
