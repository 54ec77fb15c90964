/*
 * Turns game actions into GameRequest commands, fills in the fields each command needs and sends
 * them through the client. A swap takes two steps. RequestSwap records the swap as pending on the
 * game manager and refuses while one is already pending. DoSwap later sends that pending swap with
 * the current swap token and then clears it, which lets the next RequestSwap through.
 */
using MeldaRa;
using MeldaRa.ClientModels;
using MeldaRa.Iap;

namespace GalnoVex
{
    public class ServerGameApi
    {
        public ServerGameApi(ClientContext clientContext)
        {
            Client = clientContext.Client;
            GameManager = clientContext.GameManager;
        }

        private Client Client { get; set; }
        private GameManager GameManager { get; set; }

        public void VerifyBoards()
        {
            var hash = ClientContext.Default()
                .ClientGame.CreateBoardsHash();
            var request = CreateGameRequest(GameRequest.RequestType.VerifyBoards);
            request.BoardsVerificationHash = hash;
            Client.SendGameMessage(request);
        }

        public void SetTarget(int targetId)
        {
            var message = CreateGameRequest(GameRequest.RequestType.SetTarget);
            message.TargetId = targetId;
            Client.SendGameMessage(message);
        }

        public void CloseEffectWindow()
        {
            var message = CreateGameRequest(GameRequest.RequestType.CloseEffectWindow);
            Client.SendGameMessage(message);
        }

        public void CloseMonsterWindow()
        {
            var message = CreateGameRequest(GameRequest.RequestType.CloseMonsterWindow);
            Client.SendGameMessage(message);
        }

        private GameRequest CreateGameRequest(GameRequest.RequestType command)
        {
            return new GameRequest(command);
        }

        public void QuitGame()
        {
            var message = new GameRequest(GameRequest.RequestType.QuitGame);
            Client.SendGameMessage(message);
        }

        public bool RequestSwap(ClientTileSwap swap)
        {
            // A second request is refused with false while an earlier swap is still pending, and
            // nothing is sent.
            if (GameManager.PendingSwap != null)
            {
                UnityEngine.Debug.Log("RequestSwap denied, pending not null");
                return false;
            }
            GameManager.SetPendingSwap(swap);
            var eventMessage = CreateGameRequest(GameRequest.RequestType.Swap);
            Client.SendGameMessage(eventMessage);
            return true;
        }

        public void DoSwap()
        {
            var eventMessage = CreateGameRequest(GameRequest.RequestType.DoSwap);
            // Reads the pending swap before it is cleared below. The token comes from the default
            // context's game manager, not the one passed to the constructor.
            eventMessage.tileSwap = GameManager.PendingSwap;
            eventMessage.SwapToken = ClientContext.Default().GameManager.SwapToken;
            Client.SendGameMessage(eventMessage);
            // Clearing after sending is what lets RequestSwap accept the next swap.
            GameManager.SetPendingSwap(null);
        }

        public void PlayExecutiveCard(ClientCard card)
        {
            var message = CreateGameRequest(GameRequest.RequestType.PlayExecutiveCard);
            // Only the card's Id is sent.
            message.ExecutiveId = card.Id;
            Client.SendGameMessage(message);
        }
    }
}
