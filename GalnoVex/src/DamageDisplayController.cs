/*
 * Turns each server damage result into on-screen numbers and battle points. Damage the main player
 * deals through a match appears over the last matched tile. Results aimed at the main player's
 * board monster appear at the monster anchor, in Boss games only. Hits or heals on players appear
 * at the ally or enemy team anchor, and heals on players also credit points to the healer and play
 * a sound and a screen effect. The three handlers run in that order and each checks its own
 * conditions, so one result can trigger several effects.
 */
using UnityEngine;
using MeldaRa;
using MeldaRa.ClientModels;

namespace GalnoVex
{
    public class DamageDisplayController : MonoBehaviour
    {
        [SerializeField] private Transform AllyTeamDamageTransform;
        [SerializeField] private Transform EnemyTeamDamageTransform;
        [SerializeField] private Transform MonsterDamageTransform;

        private void OnEnable()
        {
            ClientContext.Default().ServerGameEvents.onDamageResult += OnDamageResult;
        }

        private void OnDisable()
        {
            ClientContext.Default().ServerGameEvents.onDamageResult -= OnDamageResult;
        }

        private void OnDamageResult(DamageResult damageResult)
        {
            HandlePlayerMatchDamage(damageResult);

            if (ClientContext.Default().ClientGame.GameType == GameType.Boss)
            {
                HandleMonsterDamage(damageResult);
            }

            HandleTeamDamage(damageResult);
        }

        private void HandlePlayerMatchDamage(DamageResult damageResult)
        {
            // Requires the main player as the source, a Match context and a non-heal type; other
            // damage earns no points here.
            if (ClientContext.Default().ClientGame.IsMainPlayer(damageResult.SourceId))
            {
                if (damageResult.DamageContext == DamageContext.Match)
                {
                    if (damageResult.DamageType != DamageType.Heal)
                    {
                        // Points equal the total damage; BattlePlayerStatsController still drops
                        // them if the source is not on the local team.
                        BattlePlayerStatsController.AddPlayerPoints(damageResult.SourceId, damageResult.totalDamage);
                        // The number appears at the last tile the swap controller matched, with
                        // the board display's transform passed alongside it.
                        Vector2 pos = SwapController.Instance.GetLastMatchedTilePosition();
                        ParticleEffectsController.instance.RegisterDamageTextEffect(pos, BoardDisplayController.Instance.transform, damageResult.totalDamage, Vector2.up);
                    }
                }
            }
        }

        private void HandleMonsterDamage(DamageResult damageResult)
        {
            // Does nothing when the main player's board has no monster, and acts only on results
            // whose target id is that monster.
            if (ClientContext.Default().ClientGame.GetMainPlayerBoardMonster() != null)
            {
                if (damageResult.targetType == DamageTargetType.Monster)
                {
                    if (damageResult.targetId == ClientContext.Default().ClientGame.GetMainPlayerBoardMonster().Id)
                    {
                        if (damageResult.DamageType == DamageType.Heal)
                        {
                            // Heals show totalHeal; every other type shows totalDamage.
                            ParticleEffectsController.instance.PlayHealTextEffect(MonsterDamageTransform.position, damageResult.totalHeal, Vector2.up);
                        }
                        else
                        {
                            ParticleEffectsController.instance.RegisterDamageTextEffect(MonsterDamageTransform.position, MonsterDamageTransform, damageResult.totalDamage, Vector2.up);
                        }
                    }
                }
            }
        }

        void HandleTeamDamage(DamageResult damageResult)
        {
            if (damageResult.targetType == DamageTargetType.Player)
            {
                ClientTeam targetTeam = ClientContext.Default().ClientGame.GetPlayerTeam(damageResult.targetId);
                // The target's team is compared with the local player's team to choose the ally or
                // enemy anchor.
                bool isAllyTeam = targetTeam.Id == ClientContext.Default().ClientGame.GetPlayerTeam().Id;

                if (damageResult.DamageType == DamageType.Heal)
                {
                    // Heal points go to the source, whoever was healed, and only count if the
                    // source is on the local team.
                    BattlePlayerStatsController.AddPlayerPoints(damageResult.SourceId, damageResult.totalHeal);
                    AudioManager.Instance.PlayEffect(SoundEffect.BattleHealed);
                    ParticleEffectsController.instance.PlayScreenHealEffect(isAllyTeam ? AllyTeamDamageTransform.position : EnemyTeamDamageTransform.position);
                    ParticleEffectsController.instance.PlayHealTextEffect(isAllyTeam ? AllyTeamDamageTransform.position : EnemyTeamDamageTransform.position, damageResult.totalHeal, Vector2.up);
                }
                else
                {
                    // Damage on players credits no points here; only the text effect plays at the
                    // chosen team's anchor.
                    ParticleEffectsController.instance.RegisterDamageTextEffect(isAllyTeam ? AllyTeamDamageTransform.position : EnemyTeamDamageTransform.position, isAllyTeam ? AllyTeamDamageTransform : EnemyTeamDamageTransform, damageResult.totalDamage, Vector2.up);
                }
            }
        }
    }
}
