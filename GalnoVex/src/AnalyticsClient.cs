/*
 * Reports client analytics events. Each public entry point funnels into the private Track, which
 * stamps the event with the runtime platform, the active scene's name and the client version,
 * fills in whichever of from-screen, to-screen and message apply, and sends it as a game message
 * through the default client context. Init must run before scene loads are reported.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

namespace GalnoVex
{
    public class AnalyticsClient
    {
        /// <summary>
        /// This assigns rather than adds, so any handler that SceneLoader.OnLoadScene held before
        /// is replaced.
        /// </summary>
        public static void Init() {
            SceneLoader.OnLoadScene = OnLoadScene;
        }

        public static void OnLoadScene(string name) {
            Track(ClientTrackingEventType.Scene, null, null, name);
        }

        public static void OnScreenTransition(string fromScreen, string toScreen) {
            Track(ClientTrackingEventType.ScreenChange, fromScreen, toScreen, null);
        }

        public static void GameLoading(string message) {
            Debug.Log(string.Format("GameLoading {0}", message));
            Track(ClientTrackingEventType.GameLoading, null, null, message);
        }

        public static void Track(ClientTrackingEventType clientTrackingEventType) {
            Track(clientTrackingEventType, null, null, null);
        }

        /// <summary>
        /// Callers pass null for the fields that their event type does not use.
        /// </summary>
        private static void Track(ClientTrackingEventType clientTrackingEventType, string fromScreen, string toScreen, string message) {
            var eventToSend = new ClientTrackingEvent(clientTrackingEventType,
                                                      Application.platform.ToString(),
                                                      UnityEngine.SceneManagement.SceneManager.GetActiveScene().name,
                                                      FunVersions.ClientVersion);
            eventToSend.FromScreen = fromScreen;
            eventToSend.ToScreen = toScreen;
            eventToSend.Message = message;
            ClientContext.Default().Client.SendGameMessage(eventToSend.ToGameEvent());
        }
    }
}
