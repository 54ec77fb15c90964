/*
 * Subscribes to player item update messages on the client and passes each message's item update to
 * the shared PlayerItems instance, replacing any earlier subscriber for that type.
 */
namespace GalnoVex
{
    using MeldaRa;

    public class UpdateManager
    {
        public UpdateManager(ClientContext clientContext)
        {
            Client = clientContext.Client;
            Client.Subscribe(BmMessageType.PlayerItemUpdate, OnBmMessage);
        }

        private Client Client { get; set; }

        private void OnBmMessage(BmMessage bmMessage)
        {
            if (bmMessage.HasMessage(BmMessageType.PlayerItemUpdate))
            {
                PlayerItems.Instance.Update(bmMessage.PlayerItemUpdate);
            }
        }
    }
}
