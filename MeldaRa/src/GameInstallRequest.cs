using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class GameInstallRequest
    {
        [ProtoMember(1)]
        public GameInstallCommand GameInstallCommand;

        /// <summary>
        /// The install the command acts on; for SetNickName it carries the wanted Nickname.
        /// </summary>
        [ProtoMember(2)]
        public GameInstall GameInstall;
    }
}
