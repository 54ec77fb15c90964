/*
 * Two sources: Client is 0 and the default, Server is 1.
 */
namespace MeldaRa
{
    public enum EventSource
    {
        Client,
        Server
    }
}
