/*
 * Serialized request to roll a gacha, naming the request type, the target entity and a currency
 * price preference.
 */
using System;
using ProtoBuf;

namespace MeldaRa {

    [Serializable]
    [ProtoContract]
    public class GachaRequest {
        [ProtoMember( 1 )]
        public GachaRequestType GachaRequestType;

        [ProtoMember( 2 )]
        public long GachaEntityId;

        [ProtoMember( 3 )]
        public CurrencyPricePref CurrencyPricePref;

        public GachaRequest() {
        }

        /// <summary>
        /// CurrencyPricePref stays at its default value with this constructor.
        /// </summary>
        public GachaRequest( GachaRequestType gachaRequestType, long gachaEntityId ) {
            GachaEntityId = gachaEntityId;
            GachaRequestType = gachaRequestType;
        }
    }
}
