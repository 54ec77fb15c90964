// Stands in for the game's server: store purchases. An invoice (the store's receipt of a purchase)
// is granted only once the store vouches for its receipt; this stand-in reaches no store and so
// verifies no receipt: every invoice is refused and nothing is granted, whatever the client says of
// it (its own check passed, or a Debug store type).
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        [HandlesTrade(TradeType.IapInvoice)]
        private void OnIapInvoice(Session session, TradeRequest request)
        {
            session.Send(new TradeResponse(TradeResult.Fail)
            {
                Trade = request.Trade,
                Error = "The receipt could not be verified with the store",
                ProcessIapInvoiceResponseType = ProcessIapInvoiceResponseType.ReceiptValidationFailed
            });
        }
    }
}
