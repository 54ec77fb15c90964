using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// A developer cheat: CheatType with its Items or Value; admin cheats carry AdminCode.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class CheatRequest
    {
        [ProtoMember(1)]
        public CheatType CheatType;

        [ProtoMember(2)]
        public List<Item> Items = new List<Item>();

        [ProtoMember(3)]
        public int Value;

        [ProtoMember(4)]
        public string AdminCode;
    }
}
