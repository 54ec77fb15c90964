/*
 * Checks the piecewise polynomial curves in StaticData by building LevelProgression,
 * HealthProgression and DamageProgression over them. It also plays one booted battle whose victory
 * screen shows the level-up gains. Curve is the shared helper that makes one piece of a curve.
 * Each test starts and ends with the curve lists cleared, and the StaticState collection keeps
 * tests that share this static data from running at the same time.
 */
using System;
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.Shared.Formulas;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    /// <summary>
    /// Progression curves as StaticData holds them, and the combat formulas over them. The player
    /// level progression is cached process-wide once read (the boot reads it from the bundle), so
    /// the level test builds its own from the curves.
    /// </summary>
    [Collection("StaticState")]
    public class ProgressionTests : IDisposable
    {
        /// <summary>
        /// Makes one piece of a curve, used over levels start to end. The level test reads it as
        /// constant + coefficient × level^exponent.
        /// </summary>
        internal static PolyStatCurve Curve(double start, double end, double constant, double coefficient, double exponent)
        {
            return new PolyStatCurve { Range = new DoubleRange(start, end), Polynomial = new Polynomial(constant, coefficient, exponent) };
        }

        /// <summary>
        /// Starts from empty static data too: a boot test before this one leaves the bundle's loaded.
        /// </summary>
        public ProgressionTests()
        {
            // xUnit makes a new instance for each test and calls Dispose after it, so the lists
            // are cleared both before and after every test.
            Dispose();
        }

        public void Dispose()
        {
            StaticData.PlayerLevelCurves.Clear();
            StaticData.PlayerHealthCurves.Clear();
            StaticData.PlayerMatchDamageCurves.Clear();
        }

        [Fact]
        public void PlayerLevelAndExperienceConvertBothWays()
        {
            // Given out of order; the pieces are used by their ranges.
            StaticData.PlayerLevelCurves.Add(Curve(10, 50, -10100, 2000, 1));
            StaticData.PlayerLevelCurves.Add(Curve(1, 10, -100, 100, 2));
            // Level 10 ends the first piece and starts the second. Both give 9900 there, so the
            // curve is continuous.
            var levels = new LevelProgression(StaticData.PlayerLevelCurves);

            // Level 5 falls on the first piece: -100 + 100 × 5² = 2400. Level 11 falls on the
            // second: -10100 + 2000 × 11 = 11900.
            Assert.Equal(2400, levels.XpForLevel(5), 6);
            Assert.Equal(11900, levels.XpForLevel(11), 6);
            Assert.Equal(5, (int)levels.LevelForXp(2400));
            // 2399 is just below level 5's total, so the level is just under 5 and truncates to 4.
            Assert.Equal(4, (int)levels.LevelForXp(2399));
            Assert.Equal(11, (int)levels.LevelForXp(11900));
            // Experience outside the curves clamps to their ends, giving levels 1 and 50.
            Assert.Equal(1, levels.LevelForXp(-5));
            Assert.Equal(50, levels.LevelForXp(1e9));
        }

        [Fact]
        public void LevelUpGainsOfHealthAndDamageComeFromTheirCurves()
        {
            StaticData.PlayerHealthCurves.Add(Curve(1, 100, 100, 15, 1));
            StaticData.PlayerMatchDamageCurves.Add(Curve(1, 20, 10, 2, 1));
            StaticData.PlayerMatchDamageCurves.Add(Curve(20, 100, 30, 1, 1));
            var health = new HealthProgression(StaticData.PlayerHealthCurves);
            var damage = new DamageProgression(StaticData.PlayerMatchDamageCurves);

            // Health is 100 + 15 × level, so each level adds 15, and 175 is level 5.
            Assert.Equal(15, health.HealthForLevel(5) - health.HealthForLevel(4), 6);
            Assert.Equal(5, health.LevelForHealth(175), 6);
            // Damage is 10 + 2 × level up to level 20 (50 there) and 30 + level after it. Level 19
            // gives 48 and level 21 gives 51, a gain of 3.
            Assert.Equal(3, damage.DamageForLevel(21) - damage.DamageForLevel(19), 6);
        }

        [Fact]
        public void ABattleWonToTheNextLevelShowsTheLevelUpPopupWithTheHealthAndDamageGainedOnTheVictoryScreen()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            // As two battles won before would leave it: 100 short of level 2 (300).
            harness.Server.State.Players[GameInstalls.Current.Id].Install.Experience = 200;
            // JoinStoryBattle from BattleTests puts the client into a story battle.
            BattleTests.JoinStoryBattle(harness);
            GameEndResponse end = null;
            int windows = 0;
            context.ServerGameEvents.onGameEnd += response => end = response;
            context.TurnStateHandler.OnStartSwapWindow += () => windows++;
            // Each move swaps a run on the client's board, then waits until the game ends or the
            // next swap window opens; 40 moves bound the loop.
            for (int move = 0; end == null && move < 40; move++)
            {
                Assert.True(context.ServerGameApi.RequestSwap(BattleTests.Swap(context.ClientGame.GetMainPlayerBoard(), makesRun: true)));
                // windows > move means the window after this move has opened.
                Assert.True(harness.RunUntil(() => end != null || windows > move));
            }

            // The victory screen is given the battle's result before its scene loads, as happens
            // after a real battle.
            VictoryScreenController.SetScreenData(end, context.ClientGame.GetPlayerTeam().Players, context.ClientGame.GameType, context.ClientGame.Name);
            SceneLoader.Instance.LoadScene(SceneName.Victory);
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Victory.ToString()));
            BattleTests.BuildChat();
            var screen = Wire(Inactive("VictoryScreen").AddComponent<VictoryScreenController>());
            screen.gameObject.SetActive(true);

            var popup = Get<LevelUpPopupDisplay>(screen, "LevelUpPopupDisplay");
            Assert.True(popup.gameObject.activeSelf);
            Assert.Equal("LEVEL 2", Get<Text>(popup, "LevelText").text);
            var gains = Get<MyDeckStatsDisplay>(popup, "StatsIncrease");
            // These gains come from the bundle's curves that the boot loaded, not from the curves
            // the other tests add.
            Assert.Equal("+10", Get<Text>(gains, "HealthText").text);
            Assert.Equal("+1", Get<Text>(gains, "PurpleText").text);
            Assert.Equal(2, GameInstalls.Current.Level);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AbilityDamageScalesByItsLevelCurve()
        {
            // The damage factor is 1 + 0.05 × level. At level 10 that is 1.5, so a budget of 10
            // deals 15.
            DamageProgression.SetAbilityDamageProgression(new List<PolyStatCurve> { Curve(1, 100, 1, 0.05, 1) });
            var ability = new CardAbility { Budget = 10, description = "Deals {0} damage" };

            Assert.Equal(15f, CombatFormulas.ScaleDamage(10, 10), 4);
            // The description formats the scaled damage into its placeholder.
            Assert.Equal("Deals 15 damage", ability.EvaluateDescription(10));
            // 20% of 10 is 2, which is added by one call and taken away by the other.
            Assert.Equal(12f, CombatFormulas.IncreaseByPercent(10, 20), 4);
            Assert.Equal(8f, CombatFormulas.DecreaseByPercent(10, 20), 4);
        }
    }
}
