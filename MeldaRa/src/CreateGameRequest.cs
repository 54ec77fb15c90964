/*
 * Protobuf-serializable request to create a game. It carries a name, game type and subtype, a team
 * name, and a list of short ids to invite, which starts empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class CreateGameRequest
    {
        [ProtoMember(1)]
        public string GameName;
        [ProtoMember(2)]
        public GameType GameType;
        [ProtoMember(3)]
        public string TeamName;
        [ProtoMember(6)]
        public GameSubType GameSubType;
        [ProtoMember(7)]
        public List<string> InviteShortIds = new List<string>();
    }
}
