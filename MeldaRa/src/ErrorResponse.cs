/*
 * Serialized error reply that carries a single message string.
 */
using System;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class ErrorResponse {
        [ProtoMember( 1 )]
        public string Message;

        public ErrorResponse() {
        }

        public ErrorResponse( string message ) {
            Message = message;
        }
    }
}
