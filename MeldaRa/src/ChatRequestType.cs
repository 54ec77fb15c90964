/*
 * Two values: Subscribe is 0 and the default, Unsubscribe is 1.
 */
namespace MeldaRa
{
    public enum ChatRequestType
    {
        Subscribe,
        Unsubscribe,
    }

}
