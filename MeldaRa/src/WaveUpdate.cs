/*
 * Protobuf-net message that gives the current wave number with a list of HpUpdate entries; the
 * list starts empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class WaveUpdate
    {
        [ProtoMember(1)]
        public int CurrentWaveNumber;

        [ProtoMember(2)]
        public List<HpUpdate> HpUpdates = new List<HpUpdate>();
    }
}
