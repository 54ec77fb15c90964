/*
 * Names entity request operations, numbered implicitly from GetEntityPool at 0 up to Release at 7.
 */
namespace MeldaRa
{
    /// <summary>
    /// Entity request operations.
    /// </summary>
    public enum EntityRequestType
    {
        GetEntityPool,
        GetEntity,
        EntityAction,
        EntityEvent,
        EntityRequestTypeUnknown,
        Create,
        Acquire,
        Release
    }
}
