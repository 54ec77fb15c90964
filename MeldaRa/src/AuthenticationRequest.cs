using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class AuthenticationRequest
    {
        [ProtoMember(1)]
        public AuthenticationType AuthenticationType;

        /// <summary>
        /// The install that signs in; AuthenticationType tells how.
        /// </summary>
        [ProtoMember(2)]
        public string InstallId;
    }
}
