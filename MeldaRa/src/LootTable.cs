/*
 * Named, switchable collection of loot containers with a player XP value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NodaTime;

namespace MeldaRa
{
  [Serializable]
  public class LootTable
  {
        
    /// <summary>
    /// Shallow copy: the container list is new, so adding or removing containers leaves the source
    /// unchanged, but the LootContainer objects themselves are shared. A null Containers makes
    /// ToList throw.
    /// </summary>
    public LootTable Clone()
    {
      var lt = new LootTable();
      lt.Name = Name;
      lt.IsActive = IsActive;
      lt.PlayerXp = PlayerXp;
      lt.Containers = Containers.ToList();
      return lt;
    }

    #region Members

    public string Name { get; set; } = "Default";
    public bool IsActive { get; set; } = true;
    public List<LootContainer> Containers { get; set; } = new List<LootContainer>();
    public int PlayerXp;

    #endregion
  }
}
