/*
 * Serialized trade reply carrying the result, the trade, an error and in-app purchase processing
 * details.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class TradeResponse {
        [ProtoMember( 1 )]
        public TradeResult TradeResult;

        /// <summary>
        /// Initialized so Trade is never null after construction, even with the single-argument
        /// constructor.
        /// </summary>
        [ProtoMember( 2 )]
        public Trade Trade = new Trade();

        [ProtoMember( 3 )]
        public string Error;

        [ProtoMember( 5 )]
        public ProcessIapInvoiceResponseType ProcessIapInvoiceResponseType;

        [ProtoMember( 6 )]
        public bool IsIapTransactionIdAlreadyProcessed;

        public TradeResponse() {
        }

        public TradeResponse( TradeResult tradeResult ) {
            TradeResult = tradeResult;
        }
    }
}
