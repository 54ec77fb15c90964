/*
 * Holds game-wide settings as public static fields that any code can read or overwrite.
 * SetDefaults changes only three timing windows, and only when SpeedGame is already true. The
 * client archive path is built from the user's application data folder, FunVersions.ClientVersion
 * and the platform flag. Executive slot queries are answered from a fixed private list of unlock
 * levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using System.IO;

namespace MeldaRa
{
  /// <summary>
  /// Global settings held in mutable static fields. Most have no value set here.
  /// </summary>
  public class Defaults
    {
        public static bool SpeedGame = false;
        public static double GameUpdateInterval;
        public static int PveExecUses;
        public static int PvpExecUses;
        public static int ExecUsesPerSlot;
        public static string AiDeckName;
        public static string DefaultPvpGameName;
        public static string DefaultPveGameName;
        public static int DefaultBoardSize;
        public static int LighthouseHttpPort;
        public static double GameStartDelay;
        public static double StartTurnDelay;
        public static double PvpPhaseChangeStartTurnAdditionalDelay;
        public static double SwapWindow;
        public static double MonsterWindow;
        public static double PlayerEffectwindow;
        public static double PvpPhaseTwoDuration;
        public static double ChainBonusDuration;

        public static int PveMovesPerTurn;
        public static int PvpMovesPerTurn;
        public static int PvpPhaseOneMatchesToWin;
        public static double AiSwapDelay;
        public static double AiMonsterWindowDelay;
        public static string AiDeckOwner;

        public static Guid NpcGuildId;
        /// <summary>
        /// These two port maps are auto-properties with no initializer, so they stay null until
        /// something assigns them.
        /// </summary>
        public static Dictionary<int, int> WebsocketPorts { get; set; }
        public static Dictionary<int, int> HttpPorts { get; set; }

        public static int MaxGuildMembers;
        public static int StartingGuildFunds;
        public static string NpcGuildOwner;
        public static string NpcGuildName;
        public static string DefaultDeckName;
        public static string GlobalItemCategory;
        public static int DefaultGuildExecCardCount;
        public static int DefaultGuildCardCount;
        public static int MaxStaffCardsPerSlot;
        public static int NumberOfDecksPerPlayer;
        public static int TilesPerCardPlayed;
        public static int MileageCap;
        public static int ChainBonusDestroyedTileCount;
        public static int MysteryBoxRequiredMatches;
        public static int ChainsPerBonusMove;
        public static int MaxCardLevel;
        public static int MaxNameLength;

        public static int MaxTicketQuantity;
        public static int TicketRefreshTime;
        public static int EventTicketRefreshGemCost;
        public static string EventTicketBonusChestTag;
        public static int GemsGrantedForStoryCompleted;
        public static int ExpPotionDuration;

        public static string ChatGlobal;
        public static string ChatSystemFrom;

        public static bool StoryOnCompleteLoadNext;

        public static int AiId;
        public static IntRange MonsterIdRange;
        public static IntRange PlayerIdRange;

        private static Random Random;

        public static string ClientArchiveDirectory() {
            // Points to a "GalnoVex" folder under the current user's roaming application data
            // folder. Nothing here creates that folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GalnoVex");
        }
        public static string ClientArchiveName(bool isPc) {
            // PC builds get a .zip name and all others an .apk name. Both embed
            // FunVersions.ClientVersion as read at call time, so a version change yields a
            // different file name.
            if(isPc) { return "Game-" + FunVersions.ClientVersion + ".zip"; }
            else { return "Game-" + FunVersions.ClientVersion + ".apk"; }
        }
        public static string ClientArchivePath(bool isPc) {
            // Joins the folder and file name, so a PC client's path ends with the GalnoVex folder
            // followed by the versioned .zip name.
            return Path.Combine(ClientArchiveDirectory(), ClientArchiveName(isPc));
        }

        /// <summary>
        /// The player levels at which a deck's executive slots open, one slot each (at most
        /// DeckValues.ExecMaxCardCount).
        /// </summary>
        private static List<int> ExecutivesAvailableAtLevel = new List<int> { 1, 5, 10 };

        /// <summary>
        /// When SpeedGame is false nothing is assigned. Even in speed mode, other windows such as
        /// MonsterWindow and StartTurnDelay keep whatever value they already had, including a zero
        /// default.
        /// </summary>
        public static void SetDefaults()
        {
            // Speed mode shortens these windows to 0.1. It must be set before SetDefaults is
            // called.
            if(SpeedGame) {
              SwapWindow = 0.1;
              PlayerEffectwindow = 0.1;
              GameUpdateInterval = 0.1;
            }
        }

        /// <summary>
        /// These deck composition counts are mutable statics with initial values. ExecMaxCardCount
        /// of 3 matches the three unlock levels listed above.
        /// </summary>
        public static class DeckValues {
            public static int RegularGuildCardCount = 2;
            public static int RegularCardCount = 8;
            public static int ExecGuildCardCount = 1;
            public static int ExecMinCardCount = 1;
            public static int ExecMaxCardCount = 3;
        }

        /// <summary>
        /// Counts the unlock levels at or below the given level. For unlock levels {1,5,10}, level
        /// 5 gives 2. ExecutivesAvailableAtLevel must be filled before this call.
        /// </summary>
        public static int AvailableExecutivesAtLevel(int levelToCheck)
        {
            // Level 0 or a negative level throws. Any level from 10 upward gives 3, and levels 1
            // to 4 give 1.
            if (levelToCheck < 1) { throw new Exception("Invalid level passed"); }
            return ExecutivesAvailableAtLevel.Count(l => levelToCheck >= l);
        }

        /// <summary>
        /// Returns the first unlock level above the given level, taken in list order. It returns 0
        /// when there is none, so the list should be ascending.
        /// </summary>
        public static int NextExecutiveSlotUnlockLevel(int levelToCheck)
        {
            if (levelToCheck < 1) { throw new Exception("Invalid level passed"); }
            // With the levels {1,5,10}, level 4 gives 5 and level 5 gives 10. The lambda uses a
            // strict greater-than, so a level equal to an unlock level moves on to the next one.
            return ExecutivesAvailableAtLevel.FirstOrDefault(l => l > levelToCheck);
        }

        public static List<string> AiNames()
        {
            // A new list is built on each call, so a caller can change or shuffle it without
            // affecting later calls.
            return new List<string> { "Alexis", "Adrian", "Kelly", "Ronnie", "Jamie", "Jesse", "Ryan", "Taylor", "Dorian", "Peyton" };
        }
    }
}
