/*
 * Locates the game server for this client. Awake picks the HTTP port and a client version string
 * from the app environment. LoadClusterInfo fills a queue of default hosts and starts a coroutine
 * that asks each host in turn for cluster info until one answers. A parsed reply goes to
 * SetNodeInfo, which chooses the node whose address and websocket port GetHttpUrl and
 * GetWebsocketUrl later turn into URLs. If no host answers, OnClusterInfoLoadError fires; if a
 * reply has no usable node, an update popup is shown instead of raising OnClusterInfoLoaded. A
 * positive ProxyHttpPort sends both the info request and the websocket URL to a fixed proxy host.
 */
using MeldaRa;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GalnoVex
{
    public sealed class ClusterInfoService : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so it is null before the component wakes and
        /// after it is destroyed.
        /// </summary>
        public static ClusterInfoService Instance;
        public AppEnv AppEnv;

        public string ClientVersion { get; private set; }
        public bool UseDevBundles { get; private set; }

        /// <summary>
        /// Zero or less means no proxy is used (see IsUsingProxy).
        /// </summary>
        [SerializeField]
        private int ProxyHttpPort;
        [SerializeField]
        private int ProxyWebsocketPort;

        /// <summary>
        /// Refilled by each LoadClusterInfo call; every request attempt removes one host from it.
        /// </summary>
        private Queue<string> HostQueue;
        private int WebsocketPort;
        private int HttpPort;
        /// <summary>
        /// Stays null until a reply contains a usable node; string concatenation turns null into an
        /// empty host, so URLs built earlier have nothing before the port.
        /// </summary>
        private string CurrentHost;
        private bool DevelopmentUsesLighthouse = false;

        public delegate void OnClusterInfoLoadedEvent();
        /// <summary>
        /// Both events start as no-op lambdas, so invoking them with no subscribers does not throw.
        /// </summary>
        public OnClusterInfoLoadedEvent OnClusterInfoLoaded = () => { };

        public delegate void OnClusterInfoLoadErrorEvent();
        public OnClusterInfoLoadErrorEvent OnClusterInfoLoadError = () => { };

        void Awake()
        {
            DontDestroyOnLoad(this.gameObject);
            Instance = this;

            // With DevelopmentUsesLighthouse left false, development builds use the first entry of
            // Defaults.HttpPorts; every other environment uses the lighthouse port.
            if (PlayerSettings.GetAppEnv() == AppEnv.Development && !DevelopmentUsesLighthouse)
            {
                HttpPort = MeldaRa.Defaults.HttpPorts[0];
            }
            else
            {
                HttpPort = MeldaRa.Defaults.LighthouseHttpPort;
            }

            if (PlayerSettings.GetAppEnv() == AppEnv.Development)
            {
                UseDevBundles = true;
                // Development sends the machine name as the client version in the info URL path.
                ClientVersion = System.Environment.MachineName;
            }
            else
            {
                ClientVersion = MeldaRa.FunVersions.ClientVersion;
                UseDevBundles = false;
            }
        }

        void OnDestroy()
        {
            Instance = null;
        }

        public string GetWebsocketUrl()
        {
            return HostToWebsocketUrl(CurrentHost);
        }

        public string GetHttpUrl()
        {
            return HostToHttpUrl(CurrentHost);
        }

        public void LoadClusterInfo()
        {
            // Dequeue in the coroutine throws on an empty queue, so GetDefaultIps must return at
            // least one host.
            HostQueue = new Queue<string>(ClusterInfo.GetDefaultIps(PlayerSettings.GetAppEnv()));
            StartCoroutine(LoadClusterInfoCo());
        }

        IEnumerator LoadClusterInfoCo()
        {
            var hostname = HostQueue.Dequeue();

            var url = $"{HostToHttpUrl(hostname)}/info/{ClientVersion}";

            // The proxy URL ignores the dequeued hostname, but that host is still used up from the
            // queue.
            if (IsUsingProxy())
            {
                url = $"http://proxy.example:{ProxyHttpPort}/info/{ClientVersion}";
            }

            Debug.Log("Retrieving Cluster Info from " + url);

            using (WWW www = new WWW(url))
            {
                // Suspends the coroutine until the download finishes or fails.
                yield return www;

                if (www.error != null)
                {
                    Debug.Log("WWW error:" + www.error);

                    // Each retry starts a fresh coroutine on the next host. The error event fires
                    // only once every queued host has failed.
                    if (HostQueue.Count == 0)
                    {
                        OnClusterInfoLoadError();
                    }
                    else
                    {
                        StartCoroutine(LoadClusterInfoCo());
                    }
                }
                else
                {
                    ClusterInfo clusterInfo = (ClusterInfo)JsonUtility.FromJson(www.text, typeof(ClusterInfo));
                    Debug.Log("Found cluster info " + clusterInfo.ProfileId + " " + clusterInfo.Nodes.Count);

                    // Cleared first so a host left over from an earlier load cannot hide a reply
                    // that lacks a usable node.
                    CurrentHost = null;
                    SetNodeInfo(clusterInfo);

                    //If empty then it must not have found the player node
                    if (string.IsNullOrEmpty(CurrentHost))
                    {
                        // Choosing the action opens the store page, and closing the popup goes to
                        // UpdatePopupClosed.
                        PopupManager.Instance.CreatePopup("UPDATE", "New Version Available", LoadUpdateUrl, false, null, UpdatePopupClosed, "UPDATE");
                        Debug.Log("Player node not found");
                    }
                    else
                    {
                        OnClusterInfoLoaded();
                    }
                }
            }
        }

        /// <summary>
        /// In ConnectToProduction it takes the first node with the fixed address and stops.
        /// Otherwise the loop does not break, so the last node flagged IsPlayerNode wins. The
        /// websocket port is looked up in Defaults.WebsocketPorts by the node's ProfileId.
        /// </summary>
        private void SetNodeInfo(ClusterInfo clusterInfo)
        {
            foreach (var node in clusterInfo.Nodes)
            {
                if (PlayerSettings.GetAppEnv() == AppEnv.ConnectToProduction)
                {
                    if (node.IpAddress == "game-node.example")
                    {
                        CurrentHost = node.IpAddress;
                        WebsocketPort = MeldaRa.Defaults.WebsocketPorts[node.ProfileId];
                        break;
                    }
                }
                else if (node.IsPlayerNode)
                {
                    CurrentHost = node.IpAddress;
                    WebsocketPort = MeldaRa.Defaults.WebsocketPorts[node.ProfileId];
                }
            }
        }

        private string HostToHttpUrl(string hostname)
        {
            return "http://" + hostname + ":" + HttpPort;
        }

        /// <summary>
        /// Through the proxy, the hostname and the node's websocket port are both ignored.
        /// </summary>
        private string HostToWebsocketUrl(string hostname)
        {
            if (IsUsingProxy())
            {
                return $"ws://proxy.example:{ProxyWebsocketPort}";
            }

            return "ws://" + hostname + ":" + WebsocketPort;
        }

        private void LoadUpdateUrl()
        {
            Debug.Log("Loading update url in browser");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.chiefpuzzleofficer");
        }

        /// <summary>
        /// Closing the popup reopens it with this same close handler, so it cannot be dismissed.
        /// </summary>
        private void UpdatePopupClosed()
        {
            PopupManager.Instance.CreatePopup("UPDATE",
                "Cannot Continue Without Updating", LoadUpdateUrl, false, null, UpdatePopupClosed, "UPDATE");
        }

        private bool IsUsingProxy()
        {
            return ProxyHttpPort > 0;
        }
    }
}
