// Stands in for the game's server: its in-memory state (no database), and the static-data bundle
// it starts new players from.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MeldaRa;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>
    /// Everything the server knows, kept in memory for as long as it runs.
    /// </summary>
    public class ServerState
    {
        public ServerState(StaticBundle staticData)
        {
            StaticData = staticData;
        }

        public StaticBundle StaticData { get; }

        /// <summary>
        /// The game installs (accounts) with their player data, by install id and by short id.
        /// </summary>
        public Dictionary<string, Player> Players { get; } = new Dictionary<string, Player>();

        public Dictionary<string, Player> PlayersByShortId { get; } = new Dictionary<string, Player>();

        /// <summary>
        /// The guilds by id (every install is in one: Server.Guilds.cs), each guild's headquarters
        /// and the items it owns (its funds).
        /// </summary>
        public Dictionary<string, ClientGuild> Guilds { get; } = new Dictionary<string, ClientGuild>();

        public Dictionary<string, GuildHqData> GuildHqs { get; } = new Dictionary<string, GuildHqData>();

        public Dictionary<string, List<Item>> GuildItems { get; } = new Dictionary<string, List<Item>>();

        /// <summary>
        /// The guild cards each guild has bought, by guild id.
        /// </summary>
        public Dictionary<string, List<ClientCard>> GuildCards { get; } = new Dictionary<string, List<ClientCard>>();
    }

    /// <summary>
    /// One game install and what it owns.
    /// </summary>
    public class Player
    {
        public GameInstall Install;

        /// <summary>
        /// Currency items, quests, received messages, friends, portrait, buffs and entity pool, as
        /// sent in answer to GetPlayerData.
        /// </summary>
        public PlayerData Data = new PlayerData();

        public List<ClientCard> Cards = new List<ClientCard>();

        public List<DeckData> Decks = new List<DeckData>();

        public string CurrentDeckId;

        public string CurrentGuildBattleDeckId;
    }

    /// <summary>
    /// The static-data bundle: the engine stand-in's JSON form of an asset bundle, {"assets":
    /// [{"type", "name", "data"}]}, whose catalog assets hold the game's static data.
    /// </summary>
    public class StaticBundle
    {
        private JObject Content;

        public static StaticBundle Load(string file)
        {
            return new StaticBundle { Content = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : null };
        }

        /// <summary>
        /// Reads one list field of the catalog asset of that type (named with or without its
        /// namespace) as the client's JsonUtility does, as new objects on every call; empty when
        /// the bundle or the catalog is missing.
        /// </summary>
        public List<T> Read<T>(string catalogType, string field)
        {
            return ReadOne<List<T>>(catalogType, field) ?? new List<T>();
        }

        /// <summary>
        /// As Read, one field of any type; null when the bundle or the catalog is missing.
        /// </summary>
        public T ReadOne<T>(string catalogType, string field)
        {
            JToken asset = Content?["assets"]?.FirstOrDefault(a => ((string)a["type"])?.Split('.').Last() == catalogType);
            JToken value = asset?["data"]?[field];
            return value == null ? default(T) : UnityEngine.JsonUtility.FromJson<T>(value.ToString());
        }
    }
}
