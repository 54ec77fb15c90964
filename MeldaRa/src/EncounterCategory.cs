/*
 * Encounter categories numbered 0 to 7; None is the default value.
 */
namespace MeldaRa
{
    public enum EncounterCategory
    {
        None,
        Guild,
        Event,
        Story,
        LEVEL,
        BOSS,
        SPECIAL,
        RAID_BOSS
    }
}
