using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class PlayerDataResponse
    {
        /// <summary>
        /// The request this answers; it picks which of the other fields are filled.
        /// </summary>
        [ProtoMember(1)]
        public PlayerDataRequestType PlayerDataRequestType;

        [ProtoMember(2)]
        public PlayerData PlayerData;

        [ProtoMember(3)]
        public PlayerSearchResult PlayerSearchResult;

        [ProtoMember(4)]
        public List<GameMeta> Games = new List<GameMeta>();

        [ProtoMember(5)]
        public PlayerDataResponseResult PlayerDataResponseResult;
    }
}
