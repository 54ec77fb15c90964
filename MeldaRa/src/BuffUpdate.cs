/*
 * Protobuf-net message that lists ClientBuff entries to add and gives one buff id to remove; the
 * list starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using MeldaRa.ClientModels;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class BuffUpdate
    {
        [ProtoMember(1)]
        public List<ClientBuff> BuffsToAdd = new List<ClientBuff>();

        /// <summary>
        /// 0 or less removes nothing.
        /// </summary>
        [ProtoMember(2)]
        public int ToRemoveId;
    }
}
