/*
 * Runs the static-data download as a coroutine on a persistent object. DownloadStaticData starts
 * it, and it picks the bundle for the running platform, shows the load screen and waits for the
 * request. On failure the error handler is told and OnBundleRetrievalComplete is never raised. On
 * success the downloaded AssetBundle goes to that event's listeners.
 */
using System;
using System.Collections;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// Downloads the static-data bundle of this client version and platform from the CDN
    /// (AssetBundleHelper), showing the asset load screen, and hands the bundle on through
    /// OnBundleRetrievalComplete (to BundleAssetLoader).
    /// </summary>
    public class StaticDataRetriever : MonoBehaviour
    {
        public static StaticDataRetriever Instance { get; private set; }

        public AssetLoadScreenView AssetLoadScreenView;

        /// <summary>
        /// Starts as an empty delegate, so raising it with no listener does nothing.
        /// </summary>
        public Action<AssetBundle> OnBundleRetrievalComplete = bundle => { };

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void DownloadStaticData()
        {
            StartCoroutine(DownloadStaticDataCo());
        }

        private IEnumerator DownloadStaticDataCo()
        {
            var bundleHelper = new AssetBundleHelper(CurrentPlatform(), AssetBundleGroup.CoreData, ClusterInfoService.Instance.UseDevBundles);
            AssetLoadScreenView.Show();
            AssetLoadScreenView.SetLoadingText("DOWNLOADING GAME DATA");
            // Sets the bar to zero. Nothing here moves it again while the request runs.
            AssetLoadScreenView.UpdateProgressBar(0f, 1f);
            Debug.Log("Downloading static data from " + bundleHelper.AssetBundleUrl());

            using (var www = new WWW(bundleHelper.AssetBundleUrl()))
            {
                yield return www;

                if (www.error != null)
                {
                    GameLoadErrorHandler.Instance.HandleError(GameLoadErrorType.DownloadStaticData,
                        string.Format("Unable to download the game data {0}: {1}", bundleHelper.AssetBundleName(), www.error), true);
                    yield break;
                }

                // The bundle is read inside the using block, before the request is disposed.
                OnBundleRetrievalComplete(www.assetBundle);
            }
        }

        private static ClientPlatform CurrentPlatform()
        {
            // RuntimePlatform names are matched by prefix. WindowsEditor and WindowsPlayer both
            // give Windows, IPhonePlayer gives Ios, and OSXEditor falls through to Other.
            string platform = Application.platform.ToString();
            if (platform.StartsWith("Windows"))
            {
                return ClientPlatform.Windows;
            }

            if (platform.StartsWith("Android"))
            {
                return ClientPlatform.Android;
            }

            return platform.StartsWith("IPhone") ? ClientPlatform.Ios : ClientPlatform.Other;
        }
    }
}
