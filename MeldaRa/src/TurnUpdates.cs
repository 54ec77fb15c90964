/*
 * Protobuf-net wrapper for a list of TurnUpdate entries; the list is empty, not null, at
 * construction.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class TurnUpdates
    {
        [ProtoMember(1)]
        public List<TurnUpdate> Updates = new List<TurnUpdate>();
    }
}
