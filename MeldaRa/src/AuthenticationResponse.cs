/*
 * Data contracts serialized with protobuf-net: an authentication result made of a success flag and
 * a failure reason, plus the two-value status enum for account creation.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class AuthenticationResponse
    {
        public enum FailureReason
        {
            /// <summary>
            /// Value 0 and so the default: a Reason that nothing sets, or that a message leaves
            /// out, reads as this.
            /// </summary>
            AuthenticationFailureReasonUnknown,
            NonceRejected,
            AccountDetailsRejected,
            NotExisting,
            AccessDenied,
            Banned,
        }

        [ProtoMember(1)]
        public bool Success;

        [ProtoMember(2)]
        public FailureReason Reason;
    }

    [Serializable]
    [ProtoContract]
    public class CreateAccountResponse
    {
        /// <summary>
        /// Wire numbers 0 and 1, in this order.
        /// </summary>
        public enum Status
        {
            Invalid,
            Valid,
        }
    }
}
