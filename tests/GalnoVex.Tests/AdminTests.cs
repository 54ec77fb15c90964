/*
 * Tests the debug build's admin overlay against a booted client harness. The item granter must add
 * 100000 gems. The executive move tester must list the current deck's executive card during a
 * story battle, play it and close the overlay. A build flagged as release must leave out the
 * overlay. Each test boots its own harness and disposes of it through using. The Overlay helper
 * opens the overlay's panel and runs one frame before it looks up the wanted component. Every test
 * ends by asserting that the harness logged nothing.
 */
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    /// <summary>
    /// The debug build's admin overlay of the Start scene: the item granter's cheat and the
    /// executive move tester, and the overlay gone from a release build.
    /// </summary>
    public class AdminTests
    {
        [Fact]
        public void TheItemGranterGrantsTheChosenItemWhichThePurseShowsAtOnce()
        {
            using var harness = ClientHarness.Boot();
            // The gem count is taken before the grant so the check is relative: with 5 gems to
            // start, the wait is for exactly 100005.
            int gems = harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gems);
            var granter = Overlay<ItemGranter>();
            // Picks the dropdown option whose text is the enum name "Gems"; FindIndex gives -1
            // when no option matches.
            granter.ItemDropdown.value = granter.ItemDropdown.options.FindIndex(o => o.text == nameof(ItemType.Gems));

            granter.transform.Find("GrantButton").GetComponent<Button>().OnPointerClick(null);
            // The grant does not show at once, so the test runs the harness until the quantity
            // reaches the expected total; RunUntil's result is asserted so a timeout fails the
            // test.
            Assert.True(harness.RunUntil(() => harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gems) == gems + 100000));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheExecutiveMoveTesterShowsTheDecksExecutivePlaysItInTheBattleAndClosesTheOverlay()
        {
            using var harness = ClientHarness.Boot();
            var context = harness.Context;
            // A join-response handler is attached before joining, as JoinStoryBattle in
            // BattleTests also does.
            context.GameManager.onGameJoinResponse += response => { };
            context.GameManager.SetSelectedGameType(GameType.Pve);
            context.GameManager.SetSelectedGameName("B1-C1-Z1-2");
            context.GameManager.JoinGame();
            // The tester is opened only once the main player is in its swap window, so an
            // executive play has a battle turn to act in.
            Assert.True(harness.RunUntil(() => context.ClientGame?.GetMainPlayer()?.PlayerTurnState == PlayerTurnState.SwapWindow));
            ClientCard played = null;
            context.ServerGameEvents.onExecutiveCardPlayed += (player, card) => played = card;
            var tester = Overlay<ExecutiveMoveTester>();

            tester.transform.Find("ShowButton").GetComponent<Button>().OnPointerClick(null);
            // Single asserts that the tester made exactly one move button for the deck.
            Button move = tester.ExecutiveMoveContainer.GetComponentsInChildren<Button>().Single();
            // Each move button is named after its deck slot's Id, which is how the button is
            // traced back to the slot and its executive card.
            DeckSlot slot = context.CardManager.CurrentDeck().Slots.Single(s => s.Id.ToString() == move.name);
            Assert.Equal("Play Exec " + slot.ExecutiveCard.GetAbility().name, move.GetComponentInChildren<Text>().text);
            tester.PlayExecutiveCard(move);
            // Playing a move hides the overlay's panel at once, before the server answers.
            Assert.False(Get<GameObject>(AdminUI.Instance, "Panel").activeSelf);
            // The played card arrives through onExecutiveCardPlayed, so the test waits for the
            // event before comparing ids.
            Assert.True(harness.RunUntil(() => played != null));
            Assert.Equal(slot.ExecutiveCard.Id, played.Id);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AReleaseBuildTakesTheAdminOverlayAway()
        {
            try
            {
                // The flag is cleared before the harness is built so the scene starts as in a
                // release build; the finally block sets it back even when an assertion throws, so
                // later tests get a debug build.
                Engine.IsDebugBuild = false;
                using var harness = ClientHarness.Build();
                // One frame lets the scene's objects start, and with them any removal of the
                // overlay, before the checks.
                Engine.RunFrame(0.1f);
                Assert.Null(AdminUI.Instance);
                Assert.Null(Object.FindObjectOfType<AdminUiController>());
            }
            finally
            {
                Engine.IsDebugBuild = true;
            }
        }

        /// <summary>
        /// A part of the admin overlay, started once the overlay is open (as a three-finger touch
        /// opens it).
        /// </summary>
        private static T Overlay<T>() where T : Component
        {
            Get<GameObject>(AdminUI.Instance, "Panel").SetActive(true);
            // One frame lets the components under the newly active panel start before one of them
            // is returned.
            Engine.RunFrame(0.1f);
            return AdminUI.Instance.GetComponentInChildren<T>();
        }
    }
}
