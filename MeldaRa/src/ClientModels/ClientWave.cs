/*
 * Wire model of a wave that keeps its monsters in list order. Its query methods scan that list and
 * treat a monster as alive only while its Health is above zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa.ClientModels {
  [Serializable]
  [ProtoContract]
  public class ClientWave {
    [ProtoMember(1)]
    public int Number;

    [ProtoMember(3)]
    public List<ClientMonster> Monsters = new List<ClientMonster>();

    /// <summary>
    /// Sums Health over every monster, dead ones included, so healths of 10, 0 and -5 give 5.
    /// </summary>
    public float GetHpSum() {
      return Monsters.Select(monster => monster.Health).Sum();
    }

    public bool HasMonster(int id) {
      return Monsters.Any(monster => monster.Id == id);
    }

    public ClientMonster GetMonsterById(int id) {
      return Monsters.FirstOrDefault(monster => monster.Id == id);
    }

    public IEnumerable<ClientMonster> AliveMonsters() {
      return Monsters.Where(monster => monster.Health > 0);
    }

    public ClientMonster NextAliveMonster() {
      return Monsters.FirstOrDefault(monster => monster.Health > 0);
    }

    /// <summary>
    /// True when no monster has Health above zero, which also holds when the list is empty.
    /// </summary>
    public bool IsOver() {
      return this.NextAliveMonster() == null;
    }
  }
}
