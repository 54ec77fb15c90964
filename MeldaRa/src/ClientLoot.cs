/*
 * Protobuf-serializable loot payload whose container list starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class ClientLoot
    { 
        [ProtoMember(1)]
        public List<ClientLootContainer> Containers = new List<ClientLootContainer>();
    }
}
