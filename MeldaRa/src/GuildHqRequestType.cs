/*
 * Serializable request kinds with implicit values 0 to 6; UpgradeFurniture is the default.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum GuildHqRequestType 
    {
        UpgradeFurniture,
        QueryGuildHqData,
        Exterior,
        Interior,
        Promote,
        Demote,
        GetAll
    }
}
