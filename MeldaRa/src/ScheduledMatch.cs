/*
 * Describes a timed match between two players or two guilds, storing each side in parallel lists.
 * Its ID comes from MatchId, which sorts the two IDs so either argument order gives the same
 * value. Only the member constructor sets start and end times; the guild constructors leave them
 * at their defaults.
 */
using System;
using System.Collections.Generic;

namespace MeldaRa
{
    [Serializable]
    public class ScheduledMatch
    {
        public long GameId;

        // A unique ID for this match. must be a combination of two ids
        public string Id;

        public DateTimeOffset StartTime;

        public DateTimeOffset EndTime;

        public List<Member> Members = new List<Member>();

        public List<string> GuildIds = new List<string>();

        public List<string> GuildNames = new List<string>();

        public ScheduledMatch()
        {
            
        }

        /// <summary>
        /// Members keep argument order, while Id is order-independent because MatchId sorts the two
        /// member IDs.
        /// </summary>
        public ScheduledMatch(DateTimeOffset startTime, DateTimeOffset endTime, Member member1, Member member2) 
        {
            Members.Add(member1);
            Members.Add(member2);
            
            StartTime = startTime;
            EndTime = endTime;
            Id = MatchId(member1.Id, member2.Id);
        }

        public ScheduledMatch(string guildId1, string guildName1, string guildId2, string guildName2)
        {
            Id = MatchId(guildId1, guildId2);    
            GuildIds.Add(guildId1);
            GuildIds.Add(guildId2);
            
            GuildNames.Add(guildName1);
            GuildNames.Add(guildName2);
        }

        public ScheduledMatch(string guildId1, string guildId2)
        {
            Id = MatchId(guildId1, guildId2);    
            GuildIds.Add(guildId1);
            GuildIds.Add(guildId2);
        }

        /// <summary>
        /// Uses fresh random GUIDs, so each call yields a distinct ID.
        /// </summary>
        public static ScheduledMatch TestMatch()
        {
            var guildId1 = Guid.NewGuid().ToString();
            var guildId2 = Guid.NewGuid().ToString();
            return new ScheduledMatch(
                guildId1,
                "Guild1",
                guildId2,
                "Guild2"
            );
        }    

        /// <summary>
        /// Sorting with the invariant culture makes the result independent of argument order.
        /// MatchId("b", "a") and MatchId("a", "b") both give "ab", or "a-b" with sep "-".
        /// </summary>
        public static string MatchId(string id, string id2, string sep = "")
        {
            string[] array = { id, id2 };
            Array.Sort(array, StringComparer.InvariantCulture);
            
            return string.Join(sep, array);
        }

        public class Member
        {
            public string Id;
            public string Name;

            public Member(string id, string name)
            {
                Id = id;
                Name = name;
            }
        }
    }
}
