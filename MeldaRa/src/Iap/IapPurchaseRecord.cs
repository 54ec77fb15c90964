/*
 * Serializable tally of purchases of one product, counted by the transaction ids recorded for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa.Iap
{
    [Serializable]
    [ProtoContract]
    public class IapPurchaseRecord
    {
        [ProtoMember(1)]
        public string ProductId;

        [ProtoMember(2)]
        public List<string> TransactionIds = new List<string>();

        public IapPurchaseRecord()
        {
        }

        public IapPurchaseRecord(string productId, string transactionId)
        {
            ProductId = productId;
            TransactionIds.Add(transactionId);
        }

        /// <summary>
        /// Returns the list length, so an id that appears twice is counted twice.
        /// </summary>
        public int GetQuantityPruchased()
        {
            return TransactionIds.Count;
        }

        /// <summary>
        /// Linear scan that compares strings with ordinal equality.
        /// </summary>
        public bool HasTransactionId(string transactionId)
        {
            return TransactionIds.Any(r => r == transactionId);
        }
    }
}
