/*
 * Serializable enum of guild headquarters furniture kinds with implicit values counting from
 * FloorRug at 0 up to Raid at 42. No member has an explicit number, so inserting or removing one
 * shifts every later value.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum GuildHqFurnitureType
    {
        FloorRug,
        ConferenceTable,
        BullitenBoard,
        Plant,
        Cabinet,
        Couch,
        Desk,
        HangingLamp,
        VendingMachine,
        Computer,
        Kitchen,
        TrashCans,
        Fountain,
        BambooGarden,
        AncientArray,
        AnnouncementBoard,
        BossHall,
        Castle,
        ClassInstructor,
        ConferenceRoom,
        InteriorEnvironment,
        MapBoard,
        MasterMarkerStone,
        MeetingTable,
        Trophy,
        WeaponSibyl,
        WoughfLumber,
        StarterNpc,
        ClassicGuildHq,
        Chair,
        Table,
        CrestFlag,
        Chest,
        GuildNpc,
        GuildFurnace,
        WallLight,
        ColoredFlag,
        GoldenFlag,
        Carpet,
        /// <summary>
        /// Table2 is a separate value, 39, from Table at 30.
        /// </summary>
        Table2,
        BannerFire,
        GameCampus,
        Raid
    }
}
