/*
 * Tutorial sections in order: four prologue steps at 0 to 3, so PrologueN equals N minus 1, then
 * six battle steps at 4 to 9.
 */
namespace MeldaRa {
    public enum TutorialSection {
        Prologue1,
        Prologue2,
        Prologue3,
        Prologue4,
        BattleMatch3,
        BattleFillMana,
        BattleCharmSpawn,
        BattleMatchCharm,
        BattleOutOfMove,
        BattlePlayExecutive
    }
}
