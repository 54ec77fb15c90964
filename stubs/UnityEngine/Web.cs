// Stand-in for Unity's WWW (HTTP GET over System.Net.Http, finished on the frame thread) and AssetBundle (a JSON file of ScriptableObject assets).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Starts a GET at once; a coroutine yielding it waits until the response (or failure) has been
    /// handed to a later frame. error is null on success, else "status reason" or the exception's
    /// message; text and bytes hold the body.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();

        public WWW(string url)
        {
            this.url = url;
            int generation = Engine.Generation;
            Task.Run(() => client.GetAsync(url, cancel.Token)).ContinueWith(async request =>
            {
                byte[] body = new byte[0];
                string failure = null;
                try
                {
                    HttpResponseMessage response = request.Result;
                    body = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    failure = (e.InnerException ?? e).Message;
                }

                Engine.Post(() =>
                {
                    bytes = body;
                    error = failure;
                    isDone = true;
                }, generation);
            });
        }

        public string url { get; }

        public bool isDone { get; private set; }

        public string error { get; private set; }

        byte[] bytes = new byte[0];

        public string text => Encoding.UTF8.GetString(bytes);

        /// <summary>The downloaded body read as an asset bundle (see AssetBundle).</summary>
        public AssetBundle assetBundle => isDone && error == null ? AssetBundle.LoadFromMemory(bytes) : null;

        public override bool keepWaiting => !isDone;

        public void Dispose() => cancel.Cancel();
    }

    /// <summary>
    /// A bundle is a JSON file: {"name": "...", "assets": [{"name": "...", "type": "Namespace.Type",
    /// "data": {fields}}]}; each asset is a ScriptableObject of that type filled from data as
    /// JsonUtility does. mainAsset is the bundle file itself, as a TextAsset named after the bundle.
    /// </summary>
    public class AssetBundle : Object
    {
        JObject content;
        readonly List<Object> loaded = new List<Object>();

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            string json = Encoding.UTF8.GetString(binary);
            var content = JObject.Parse(json);
            string name = (string)content["name"] ?? string.Empty;
            return new AssetBundle { content = content, name = name, mainAsset = new TextAsset(json) { name = name } };
        }

        public Object mainAsset { get; private set; }

        /// <summary>Reads the assets assignable to type over the next frames.</summary>
        public AssetBundleRequest LoadAllAssetsAsync(Type type)
        {
            var request = new AssetBundleRequest();
            int frames = 0;
            request.step = () =>
            {
                request.progress = 0.5f;
                if (++frames < 2)
                {
                    return false;
                }

                request.allAssets = LoadAll(type);
                return true;
            };
            Scenes.Track(request);
            return request;
        }

        Object[] LoadAll(Type type)
        {
            var assets = new List<Object>();
            foreach (JToken entry in content?["assets"] ?? new JArray())
            {
                Type assetType = FindType((string)entry["type"]);
                if (assetType == null || !typeof(ScriptableObject).IsAssignableFrom(assetType) || !type.IsAssignableFrom(assetType))
                {
                    Debug.LogWarning("Asset bundle " + name + ": skipped asset of unknown type " + entry["type"]);
                    continue;
                }

                ScriptableObject asset = ScriptableObject.CreateInstance(assetType);
                JsonUtility.FromJsonOverwrite(entry["data"]?.ToString() ?? "{}", asset);
                asset.name = (string)entry["name"] ?? assetType.Name;
                assets.Add(asset);
            }

            loaded.AddRange(assets);

            return assets.ToArray();
        }

        static Type FindType(string typeName)
        {
            IEnumerable<Type> types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
            {
                try
                {
                    return a.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    return e.Types.Where(t => t != null);
                }
            });
            return types.FirstOrDefault(t => t.FullName == typeName) ?? types.FirstOrDefault(t => t.Name == typeName);
        }

        /// <summary>Releases the bundle; with true the assets loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            content = null;
            destroyed = true;
            if (unloadAllLoadedObjects)
            {
                loaded.ForEach(asset => asset.destroyed = true);
            }
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object[] allAssets { get; internal set; }
    }
}
