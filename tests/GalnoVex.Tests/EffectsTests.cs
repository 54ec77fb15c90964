/*
 * Runs the battle's visual effects inside the test engine. It covers tile-shatter pooling and the
 * path to victory, the monster-ability and executive-card billboards and how they queue, damage
 * numbers and hit effects, and the AnimationTester. The first three tests boot a ClientHarness and
 * enter the story battle through EnterBattleScene. They then drive play with swap requests and
 * RunUntil, which steps frames until a condition holds, and each ends by asserting that the
 * harness log is empty. The last two tests reset the engine, build only the objects they need, and
 * step time with Engine.RunFrame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;
using static GalnoVex.Tests.BattleTests;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    public class EffectsTests
    {
        [Fact]
        public void AMatchShattersItsTilesWithPooledEffectsThatGoBackToTheirPoolAndTheWinPlaysTheGameEndedEffect()
        {
            // The using declaration disposes the harness when the test ends, even if an assertion
            // fails.
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            ClientBoard board = EnterBattleScene(harness);
            BoardDisplay display = BoardDisplayController.Instance.GetBoardDisplayById(board.Id);
            // Idle shatter effects sit under this pool object and move under the board display
            // while they play, so shatters() searches both places.
            Transform pool = Object.FindObjectsOfType<Transform>().Single(t => t.name == "tileShatterEffectPools0PoolObject");
            GenericEffectController[] shatters() => pool.GetComponentsInChildren<GenericEffectController>().Concat(display.GetComponentsInChildren<GenericEffectController>()).ToArray();
            // Before any match, the pool holds a single idle effect.
            Assert.False(shatters().Single().isActive);
            GameEndResponse end = null;
            int windows = 0;
            context.ServerGameEvents.onGameEnd += response => end = response;
            // Counting swap windows tells the test when the next move may be sent.
            context.TurnStateHandler.OnStartSwapWindow += () => windows++;

            // The swap's match: a shatter handed out for each tile, the pool growing to give them.
            Assert.True(context.ServerGameApi.RequestSwap(Swap(board, makesRun: true)));
            Assert.True(harness.RunUntil(() => shatters().Any(e => e.isActive)));
            Assert.All(shatters().Where(e => e.isActive), e => Assert.Equal(display.transform, e.transform.parent));
            // At least three shatters play at once, more than the single effect the pool started
            // with, so the pool created more on demand.
            Assert.True(shatters().Count(e => e.isActive) >= 3);

            // Each taken back once it has played: idle, off screen, under its pool.
            GenericEffectController[] handedOut = shatters();
            // The array was captured before this wait, so the same effects are checked after they
            // finish, including any the pool created.
            Assert.True(harness.RunUntil(() => handedOut.All(e => !e.isActive)));
            // A returned effect is reparented to the pool and parked at the x position checked
            // here.
            Assert.All(handedOut, e => Assert.Equal((pool, -75000f), (e.transform.parent, e.transform.position.x)));

            // Matches until the monster falls: the game-ended effect, then the victory screen.
            for (int move = 1; end == null && move < 40; move++)
            {
                // Waits for either the end of the game or the move-th swap window with the board's
                // activity queue empty, so no swap is sent while the previous one is still
                // animating. The loop gives up after 39 moves.
                Assert.True(harness.RunUntil(() => end != null || (windows == move && display.TheBoardActivityQueue.Count == 0)));
                // The check short-circuits once the game has ended, so no swap is requested after
                // that.
                Assert.True(end != null || context.ServerGameApi.RequestSwap(Swap(board, makesRun: true)));
            }

            Assert.Equal(GameEndStatus.TeamWon, end.GameEndStatus);
            // The win status text appears first, then the scene changes to Victory.
            Assert.True(harness.RunUntil(() => Object.FindObjectsOfType<Text>().Any(t => t.name == "StatusText" && t.text == "YOU WIN!")));
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Victory.ToString()));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheMonstersStrikeShowsItsAbilityOnTheNorthBillboardUntilTheEffectEnds()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            ClientBoard board = EnterBattleScene(harness);
            BillboardDisplay north = BillboardController.Instance.GetComponentsInChildren<BillboardDisplay>().Single(d => d.name == "NorthBillboardDisplay");
            var used = new List<string>();
            context.ServerGameEvents.onMonsterAbilityUsed += (monster, ability) => used.Add(ability);

            int windows = 0;
            context.TurnStateHandler.OnStartSwapWindow += () => windows++;
            Assert.True(context.ServerGameApi.RequestSwap(Swap(board, makesRun: false)));
            // Waiting for the first swap window before the second swap keeps the two swaps in
            // order.
            Assert.True(harness.RunUntil(() => windows == 1));
            Assert.True(context.ServerGameApi.RequestSwap(Swap(board, makesRun: false)));

            // After the turn's last move the monster strikes: its ability on the north billboard.
            BillboardMonsterAbilityActivatedEffect shown = null;
            // The assignment inside the lambda keeps the effect that was found, so the checks
            // below can use it.
            Assert.True(harness.RunUntil(() => (shown = north.GetComponentsInChildren<BillboardMonsterAbilityActivatedEffect>().FirstOrDefault()) != null));
            Assert.Equal(new[] { "monster-bite-1" }, used);
            Text[] texts = shown.GetComponentsInChildren<Text>();
            // Each expected string is matched to the Text object with the name at the same
            // position.
            Assert.Equal(new[] { "PAPER CUT", "USED BY AUDITOR", "AUDITOR" }, new[] { "AbilityNameText", "MonsterNameText", "NicknameText" }.Select(name => texts.Single(t => t.name == name).text));
            Assert.Equal("Agentm_FaceForeground", shown.GetComponentsInChildren<Image>().Single(i => i.name == "AvatarImage").sprite.name);
            // While the effect shows, the billboard's particle object is active and no other
            // billboard effect is present.
            Assert.True(north.GetComponentsInChildren<ParticleSystem>().Single(p => p.name == "BillboardEffect").gameObject.activeSelf);
            Assert.Empty(BillboardController.Instance.GetComponentsInChildren<BillboardEffect>().Where(e => e != shown));

            // Faded in and out, the effect goes and the billboard is turned off.
            Assert.True(harness.RunUntil(() => shown == null));
            // The wait above ends because Unity's == reports a destroyed object as null. The
            // particle object is now inactive, so it is found only because GetComponentsInChildren
            // is told to include inactive objects.
            Assert.False(north.GetComponentsInChildren<ParticleSystem>(true).Single(p => p.name == "BillboardEffect").gameObject.activeSelf);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void BillboardsPlayOneAtATimeInTheOrderOfTheirEvents()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            ClientBoard board = EnterBattleScene(harness);
            Art();
            BillboardDisplay south = BillboardController.Instance.GetComponentsInChildren<BillboardDisplay>().Single(d => d.name == "SouthBillboardDisplay");
            int windows = 0, used = 0;
            context.TurnStateHandler.OnStartSwapWindow += () => windows++;
            context.ServerGameEvents.onMonsterAbilityUsed += (monster, ability) => used++;

            // The player's executive card on the south billboard, by whom it was used.
            context.ServerGameApi.PlayExecutiveCard(context.GameManager.BattleDeckData.GetExecutiveCards().First());
            BillboardCardActivatedEffect card = null;
            // The card effect shows on the south billboard, the player's side.
            Assert.True(harness.RunUntil(() => (card = south.GetComponentInChildren<BillboardCardActivatedEffect>()) != null));
            Text[] texts = card.GetComponentsInChildren<Text>();
            // The player line uses the current install's nickname in upper case.
            Assert.Equal(new[] { "AIDAN", "USED BY " + GameInstalls.Current.Nickname.ToUpper() }, new[] { "CardOnlyCardNameText", "CardOnlyPlayerNameText" }.Select(name => texts.Single(t => t.name == name).text));

            // The monster strikes while the card shows: its billboard waits for the card's to end.
            Assert.True(context.ServerGameApi.RequestSwap(Swap(board, makesRun: false)));
            Assert.True(harness.RunUntil(() => windows == 1));
            Assert.True(context.ServerGameApi.RequestSwap(Swap(board, makesRun: false)));
            Assert.True(harness.RunUntil(() => used == 1));
            // After one more frame the card effect still exists and the monster effect has not
            // appeared, because it waits for the card effect to end.
            Engine.RunFrame(0.02f);
            Assert.False(card == null);
            Assert.Null(BillboardController.Instance.GetComponentInChildren<BillboardMonsterAbilityActivatedEffect>());
            // The monster effect appears only once the card effect is destroyed, as the next
            // assertion confirms.
            Assert.True(harness.RunUntil(() => BillboardController.Instance.GetComponentInChildren<BillboardMonsterAbilityActivatedEffect>() != null));
            Assert.True(card == null);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void HitsOnOneSpotAddUpIntoOneNumberAndTheHitEffectGrowsWithTheShareOfHealthLost()
        {
            // Engine.Reset clears objects left by earlier tests, and this test then builds just
            // DynamicUI and the particle effects controller.
            Engine.Reset();
            new GameObject("DynamicUI").AddComponent<DynamicUI>();
            ParticleEffectsController effects = BuildParticleEffects();
            effects.gameObject.SetActive(true);
            // One frame lets the newly activated controller start before any effects are
            // registered.
            Engine.RunFrame(0.02f);
            Transform board = new GameObject("Board").transform;

            // The first two hits share a position, so they fold into one number, while the third
            // hit stands apart.
            effects.RegisterDamageTextEffect(Vector3.one, board, 7.4f, Vector2.up);
            effects.RegisterDamageTextEffect(Vector3.one, board, 5.3f, Vector2.up);
            effects.RegisterDamageTextEffect(Vector3.zero, board, 2f, Vector2.up);
            Engine.RunFrame(0.06f);
            // After 0.06 s no number is shown yet, because hits are collected for a while before
            // they appear.
            Assert.Empty(board.GetComponentsInChildren<Text>());
            Engine.RunFrame(0.1f);
            // The shared spot shows 7.4 + 5.3 = 12.7, rounded to 13, and the other spot shows 2,
            // each as a negative number.
            Assert.Equal(new[] { "-13", "-2" }, board.GetComponentsInChildren<Text>().Select(t => t.text));

            foreach (float lost in new[] { 0.02f, 0.1f, 0.2f, 0.31f })
            {
                effects.PlayEnemyTookDamageEffect(lost, Vector3.zero);
            }

            // The four shares of lost health use three distinct effect pools, so at least two of
            // the shares land in the same pool. "(Clone)" is stripped because Unity adds it to the
            // names of instantiated copies.
            Assert.Equal(new[] { "enemyTookDamageEffectPools0", "enemyTookDamageEffectPools1", "enemyTookDamageEffectPools2" },
                Object.FindObjectsOfType<GenericEffectController>().Where(e => e.isActive).Select(e => e.name.Replace("(Clone)", "")).OrderBy(n => n));
        }

        [Fact]
        public void TheAnimationTesterPlaysTheChosenAnimationOnACloneThatGoesWhenItEnds()
        {
            Engine.Reset();
            // The tester's object starts inactive, so its list can be set before it wakes.
            var tester = Wire(Inactive("AnimationTester").AddComponent<AnimationTester>());
            // AnimationInfo is a private nested type reached by reflection. The list handed to the
            // tester must be a List of that exact type, which is why MakeGenericType is used.
            Type info = typeof(AnimationTester).GetNestedType("AnimationInfo", BindingFlags.NonPublic);
            var animations = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(info));
            foreach (string name in new[] { "Chest", "Door" })
            {
                animations.Add(Activator.CreateInstance(info));
                // Each entry pairs an Animator on a prefab with the state name "Open", and the
                // dropdown later lists the prefab names.
                info.GetField("Animation").SetValue(animations[animations.Count - 1], Engine.CreatePrefab(name).AddComponent<Animator>());
                info.GetField("StateName").SetValue(animations[animations.Count - 1], "Open");
            }

            Set(tester, "Animations", animations);
            // Activating the object and running a frame lets the tester fill its dropdown from the
            // list.
            tester.gameObject.SetActive(true);
            Engine.RunFrame(0.1f);
            Dropdown dropdown = tester.GetComponentInChildren<Dropdown>();
            Button play = tester.GetComponentInChildren<Button>();
            Assert.Equal(new[] { "Chest", "Door" }, dropdown.options.Select(o => o.text));

            dropdown.value = 1;
            play.OnPointerClick(null);
            play.OnPointerClick(null);
            // Two clicks still leave a single Animator found in the scene, the clone of the chosen
            // prefab; the prefabs themselves are not returned by this search.
            Animator playing = Object.FindObjectsOfType<Animator>().Single();
            // The clone plays the Open state on layer 0, compared by its full path hash.
            Assert.Equal(("Door(Clone)", Animator.StringToHash("Base.Open")), (playing.name, playing.GetCurrentAnimatorStateInfo(0).fullPathHash));
            // After 1.2 s the clone has been removed, and the next click creates a new one.
            Engine.RunFrame(0.6f);
            Engine.RunFrame(0.6f);
            Assert.Empty(Object.FindObjectsOfType<Animator>());
            play.OnPointerClick(null);
            Assert.Equal("Door(Clone)", Object.FindObjectsOfType<Animator>().Single().name);
        }

        /// <summary>
        /// The story battle as a player enters it: the Battle scene loaded, its objects, the game
        /// joined and drawn; the main player's board.
        /// </summary>
        private static ClientBoard EnterBattleScene(ClientHarness harness)
        {
            var context = harness.Context;
            // The story battle's game name is selected before loading.
            context.GameManager.SetSelectedGameName("B1-C1-Z1-2");
            BuildChat();
            GameController.LoadPveGame();
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Battle.ToString()));
            // The battle scene's objects are built only after the Battle scene has become active.
            BuildBattleScene();
            // The null-conditionals cover the frames before the client game exists or has a main
            // player. The wait ends at the main player's first swap window.
            Assert.True(harness.RunUntil(() => context.ClientGame?.GetMainPlayer()?.PlayerTurnState == PlayerTurnState.SwapWindow));
            return context.ClientGame.GetMainPlayerBoard();
        }
    }
}
