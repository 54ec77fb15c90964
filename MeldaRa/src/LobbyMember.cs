/*
 * Protobuf-serializable lobby member holding a game install, a guild id and a deck id.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class LobbyMember
    {
        [ProtoMember(1)]
        public GameInstall GameInstall;
        [ProtoMember(2)]
        public string GuildId;
        [ProtoMember(3)]
        public string DeckId;
        /// <summary>
        /// With no ProtoMember tag, LastActivity is left out of protobuf encoding and reads as 0
        /// after deserialization.
        /// </summary>
        public long LastActivity = 0;

        public LobbyMember() {
        }

        public LobbyMember(GameInstall gameInstall, string guildId) {
            GameInstall = gameInstall;
            GuildId = guildId;
        }
    }
}
