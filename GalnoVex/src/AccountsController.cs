using System.Collections.Generic;
using Facebook.Unity;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// Logs the player in over the default client's connection. Login uses the install stored on
    /// this device: with none yet (or InstallMode New, or one the server does not know) it first
    /// asks the server for a new install (GameInstallRequest AddNew, answered by a
    /// GameInstallResponse holding the install), then authenticates with its id
    /// (AuthenticationRequest, answered by an AuthenticationResponse), then fetches the install as
    /// the server holds it (GameInstallRequest StartRequest) and raises OnLoggedIn.
    /// </summary>
    public class AccountsController
    {
        public delegate void OnLoggedInEvent();

        public delegate void OnGameInstallCommandEvent(GameInstallResponse response);

        private static AccountsController instance;

        public static AccountsController Instance
        {
            get { return instance ?? (instance = new AccountsController()); }
        }

        public OnLoggedInEvent OnLoggedIn = () => { };

        /// <summary>
        /// Raised with every GameInstallResponse (a new install, a nickname change, the install
        /// fetched at login), after the install it holds has been stored.
        /// </summary>
        public OnGameInstallCommandEvent OnGameInstallCommand = response => { };

        private bool LoggingIn;

        private static Client Client
        {
            get { return ClientContext.Default().Client; }
        }

        private static GameInstalls GameInstalls
        {
            get { return ClientContext.Default().GameInstalls; }
        }

        public void Login()
        {
            Subscribe();
            GameInstall current = GameInstalls.GetCurrent();
            if (current == null || PlayerSettings.GetInstallMode() == PlayerSettings.InstallMode.New)
            {
                RequestNewGameInstall();
            }
            else
            {
                Authenticate(AuthenticationType.InstallId, current.Id);
            }
        }

        /// <summary>
        /// Signs in with Facebook (for the install on this device); when Facebook signs nobody in,
        /// the login goes on as Login with the stored install.
        /// </summary>
        public void LoginWithFacebook()
        {
            if (!FB.IsInitialized)
            {
                FB.Init(LoginWithFacebook);
                return;
            }

            FB.LogInWithReadPermissions(new List<string> { "public_profile" }, result =>
            {
                if (!FB.IsLoggedIn)
                {
                    Debug.LogWarning("Facebook login failed (" + result.Error + "), logging in with the stored install");
                    Login();
                    return;
                }

                Subscribe();
                GameInstall current = GameInstalls.GetCurrent();
                Authenticate(AuthenticationType.Facebook, current != null ? current.Id : null);
            });
        }

        /// <summary>
        /// Asks the server to rename the current install; the response carries the install with the
        /// name it now has (unchanged when the name was refused).
        /// </summary>
        public void SetNickName(string nickname)
        {
            var gameInstall = new GameInstall { Id = GameInstalls.GetCurrent().Id, Nickname = nickname };
            Client.SendGameMessage(new GameInstallRequest { GameInstallCommand = GameInstallCommand.AddNew, GameInstall = gameInstall });
        }

        private void Subscribe()
        {
            LoggingIn = true;
            Client.Subscribe(BmMessageType.GameInstallResponse, OnGameInstallResponse);
            Client.Subscribe(BmMessageType.AuthenticationResponse, OnAuthenticationResponse);
        }

        private void RequestNewGameInstall()
        {
            Client.SendGameMessage(new GameInstallRequest { GameInstallCommand = GameInstallCommand.AddNew, GameInstall = new GameInstall() });
        }

        private void Authenticate(AuthenticationType authenticationType, string installId)
        {
            Client.SendGameMessage(new AuthenticationRequest { AuthenticationType = authenticationType, InstallId = installId });
        }

        private void OnAuthenticationResponse(BmMessage bmMessage)
        {
            AuthenticationResponse response = bmMessage.AuthenticationResponse;
            if (response.Success)
            {
                var gameInstall = new GameInstall { Id = GameInstalls.GetCurrent() != null ? GameInstalls.GetCurrent().Id : null };
                Client.SendGameMessage(new GameInstallRequest { GameInstallCommand = GameInstallCommand.StartRequest, GameInstall = gameInstall });
            }
            else if (response.Reason == AuthenticationResponse.FailureReason.NotExisting)
            {
                Debug.LogWarning("The server does not know the stored install, asking for a new one");
                RequestNewGameInstall();
            }
            else
            {
                LoggingIn = false;
                GameLoadErrorHandler.Instance.HandleError(GameLoadErrorType.Login, "Unable to log in: " + response.Reason, true);
            }
        }

        private void OnGameInstallResponse(BmMessage bmMessage)
        {
            GameInstallResponse response = bmMessage.GameInstallResponse;
            bool success = response.GameInstallResponseStatus == GameInstallResponseStatus.Success;
            if (response.GameInstall != null)
            {
                GameInstalls.SetCurrent(response.GameInstall);
            }

            if (LoggingIn)
            {
                ContinueLogin(response.GameInstallCommand, success);
            }

            OnGameInstallCommand(response);
        }

        private void ContinueLogin(GameInstallCommand command, bool success)
        {
            if (!success)
            {
                LoggingIn = false;
                GameLoadErrorHandler.Instance.HandleError(GameLoadErrorType.Login, "Unable to get the player's account: " + command, true);
            }
            else if (command == GameInstallCommand.AddNew)
            {
                Authenticate(AuthenticationType.InstallId, GameInstalls.GetCurrent().Id);
            }
            else if (command == GameInstallCommand.StartRequest)
            {
                LoggingIn = false;
                OnLoggedIn();
            }
        }
    }
}
