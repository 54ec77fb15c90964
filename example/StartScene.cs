// The Unity player's part of the start: the Start scene's objects as the editor holds them (scenes
// are not written), the player's presses, and the frames. The example and the tests share it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GalnoVex;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds the Start scene (GameLoader, DevClientUI, ClusterInfoService, the views and
    /// managers the boot finds by Instance, the admin overlay), then boots it as a player does:
    /// play on the dev panel, start on the start screen, frames until the Home scene or an error
    /// popup.
    /// </summary>
    public static class StartScene
    {
        /// <summary>
        /// DevClientUI's play button (OnPlay).
        /// </summary>
        public static Button PlayButton { get; private set; }

        /// <summary>
        /// The start screen's start button (StartScreenView.Press).
        /// </summary>
        public static Button StartButton { get; private set; }

        /// <summary>
        /// Hands the client its shipped settings file with every port (and the port of the CDN and
        /// storage URLs) set to port, as a build made for that server would hold.
        /// </summary>
        public static void PointAt(int port)
        {
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(Engine.ResourcesPath, "ClientSettings.json")));
            settings["HttpPorts"]["0"] = settings["WebsocketPorts"]["0"] = settings["LighthouseHttpPort"] = port;
            foreach (string url in new[] { "CdnBaseUrl", "StorageBaseUrl" })
            {
                settings[url] = new UriBuilder((string)settings[url]) { Port = port }.Uri.ToString().TrimEnd('/');
            }

            Engine.AddResource("ClientSettings", new TextAsset(settings.ToString()));
            PlayerSettings.Load();
        }

        /// <summary>
        /// Makes the scene's objects inactive, sets their serialized fields, then wakes them, the
        /// GameLoader first (the others read GameLoader.Instance when they wake).
        /// </summary>
        public static void Build()
        {
            var startScreen = Make<StartScreenView>("StartScreen");
            StartButton = Child<Button>(startScreen, "StartButton");
            StartButton.onClick.AddListener(startScreen.Press);

            var assetLoadScreen = Make<AssetLoadScreenView>("AssetLoadScreen");
            var progressBar = Child<SimpleProgressBar>(assetLoadScreen, "ProgressBar");
            Set(progressBar, "FillImage", Child<Image>(progressBar, "Fill"));
            Set(assetLoadScreen, "LoadingText", Child<Text>(assetLoadScreen, "LoadingText"));
            Set(assetLoadScreen, "LoadingProgressBar", progressBar);

            var gameLoader = Make<GameLoader>("GameLoader");
            Set(gameLoader, "StartScreenView", startScreen);

            var devClientUI = Make<DevClientUI>("DevClientUI");
            devClientUI.EnvDropdown = Child<Dropdown>(devClientUI, "EnvDropdown");
            devClientUI.InstallModeDropdown = Child<Dropdown>(devClientUI, "InstallModeDropdown");
            devClientUI.BuildNumberDropdown = Child<Dropdown>(devClientUI, "BuildNumberDropdown");
            devClientUI.MusicButtonText = Child<Text>(devClientUI, "MusicButton");
            devClientUI.FxButtonText = Child<Text>(devClientUI, "FxButton");
            devClientUI.IapValidationButtonText = Child<Text>(devClientUI, "IapValidationButton");
            PlayButton = Child<Button>(devClientUI, "PlayButton");
            PlayButton.onClick.AddListener(devClientUI.OnPlay);

            var staticDataRetriever = Make<StaticDataRetriever>("StaticDataRetriever");
            staticDataRetriever.AssetLoadScreenView = assetLoadScreen;
            var dynamicUI = Make<DynamicUI>("DynamicUI");
            dynamicUI.ItemDisplayConfig = dynamicUI.gameObject.AddComponent<ItemDisplayConfig>();
            dynamicUI.CardDisplaySpritePicker = dynamicUI.gameObject.AddComponent<MyCardDisplaySpritePicker>();

            // The debug build's admin overlay: its panel, closed, holds the item granter and the
            // executive move tester with the buttons that call them. A move's button, copied from
            // the template, calls PlayExecutiveCard with itself through the editor's listener, which
            // the engine stand-in does not copy: a host calls it with the copy.
            var adminUI = Make<AdminUI>("AdminUI");
            var adminPanel = Child<RectTransform>(adminUI, "Panel");
            adminPanel.gameObject.SetActive(false);
            Set(adminUI, "Panel", adminPanel.gameObject);
            var itemGranter = Child<ItemGranter>(adminPanel, "ItemGranter");
            itemGranter.ItemDropdown = Child<Dropdown>(itemGranter, "ItemDropdown");
            Child<Button>(itemGranter, "GrantButton").onClick.AddListener(itemGranter.GrantItem);
            var moveTester = Child<ExecutiveMoveTester>(adminPanel, "ExecutiveMoveTester");
            moveTester.ExecutiveMoveContainer = Child<RectTransform>(moveTester, "Moves").transform;
            var moveButton = Child<Button>(moveTester, "ExecutiveButtonTemplate");
            Child<Text>(moveButton, "Text");
            moveButton.gameObject.SetActive(false);
            moveTester.ExecutiveButtonTemplate = moveButton.gameObject;
            Child<Button>(moveTester, "ShowButton").onClick.AddListener(moveTester.ShowExecutiveMoves);

            Component[] awake =
            {
                gameLoader, Make<ClusterInfoService>("ClusterInfoService"), devClientUI, staticDataRetriever,
                Make<BundleAssetLoader>("BundleAssetLoader"), Make<GameLoadedHandler>("GameLoadedHandler"),
                Make<PopupManager>("PopupManager"), Make<SceneLoader>("SceneLoader"), Make<LoadingHelper>("LoadingHelper"),
                Make<AudioManager>("AudioManager"), dynamicUI, Make<NewsDataManager>("NewsDataManager"),
                adminUI, Make<AdminUiController>("AdminUiController")
            };
            foreach (Component component in awake)
            {
                component.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Plays as a returning player (the prologue already seen): presses play, then start once
        /// the start screen shows, and runs frames until the Home scene is loaded (true) or an
        /// error popup shows or timeoutSeconds pass (false).
        /// </summary>
        public static bool Boot(float timeoutSeconds = 30f)
        {
            UserPrefs.SetBool(UserPrefKey.PrologueViewed, true);
            Debug.Log("Example: pressing play");
            PlayButton.OnPointerClick(null);
            if (!Engine.RunUntil(() => StartButton.IsActive() || Error() != null, timeoutSeconds) || Error() != null)
            {
                return false;
            }

            Debug.Log("Example: pressing start");
            StartButton.OnPointerClick(null);
            return Engine.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Home.ToString() || Error() != null, timeoutSeconds)
                && Error() == null;
        }

        /// <summary>
        /// The message of the error popup shown (GameLoadErrorHandler's fatal error), else null.
        /// </summary>
        public static string Error()
        {
            Text[] texts = PopupManager.Instance != null ? PopupManager.Instance.GetComponentsInChildren<Text>() : new Text[0];
            return texts.Any(t => t.name == "Title" && t.text == "ERROR") ? texts.First(t => t.name == "Message").text : null;
        }

        private static T Make<T>(string name) where T : Component
        {
            var gameObject = new GameObject(name);
            gameObject.SetActive(false);
            return gameObject.AddComponent<T>();
        }

        private static T Child<T>(Component parent, string name) where T : Component
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child.AddComponent<T>();
        }

        /// <summary>
        /// Sets a serialized field the editor would have set (private ones too).
        /// </summary>
        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
