/*
 * Protobuf and binary-serializable metadata for a game, with static filters that sort a list of
 * games into scheduled guild slots and player-created guild games. The time-based filters read now
 * in Unix seconds from TimeProvider.Current.UtcNow, and a game counts as started when StartedAt >
 * 0 and as ended when EndedAt != 0. AvailableScheduledGames joins the started and current-slot
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class GameMeta
    {
        [ProtoMember(1)]
        public string Host;
        [ProtoMember(2)]
        public long GameId;
        [ProtoMember(5)]
        public GameType GameType;
        [ProtoMember(6)]
        public long CreatedAt;
        [ProtoMember(7)]
        public long StartedAt;
        [ProtoMember(8)]
        public string CreatorId;
        [ProtoMember(9)]
        public string GameName;
        [ProtoMember(10)]
        public GameSubType GameSubType;
        [ProtoMember(11)]
        public TeamsMeta TeamsMeta;
        [ProtoMember(12)]
        public string ChatChannelName;
        [ProtoMember(13)]
        public long EndedAt;

        /// <summary>
        /// Gives the distinct CreatedAt values of GuildScheduled games; the HashSet drops repeats
        /// and the resulting list has no guaranteed order.
        /// </summary>
        public static List<long> GetSlotStartTimes(List<GameMeta> games)
        {
            var result = new HashSet<long>();
            foreach (var g in games.Where(g => g.GameSubType == GameSubType.GuildScheduled))
            {
                result.Add(g.CreatedAt);
            }
            return result.ToList();
        }

        public static List<GameMeta> PlayerCreatedPvpGames(List<GameMeta> games)
        {
            return games.Where(g => g.GameSubType == GameSubType.Guild).ToList();
        }

        public static List<GameMeta> StartedScheduledGames(List<GameMeta> games)
        {
            var now = DateTimeUtil.ToUnixTimeSeconds(TimeProvider.Current.UtcNow);
            // Keeps scheduled games that have started but not ended, oldest CreatedAt first.
            return games.Where(g => g.GameSubType == GameSubType.GuildScheduled && g.StartedAt > 0 && g.EndedAt == 0).OrderBy(g => g.CreatedAt).ToList();
        }

        public static List<GameMeta> CurrentSlotAvailableGames(List<GameMeta> games)
        {
            var now = DateTimeUtil.ToUnixTimeSeconds(TimeProvider.Current.UtcNow);
            // A slot stays joinable for 300 seconds after CreatedAt: created at 1000, it is kept
            // at now 1300 (300 is not > 300) and dropped at 1301.
            return
                games.Where(
                    g =>
                     g.GameSubType == GameSubType.GuildScheduled && g.CreatedAt <= now && g.EndedAt == 0 && g.StartedAt == 0 && !(now - g.CreatedAt > 5 * 60)).OrderBy(g => g.CreatedAt).ToList();
        }

        public static List<GameMeta> AvailableScheduledGames(List<GameMeta> games)
        {
            // The two lists cannot share a game, since one needs StartedAt > 0 and the other
            // StartedAt == 0; started games come first, then joinable ones.
            return StartedScheduledGames(games).Concat(CurrentSlotAvailableGames(games)).Distinct().ToList();
        }

        public static List<GameMeta> PendingScheduledGames(List<GameMeta> games)
        {
            // Unlike CurrentSlotAvailableGames, this needs CreatedAt strictly before now and has
            // no 300-second cutoff.
            var now = DateTimeUtil.ToUnixTimeSeconds(TimeProvider.Current.UtcNow);
            return
                games.Where(
                    g =>
                        g.GameSubType == GameSubType.GuildScheduled && g.CreatedAt < now && g.EndedAt == 0 &&
                        g.StartedAt == 0).OrderBy(g => g.CreatedAt).ToList();
        }

        public bool HasPlayer(string shortId)
        {
            // Needs TeamsMeta to be set; it returns true for the first team that reports the
            // player.
            foreach (var t in TeamsMeta.Teams)
            {
                if (t.HasPlayer(shortId)) return true;
            }
            return false;
        }

        public bool IsGameActive()
        {
            return StartedAt > 0 && EndedAt == 0;
        }

        public bool IsGameAvailable()
        {
            return EndedAt == 0;
        }
    }
}
