/*
 * Protobuf-net message that batches HpUpdate and DamageResult entries in two lists, both of which
 * start empty rather than null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class StatsUpdate
    {
        [ProtoMember(1)]
        public List<HpUpdate> HpUpdates = new List<HpUpdate>();

        [ProtoMember(2)]
        public List<DamageResult> DamageResults = new List<DamageResult>();
    }
}
