// Stands in for the game's server: PvP lobbies (parties). A player creates a lobby, players of its
// guild find it among the lobbies of a game type and join it, and its owner starts it: its members
// are told the id of a new PvP battle (Server.Battle.cs) and join it by that id; the battle starts
// once it holds two players (a lone member's battle takes the next PvP join). The lobby stays
// together, hidden from the list while its battle lasts.
using System;
using System.Linq;
using System.Collections.Generic;
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// As many as the client's party screens show.
        /// </summary>
        private const int MaxLobbyMembers = 3;

        private readonly Dictionary<string, ClientGameLobby> Lobbies = new Dictionary<string, ClientGameLobby>();

        /// <summary>
        /// Answers with a LobbyResponse of the request's type, holding the player's lobby; a
        /// cancelled match is answered as the match request (the client hears the cancel there).
        /// </summary>
        [Handles(BmMessageType.LobbyRequest)]
        private void OnLobbyRequest(Session session, BmMessage message)
        {
            var request = message.LobbyRequest;
            GameInstall install = session.Player.Install;
            ClientGameLobby own = Lobbies.Values.FirstOrDefault(l => l.Members.Any(m => m.GameInstall.Id == install.Id));
            ClientGameLobby asked = Lobbies.GetValueOrDefault(request.LobbyId ?? string.Empty);
            var response = new LobbyResponse(request.LobbyRequestType, LobbyResult.Success) { CurrentLobby = own };
            switch (request.LobbyRequestType)
            {
                case LobbyRequestType.CreateLobby when own != null:
                    response.LobbyResult = LobbyResult.AlreadyInLobby;
                    break;
                case LobbyRequestType.CreateLobby:
                    // Its id is the key of its row in the list until its battle takes the id's place.
                    response.CurrentLobby = new ClientGameLobby
                    {
                        Id = Guid.NewGuid().ToString(), GameType = request.GameType, GameSubType = request.GameSubType, Owner = install, GameId = ++LastBattleId,
                        Members = { new LobbyMember(install, install.GuildId) }
                    };
                    Lobbies[response.CurrentLobby.Id] = response.CurrentLobby;
                    break;
                case LobbyRequestType.GetLobbies:
                    response.Lobbies = Lobbies.Values.Where(l => l.GameType == request.GameType && l.Owner.GuildId == install.GuildId && !Battles.ContainsKey(l.GameId)).ToList();
                    break;
                case LobbyRequestType.GetLobby:
                    response.CurrentLobby = asked;
                    response.LobbyResult = asked == null ? LobbyResult.LobbyNotFound : LobbyResult.Success;
                    break;
                case LobbyRequestType.JoinLobby:
                    response.LobbyResult = asked == null || Battles.ContainsKey(asked.GameId) ? LobbyResult.LobbyNotFound
                        : own != null ? LobbyResult.AlreadyInLobby
                        : asked.Members.Count >= MaxLobbyMembers ? LobbyResult.LobbyFull
                        : LobbyResult.Success;
                    if (response.LobbyResult == LobbyResult.Success)
                    {
                        asked.Members.Add(new LobbyMember(install, install.GuildId));
                    }

                    // The client counts the lobby's members before it reads the result.
                    response.CurrentLobby = asked ?? own ?? new ClientGameLobby();
                    break;
                case LobbyRequestType.LeaveLobby when own == null:
                    response.LobbyResult = LobbyResult.LobbyNotFound;
                    break;
                case LobbyRequestType.LeaveLobby:
                    // The next member owns what the owner leaves; the last one out ends the lobby.
                    own.Members.RemoveAll(m => m.GameInstall.Id == install.Id);
                    if (own.Members.Count == 0)
                    {
                        Lobbies.Remove(own.Id);
                    }
                    else
                    {
                        own.Owner = own.Members[0].GameInstall;
                    }

                    break;
                case LobbyRequestType.RequestMatch:
                    response.LobbyResult = own == null ? LobbyResult.LobbyNotFound
                        : own.Owner.Id != install.Id ? LobbyResult.Error
                        : Battles.ContainsKey(own.GameId) ? LobbyResult.MatchAlreadyRequested
                        : LobbyResult.REQUEST_GAME_READY;
                    if (response.LobbyResult == LobbyResult.REQUEST_GAME_READY)
                    {
                        response.GameId = own.GameId = NewBattle(Defaults.DefaultPvpGameName, GameType.Pvp, null).Game.Id;
                        var members = own.Members.Select(m => m.GameInstall.Id).ToList();
                        Sessions.Where(s => s.Player != null && members.Contains(s.Player.Install.Id)).ToList().ForEach(s => s.Send(response));
                        return;
                    }

                    break;
                case LobbyRequestType.CancelRequestMatch:
                    // A match is cancelled while no one has joined its battle yet.
                    response.LobbyRequestType = LobbyRequestType.RequestMatch;
                    bool open = own != null && own.Owner.Id == install.Id && Battles.TryGetValue(own.GameId, out Battle battle) && battle.Players.Count == 0;
                    response.LobbyResult = open && Battles.Remove(own.GameId) ? LobbyResult.REQUEST_CANCELLED : LobbyResult.REQUEST_CANCEL_FAILED;
                    break;
                default:
                    Ignored(message, request.LobbyRequestType);
                    return;
            }

            session.Send(response);
        }
    }
}
