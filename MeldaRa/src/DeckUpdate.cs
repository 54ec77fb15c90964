/*
 * Protobuf-serializable wrapper carrying one deck's data as an update.
 */
using System;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class DeckUpdate {
        [ProtoMember(1)]
        public DeckData DeckData;
    }
}
