// Stands in for the game's server: game installs (the player accounts) and signing in with them,
// as the client's AccountsController asks.
using System;
using System.Linq;
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// As the client's AccountsController and settings screen ask: AddNew without a known
        /// install (a first start) makes a new install with its starting player data; AddNew with
        /// the logged-in install renames it to the install's Nickname unless the name is empty or
        /// another install has it (the answer then holds the install with its old name);
        /// StartRequest answers the logged-in install.
        /// </summary>
        [Handles(BmMessageType.GameInstallRequest, NeedsLogin = false)]
        private void OnGameInstallRequest(Session session, BmMessage message)
        {
            var request = message.GameInstallRequest;
            var response = new GameInstallResponse { GameInstallCommand = request.GameInstallCommand };
            string id = request.GameInstall?.Id;
            switch (request.GameInstallCommand)
            {
                case GameInstallCommand.AddNew when id == null || !State.Players.ContainsKey(id):
                    response.GameInstall = CreatePlayer().Install;
                    break;
                case GameInstallCommand.AddNew when id == session.Player?.Install.Id:
                    string nickname = request.GameInstall.Nickname?.Trim();
                    if (string.IsNullOrEmpty(nickname))
                    {
                        response.GameInstallResponseStatus = GameInstallResponseStatus.InvalidNickName;
                    }
                    else if (State.Players.Values.Any(p => p != session.Player && string.Equals(p.Install.Nickname, nickname, StringComparison.OrdinalIgnoreCase)))
                    {
                        response.GameInstallResponseStatus = GameInstallResponseStatus.NickNameExists;
                    }
                    else
                    {
                        session.Player.Install.Nickname = nickname;
                    }

                    response.GameInstall = session.Player.Install;
                    break;
                case GameInstallCommand.AddNew:
                case GameInstallCommand.StartRequest when session.Player == null:
                    // Another install than the logged-in one, or none logged in.
                    response.GameInstallResponseStatus = GameInstallResponseStatus.FailureAccessDenied;
                    break;
                case GameInstallCommand.StartRequest:
                    response.GameInstall = session.Player.Install;
                    break;
                default:
                    Ignored(message, request.GameInstallCommand);
                    return;
            }

            session.Send(response);
        }

        /// <summary>
        /// Only an install id the server made logs in; any other id, or another way of signing in
        /// (Facebook, which this stand-in cannot check), is refused with the reason.
        /// </summary>
        [Handles(BmMessageType.AuthenticationRequest, NeedsLogin = false)]
        private void OnAuthenticationRequest(Session session, BmMessage message)
        {
            var request = message.AuthenticationRequest;
            var response = new AuthenticationResponse();
            if (request.AuthenticationType != AuthenticationType.InstallId)
            {
                response.Reason = AuthenticationResponse.FailureReason.AccountDetailsRejected;
            }
            else if (request.InstallId == null || !State.Players.TryGetValue(request.InstallId, out Player player))
            {
                response.Reason = AuthenticationResponse.FailureReason.NotExisting;
            }
            else
            {
                session.Player = player;
                player.Install.LoggedInAt = MeldaRa.TimeProvider.Current.UtcNow.ToString("o");
                player.Install.OnlineStatus = OnlineStatus.Online;
                response.Success = true;
            }

            session.Send(response);
        }

        /// <summary>
        /// A new install: a new id, a short id of eight letters and digits that no install has, a
        /// nickname made from it and level 1.
        /// </summary>
        private Player CreatePlayer()
        {
            string shortId;
            do
            {
                shortId = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            }
            while (State.PlayersByShortId.ContainsKey(shortId));

            var player = new Player
            {
                Install = new GameInstall { Id = Guid.NewGuid().ToString(), ShortId = shortId, Nickname = "Player " + shortId, Level = 1 }
            };
            GiveStartingData(player);
            JoinNpcGuild(player);
            State.Players[player.Install.Id] = player;
            State.PlayersByShortId[shortId] = player;
            return player;
        }
    }
}
