/*
 * Protobuf and Serializable data for a guild: identity, description, owner, points, rank and
 * member count, plus a test for whether it is the NPC guild.
 */
using System;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class ClientGuild {
        [ProtoMember( 1 )]
        public string Id;

        [ProtoMember( 2 )]
        public string Name;

        [ProtoMember( 3 )]
        public string Description;

        [ProtoMember( 6 )]
        public string CreatedAt;

        [ProtoMember( 8 )]
        public string OwnerShortId;

        [ProtoMember( 9 )]
        public int GuildPoints;

        [ProtoMember( 10 )]
        public double Rank;

        [ProtoMember( 11 )]
        public int MemberCount;

        public bool IsNpcGuild() {
            // Uses ordinal, case-sensitive string equality, so only an exact match with
            // Defaults.NpcGuildName counts.
            return Name == Defaults.NpcGuildName;
        }
    }
}
