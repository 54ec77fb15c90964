/*
 * Protobuf-serializable player debug snapshot holding an install id, current game id, mobile flag,
 * platform, connection type and nickname.
 */
using System;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class PlayerDebugInfo
    {
        [ProtoMember(1)]
        public string InstallId;
        [ProtoMember(2)]
        public long CurrentGameId;
        [ProtoMember(3)]
        public bool IsMobile;
        [ProtoMember(4)]
        public string Platform;
        [ProtoMember(5)]
        public string InternetConnectionType;
        [ProtoMember(6)]
        public string NickName;
    }
}
