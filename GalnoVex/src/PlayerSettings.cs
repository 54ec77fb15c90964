using System.Collections.Generic;
using MeldaRa;
using Newtonsoft.Json;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// The client's settings: the settings file shipped with it (Resources/ClientSettings.json:
    /// environment, server ports, CDN and storage URLs, the battle's board size, moves and executive
    /// uses a turn, chain bonus and monster ids, the NPC guild, the guild and ticket limits, the
    /// event tickets' refill price in gems, the name of a new player's deck), read on first use,
    /// and the developer's choices from the dev panel, kept in PlayerPrefs over the file's
    /// environment.
    /// </summary>
    public static class PlayerSettings
    {
        /// <summary>
        /// Stored logs in with the install kept on this device (made on the first start); New
        /// makes a new install on every start.
        /// </summary>
        public enum InstallMode
        {
            Stored,
            New
        }

        private class Settings
        {
            public AppEnv AppEnv;
            public Dictionary<int, int> HttpPorts;
            public Dictionary<int, int> WebsocketPorts;
            public int LighthouseHttpPort;
            public string CdnBaseUrl;
            public string StorageBaseUrl;
            public int DefaultBoardSize;
            public int PveMovesPerTurn;
            public int PvpMovesPerTurn;
            public int PveExecUses;
            public int PvpExecUses;
            public int TilesPerCardPlayed;
            public int ChainBonusDestroyedTileCount;
            public double ChainBonusDuration;
            public IntRange MonsterIdRange;
            public System.Guid NpcGuildId;
            public string NpcGuildName;
            public int MaxGuildMembers;
            public int MaxTicketQuantity;
            public int EventTicketRefreshGemCost;
            public string DefaultDeckName;
        }

        private const string SettingsResource = "ClientSettings";
        private const string AppEnvKey = "AppEnv";
        private const string InstallModeKey = "InstallMode";
        private const string VerifyBuildNumberKey = "VerifyBuildNumber";

        private static Settings Loaded;

        /// <summary>
        /// Reads the settings resource and sets the server defaults from it. It runs on the first
        /// call to this class; a host that hands the client another ClientSettings resource (to
        /// reach a server on another port) calls it again before the start.
        /// </summary>
        public static void Load()
        {
            var settingsFile = Resources.Load<TextAsset>(SettingsResource);
            if (settingsFile == null)
            {
                throw new UnityException("The client's settings file is missing: Resources/" + SettingsResource);
            }

            Loaded = JsonConvert.DeserializeObject<Settings>(settingsFile.text);
            Defaults.HttpPorts = Loaded.HttpPorts;
            Defaults.WebsocketPorts = Loaded.WebsocketPorts;
            Defaults.LighthouseHttpPort = Loaded.LighthouseHttpPort;
            Defaults.DefaultBoardSize = Loaded.DefaultBoardSize;
            Defaults.PveMovesPerTurn = Loaded.PveMovesPerTurn;
            Defaults.PvpMovesPerTurn = Loaded.PvpMovesPerTurn;
            Defaults.PveExecUses = Loaded.PveExecUses;
            Defaults.PvpExecUses = Loaded.PvpExecUses;
            Defaults.TilesPerCardPlayed = Loaded.TilesPerCardPlayed;
            Defaults.ChainBonusDestroyedTileCount = Loaded.ChainBonusDestroyedTileCount;
            Defaults.ChainBonusDuration = Loaded.ChainBonusDuration;
            Defaults.MonsterIdRange = Loaded.MonsterIdRange;
            Defaults.NpcGuildId = Loaded.NpcGuildId;
            Defaults.NpcGuildName = Loaded.NpcGuildName;
            Defaults.MaxGuildMembers = Loaded.MaxGuildMembers;
            Defaults.MaxTicketQuantity = Loaded.MaxTicketQuantity;
            Defaults.EventTicketRefreshGemCost = Loaded.EventTicketRefreshGemCost;
            Defaults.DefaultDeckName = Loaded.DefaultDeckName;
            AssetBundleHelper.CdnBaseUrl = Loaded.CdnBaseUrl;
            AssetBundleHelper.StorageBaseUrl = Loaded.StorageBaseUrl;
        }

        private static Settings Current
        {
            get
            {
                if (Loaded == null)
                {
                    Load();
                }

                return Loaded;
            }
        }

        public static AppEnv GetAppEnv()
        {
            AppEnv fileEnv = Current.AppEnv;
            return PlayerPrefs.HasKey(AppEnvKey) ? (AppEnv)PlayerPrefs.GetInt(AppEnvKey) : fileEnv;
        }

        public static void SetAppEnv(AppEnv appEnv)
        {
            PlayerPrefs.SetInt(AppEnvKey, (int)appEnv);
        }

        public static InstallMode GetInstallMode()
        {
            return (InstallMode)PlayerPrefs.GetInt(InstallModeKey, (int)InstallMode.Stored);
        }

        public static void SetInstallMode(InstallMode installMode)
        {
            PlayerPrefs.SetInt(InstallModeKey, (int)installMode);
        }

        public static int VerifyBuildNumber()
        {
            return PlayerPrefs.GetInt(VerifyBuildNumberKey);
        }

        public static void SetVerifyBuildNumber(int buildNumber)
        {
            PlayerPrefs.SetInt(VerifyBuildNumberKey, buildNumber);
        }
    }
}
