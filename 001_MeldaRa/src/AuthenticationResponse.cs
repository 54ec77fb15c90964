using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class AuthenticationResponse
    {
        /// <summary>
        /// The serializer writes the first three as wire numbers 0 to 2; its reader maps the same
        /// numbers onto the last three.
        /// </summary>
        public enum FailureReason
        {
            AuthenticationFailureReasonUnknown,
            NonceRejected,
            AccountDetailsRejected,
            NotExisting,
            AccessDenied,
            Banned,
        }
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
