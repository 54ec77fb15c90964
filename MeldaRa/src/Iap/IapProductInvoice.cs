/*
 * Serializable record of one store purchase as it travels over the wire. It bundles the store's
 * receipt data with a flag saying whether local verification passed.
 */
using ProtoBuf;

namespace MeldaRa.Iap
{
    [System.Serializable]
    [ProtoContract]
    public class IapProductInvoice
    {
        [ProtoMember(1)]
        public string ProductId;

        [ProtoMember(2)]
        public IapPurchaseStoreType IapPurchaseStoreType;

        [ProtoMember(3)]
        public string TransactionId;

        [ProtoMember(4)]
        public string Invoice;

        [ProtoMember(5)]
        public bool PassedLocalVerification;

        [ProtoMember(6)]
        public string GooglePurchaseToken;

        /// <summary>
        /// googlePurchaseToken defaults to null, so callers for a store without such a token can
        /// leave it out.
        /// </summary>
        public IapProductInvoice(string productId, IapPurchaseStoreType iapPurchaseStoreType, string transactionId, string invoice, bool passedLocalVerification, string googlePurchaseToken=null)
        {
            ProductId = productId;
            Invoice = invoice;
            TransactionId = transactionId;
            IapPurchaseStoreType = iapPurchaseStoreType;
            PassedLocalVerification = passedLocalVerification;
            GooglePurchaseToken = googlePurchaseToken;
        }

        /// <summary>
        /// Parameterless constructor that lets protobuf-net create the object before filling in the
        /// tagged fields.
        /// </summary>
        public IapProductInvoice() { }
    }
}
