/*
 * Serialized trade request whose constructor creates an empty Trade.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class TradeRequest {
        [ProtoMember( 1 )]
        public Trade Trade;

        public TradeRequest() {
            Trade = new Trade();
        }
    }
}
