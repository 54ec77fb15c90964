/*
 * Derives file names, content-delivery URLs and local archive paths for asset bundles, their
 * manifests and static JSON data, all keyed by platform, bundle group and client version. The
 * constructor fixes the version string once, and every name or path method builds on
 * AssetBundleName or StaticDataName, so each of them changes when that version changes. Local
 * paths all sit under Defaults.ClientArchiveDirectory(), while remote URLs join the shared static
 * base URLs with the same names.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MeldaRa
{
    public class AssetBundleHelper
    {
        public ClientPlatform ClientPlatform { get; private set; }
        public AssetBundleGroup AssetBundleGroup { get; private set; }
        /// <summary>
        /// Either the shared client version or, for dev bundles, the machine name joined to it by a
        /// dash; every bundle and static data name embeds it.
        /// </summary>
        public string ClientVersion { get; private set; }

        /// <summary>
        /// Static and shared by every instance; the client sets them from its settings file at
        /// start.
        /// </summary>
        public static string CdnBaseUrl { get; set; } = "https://assets-cdn.example";
        public static string StorageBaseUrl { get; set; } = "https://static-storage.example/staticdata"; 

        /// <summary>
        /// Only CoreData has a project folder here, so UnityFolder throws KeyNotFoundException for
        /// any other group.
        /// </summary>
        private Dictionary<AssetBundleGroup, string> UnityBundleFolders = new Dictionary<AssetBundleGroup, string>
        {
            {AssetBundleGroup.CoreData, "Assets/Shared/CatalogInstances"},
        };

        /// <summary>
        /// Uses the plain client version, never the dev-prefixed one, since it is static and has no
        /// instance state.
        /// </summary>
        public static string NewsUrl()
        {
            return $"{StorageBaseUrl}/News-{FunVersions.ClientVersion}.xml";
        }

        public AssetBundleHelper(ClientPlatform clientPlatform, AssetBundleGroup assetBundleGroup, bool isDevBundle)
        {
            this.ClientPlatform = clientPlatform;
            this.AssetBundleGroup = assetBundleGroup;

            // Prefixing the machine name gives a developer's bundles names of their own, so they
            // do not share a name with release bundles of the same version.
            if (isDevBundle)
            {
                ClientVersion = $"{Environment.MachineName}-{FunVersions.ClientVersion}";
            }
            else
            {
                ClientVersion = FunVersions.ClientVersion;
            }
        }

        public string UnityFolder()
        {
            return UnityBundleFolders[this.AssetBundleGroup];
        }

        public string AssetBundleUrl()
        {
            return $"{CdnBaseUrl}/{AssetBundleName()}";
        }

        public string AssetBundleName()
        {
            // Enum values are formatted by name: a CoreData helper with version 1.2 gives
            // "<platform>-CoreData-1.2.bundle".
            return $"{this.ClientPlatform}-{this.AssetBundleGroup}-{ClientVersion}.bundle";
        }

        public string AssetBundleManifestName()
        {
            return AssetBundleName() + ".manifest";
        }

        public string LocalAssetBundlePath()
        {
            return Path.Combine(Defaults.ClientArchiveDirectory(), AssetBundleName());
        }

        public string LocalAssetBundleManifestPath()
        {
            return Path.Combine(Defaults.ClientArchiveDirectory(), AssetBundleManifestName());
        }

        /// <summary>
        /// The name is the caller's name plus the version, e.g. "cards" with version 1.2 gives
        /// "cards-1.2.json".
        /// </summary>
        public string StaticDataName(string name)
        {
            return $"{name}-{ClientVersion}.json";
        }

        public string LocalStaticDataPath(string name)
        {
            return Path.Combine(Defaults.ClientArchiveDirectory(), StaticDataName(name));
        }
    }
}
