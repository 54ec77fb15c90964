/*
 * Protobuf-serializable lobby snapshot holding the lobby id, game type and subtype, owning
 * install, game id and member list. Wire tags are out of field order: Members uses tag 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class ClientGameLobby {
        [ProtoMember(1)]
        public string Id;
        [ProtoMember(2)]
        public GameType GameType;
        [ProtoMember(3)]
        public GameSubType GameSubType;
        [ProtoMember(5)]
        public GameInstall Owner;
        [ProtoMember(6)] 
        public long GameId;
        [ProtoMember(4)]
        public List<LobbyMember> Members = new List<LobbyMember>();
    }
}
