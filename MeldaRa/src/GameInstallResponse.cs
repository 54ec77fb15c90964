/*
 * Protobuf-net message that pairs a GameInstallCommand with its GameInstallResponseStatus and a
 * GameInstall, as fields 1 to 3.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class GameInstallResponse
    {
        [ProtoMember(1)]
        public GameInstallCommand GameInstallCommand;

        [ProtoMember(2)]
        public GameInstallResponseStatus GameInstallResponseStatus;

        [ProtoMember(3)]
        public GameInstall GameInstall;
    }
}
