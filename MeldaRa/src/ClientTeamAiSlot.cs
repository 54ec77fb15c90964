/*
 * Team slot pairing an AI install with an optional player install. HasPlayer is true only when the
 * player is non-null.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class ClientTeamAiSlot {
        [ProtoMember(1)]
        public GameInstall AiPlayer;
        [ProtoMember(2)]
        public GameInstall Player;

        public bool HasPlayer() {
            return Player != null;
        }
    }
}
