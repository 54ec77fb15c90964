// Stands in for the game's server: game installs (the player accounts) and signing in with them.
using System;
using System.Linq;
using MeldaRa;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>
        /// Create (a first start) makes a new install with its starting player data and logs it in
        /// on this connection; SetNickName renames the logged-in install unless the name is empty
        /// or another install has it.
        /// </summary>
        [Handles(BmMessageType.GameInstallRequest, NeedsLogin = false)]
        private void OnGameInstallRequest(Session session, BmMessage message)
        {
            var request = message.GameInstallRequest;
            var response = new GameInstallResponse { GameInstallCommand = request.GameInstallCommand };
            switch (request.GameInstallCommand)
            {
                case GameInstallCommand.Create:
                    LogIn(session, CreatePlayer());
                    break;
                case GameInstallCommand.SetNickName when session.Player != null:
                    string nickname = request.GameInstall?.Nickname?.Trim();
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
                    break;
                default:
                    Ignored(message, request.GameInstallCommand);
                    return;
            }

            response.GameInstall = session.Player.Install;
            session.Send(response);
        }

        /// <summary>
        /// Only an install id the server made logs in; any other id, or another way of signing in,
        /// is refused with the reason.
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
                LogIn(session, player);
                response.Success = true;
            }

            session.Send(response);
        }

        private void LogIn(Session session, Player player)
        {
            session.Player = player;
            player.Install.LoggedInAt = MeldaRa.TimeProvider.Current.UtcNow.ToString("o");
            player.Install.OnlineStatus = OnlineStatus.Online;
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
            State.Players[player.Install.Id] = player;
            State.PlayersByShortId[shortId] = player;
            return player;
        }
    }
}
