using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// The teams of a game as listed before it starts.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TeamsMeta
    {
        [ProtoMember(1)]
        public List<TeamMeta> Teams = new List<TeamMeta>();

        /// <summary>
        /// The first team with that name, or null.
        /// </summary>
        public TeamMeta GetTeamByName(string name)
        {
            return Teams.FirstOrDefault(t => t.Name == name);
        }
    }
}
