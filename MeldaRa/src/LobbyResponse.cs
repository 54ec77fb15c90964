/*
 * Protobuf reply to a lobby request, giving the result together with a lobby list, the current and
 * opponent lobbies and a game id. Tag 2 is unused.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
  [ProtoContract]
  [System.Serializable]
  public class LobbyResponse
  {
    [ProtoMember(1)]
    public LobbyRequestType LobbyRequestType;
    [ProtoMember(3)]
    public LobbyResult LobbyResult;
    [ProtoMember(4)]
    public List<ClientGameLobby> Lobbies = new List<ClientGameLobby>();
    [ProtoMember(5)]
    public ClientGameLobby CurrentLobby;
    [ProtoMember(6)]
    public ClientGameLobby OpponentLobby;
    [ProtoMember(7)]
    public long GameId;

    /// <summary>
    /// Sets only the request type and result. Lobbies stays an empty list and the other fields stay
    /// null or 0.
    /// </summary>
    public LobbyResponse(LobbyRequestType requestType, LobbyResult lobbyResult)
    {
      LobbyRequestType = requestType;
      LobbyResult = lobbyResult;
    }

    public LobbyResponse()
    {
      //No parameter constructor needed for serialization
    }
  }
}
