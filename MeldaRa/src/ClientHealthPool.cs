using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// Health shared by a team: what is left and what it started with.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class ClientHealthPool
    {
        [ProtoMember(1)]
        public float Health;

        [ProtoMember(2)]
        public float BaseHealth;
    }
}
