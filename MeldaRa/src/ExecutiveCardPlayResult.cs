/*
 * Play outcomes; Success is 0, so a default value reads as success.
 */
namespace MeldaRa
{
    public enum ExecutiveCardPlayResult
    {
        Success,
        UseLimitExceeded,
        CardNotFound,
    }
}
