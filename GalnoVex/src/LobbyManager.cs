/*
 * Sends lobby requests to the server and passes each lobby reply to the callback field that
 * matches its request type. The constructor subscribes OnBmMessage for lobby responses. Each
 * public method builds a fresh LobbyRequest, sets its type and arguments, and sends it without
 * waiting for an answer. Replies reach the callbacks as the raw LobbyResponse, and the class keeps
 * no lobby state between calls.
 */
#region

using MeldaRa;
using UnityEngine;

#endregion

namespace GalnoVex
{
    public class LobbyManager
    {
        public delegate void OnCreateResponseEvent(LobbyResponse lobbyResponse);

        public delegate void OnGetLobbiesResponseEvent(LobbyResponse lobbyResponse);

        public delegate void OnGetLobbyResponseEvent(LobbyResponse lobbyResponse);

        public delegate void OnJoinResponseEvent(LobbyResponse lobbyResponse);

        public delegate void OnLeaveResponseEvent(LobbyResponse lobbyResponse);

        public delegate void OnRequestMatchResponseEvent(LobbyResponse lobbyResponse);

        public delegate void OnSetDeckResponseEvent(LobbyResponse lobbyResponse);

        public LobbyManager(ClientContext clientContext)
        {
            ClientContext = clientContext;
            Client = ClientContext.Client;
            Client.Subscribe(BmMessageType.LobbyResponse, OnBmMessage);
        }

        private Client Client { get; set; }

        private ClientContext ClientContext { get; set; }
        /// <summary>
        /// Each callback starts as a no-op lambda so the handler can call it unguarded. Handlers
        /// receive the whole LobbyResponse and read its outcome and payload themselves.
        /// </summary>
        public OnCreateResponseEvent OnCreateResponse = (a) => { };
        public OnJoinResponseEvent OnJoinResponse = (a) => { };
        public OnLeaveResponseEvent OnLeaveResponse = (a) => { };
        public OnRequestMatchResponseEvent OnRequestMatchResponse = (a) => { };
        public OnGetLobbiesResponseEvent OnGetLobbiesResponse = (a) => { };
        public OnGetLobbyResponseEvent OnGetLobbyResponse = (a) => { };
        public OnSetDeckResponseEvent OnSetDeckResponse = (a) => { };

        private void OnBmMessage(BmMessage bmMessage)
        {
            // The handler checks that a lobby payload is present before reading it. Request types
            // without a case, such as CancelRequestMatch, reach no callback.
            if (bmMessage.HasMessage(BmMessageType.LobbyResponse))
            {
                var lobbyResponse = bmMessage.LobbyResponse;
                switch (lobbyResponse.LobbyRequestType)
                {
                    case LobbyRequestType.CreateLobby:
                        OnCreateResponse(lobbyResponse);
                        break;
                    case LobbyRequestType.JoinLobby:
                        OnJoinResponse(lobbyResponse);
                        break;
                    case LobbyRequestType.LeaveLobby:
                        OnLeaveResponse(lobbyResponse);
                        break;
                    case LobbyRequestType.RequestMatch:
                        OnRequestMatchResponse(lobbyResponse);
                        break;
                    case LobbyRequestType.GetLobbies:
                        OnGetLobbiesResponse(lobbyResponse);
                        break;
                    case LobbyRequestType.GetLobby:
                        OnGetLobbyResponse(lobbyResponse);
                        break;
                    case LobbyRequestType.SetDeck:
                        OnSetDeckResponse(lobbyResponse);
                        break;
                }
            }
        }

        public void JoinLobby(string lobbyId)
        {
            var request = new LobbyRequest();
            request.LobbyRequestType = LobbyRequestType.JoinLobby;
            request.LobbyId = lobbyId;
            Client.SendGameMessage(request);
        }

        /// <summary>
        /// Returns true once the request is sent. Whether the lobby was actually created is known
        /// only when OnCreateResponse fires.
        /// </summary>
        public bool CreateLobby(GameType gameType, GameSubType gameSubType)
        {
            var request = new LobbyRequest();
            request.LobbyRequestType = LobbyRequestType.CreateLobby;
            request.GameType = gameType;
            request.GameSubType = gameSubType;
            Client.SendGameMessage(request);
            return true;
        }

        /// <summary>
        /// The request carries only its type and no lobby id.
        /// </summary>
        public void LeaveLobby()
        {
            var request = new LobbyRequest();
            request.LobbyRequestType = LobbyRequestType.LeaveLobby;
            Client.SendGameMessage(request);
        }

        public void RequestMatch()
        {
            var request = new LobbyRequest();
            request.LobbyRequestType = LobbyRequestType.RequestMatch;
            Client.SendGameMessage(request);
        }

        /// <summary>
        /// No callback reports the reply to this request, because the handler has no case for
        /// CancelRequestMatch.
        /// </summary>
        public void CancelRequestMatch()
        {
            var request = new LobbyRequest();
            request.LobbyRequestType = LobbyRequestType.CancelRequestMatch;
            Client.SendGameMessage(request);
        }

        /// <summary>
        /// The answer arrives through OnGetLobbiesResponse. Only the game type is sent, with no
        /// sub-type.
        /// </summary>
        public void GetLobbies(GameType gameType)
        {
            var request = new LobbyRequest();
            request.LobbyRequestType = LobbyRequestType.GetLobbies;
            request.GameType = gameType;
            Client.SendGameMessage(request);
        }

        public void GetLobby(string lobbyId)
        {
            var request = new LobbyRequest();
            request.LobbyRequestType = LobbyRequestType.GetLobby;
            request.LobbyId = lobbyId;
            Client.SendGameMessage(request);
        }

        public void SetDeck(string deckId)
        {
            var request = new LobbyRequest();
            request.LobbyRequestType = LobbyRequestType.SetDeck;
            request.DeckId = deckId;
            Client.SendGameMessage(request);
        }
    }
}
