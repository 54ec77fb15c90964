/*
 * Request kinds numbered from 0; the unknown marker sits mid-list at 2.
 */
namespace MeldaRa
{
    public enum ChatHistoryRequestType
    {
        Store,
        Fetch,
        ChatHistoryRequestTypeUnknown,
        Add,
        GetChatHistory
    }
}
