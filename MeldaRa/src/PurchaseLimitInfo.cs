/*
 * Describes a purchase cap as a period type plus a count, with factory methods for daily and
 * weekly caps.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class PurchaseLimitInfo
    {
        public static readonly int DefaultDailyLimit = 3;
        public static readonly int DefaultWeeklyLimit = 3;

        [ProtoMember(1)]
        public PurchaseLimitType PurchaseLimitType;

        /// <summary>
        /// Stays zero unless a constructor or factory sets it.
        /// </summary>
        [ProtoMember(2)]        
        public int PurchaseLimit = 0;

        public PurchaseLimitInfo()
        {

        }

        public PurchaseLimitInfo(PurchaseLimitType purchaseLimitType, int limit)
        {
            PurchaseLimitType = purchaseLimitType;
            PurchaseLimit = limit;
        }

        /// <summary>
        /// WeeklyLimit(10) yields a Weekly cap of 10; DailyLimit mirrors this with the Daily type.
        /// </summary>
        public static PurchaseLimitInfo WeeklyLimit(int limit)
        {
            return new PurchaseLimitInfo(){ PurchaseLimitType = PurchaseLimitType.Weekly, PurchaseLimit = limit };
        }

        public static PurchaseLimitInfo DailyLimit(int limit)
        {
            return new PurchaseLimitInfo(){ PurchaseLimitType = PurchaseLimitType.Daily, PurchaseLimit = limit };
        }        
    }
}
