using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// One named container of loot (e.g. a chest) and the items it held.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class ClientLootContainer
    {
        [ProtoMember(1)]
        public List<PlayerItem> Items = new List<PlayerItem>();

        [ProtoMember(2)]
        public string ContainerName;
    }
}
