/*
 * Serialized reply to a gacha request that wraps a single GachaResult.
 */
using System;
using NodaTime;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class GachaResponse {
        [ProtoMember( 1 )]
        public GachaResult GachaResult;

        public GachaResponse() {
        }

        public GachaResponse( GachaResult gachaResult ) {
            GachaResult = gachaResult;
        }
    }
}
