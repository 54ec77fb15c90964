using System.Linq;
using Example;
using MeldaRa;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;
using static GalnoVex.Tests.BattleTests;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    public class TutorialTests
    {
        [Fact]
        public void ANewPlayersPrologueEndsInTheTutorialBattleWhoseStepsAdvanceOnThePlayersMovesToHome()
        {
            using var harness = ClientHarness.Build();
            PrologueController prologue = BuildPrologue();
            StartScene.PlayButton.OnPointerClick(null);
            Assert.True(harness.RunUntil(() => StartScene.StartButton.IsActive()));
            StartScene.StartButton.OnPointerClick(null);
            Button skip = prologue.GetComponentsInChildren<Button>(true).Single(b => b.name == "SkipButton");
            Assert.True(harness.RunUntil(() => skip.IsActive()));
            string name = GameInstalls.Current.Nickname;
            Assert.Equal($"Monday, nine o'clock. {name} starts a first day at the company.", prologue.GetComponentInChildren<PrologueStorySegment>().Text.text);
            skip.OnPointerClick(null);
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.TutorialBattle.ToString()));
            Assert.True(UserPrefs.GetBool(UserPrefKey.PrologueViewed));

            BuildTutorialScene();
            Engine.RunFrame(0.02f);
            Text[] dialogue = Shown();
            Assert.Equal(new[] { "MATCH THREE", "Swipe a tile to line up three of one colour. Matched tiles attack the auditor." }, dialogue.Select(t => t.text));
            Assert.Equal("3", TutorialController.Instance.MovesLeftText.text);
            Assert.Equal(name.ToUpper(), TutorialController.Instance.PlayerNicknameText.text);
            Assert.Equal(new[] { "Gem0", "Gem2", "Gem1" }, new[] { (0, 0), (2, 0), (3, 0) }.Select(c => TileAt(c.Item1, c.Item2).Image.sprite.name));

            // Neither a tile the step does not move nor the advance button moves it on.
            Swipe(TileAt(0, 0), new Vector2(1, 0));
            Object.FindObjectsOfType<Button>().Single(b => b.name == "AdvanceButton").OnPointerClick(null);
            float later = Time.time + 1.5f;
            Assert.True(harness.RunUntil(() => Time.time > later));
            Assert.Equal(new Vector3(-350, -350, 0), TileAt(0, 0).transform.localPosition);
            Assert.Equal(dialogue, Shown());

            // The step's move: its tiles shatter, fall and new ones come; the enemy takes the hit and
            // the next board and step come.
            TutorialTile moved = TileAt(2, 0), falling = TileAt(4, 1);
            Swipe(moved, new Vector2(1, 0));
            Assert.True(harness.RunUntil(() => !dialogue[0].gameObject.activeInHierarchy));
            Assert.Equal(new Vector3(-50, -350, 0), moved.transform.localPosition);
            Assert.False(moved.gameObject.activeSelf);
            Assert.Equal(3, Object.FindObjectsOfType<GenericEffectController>().Count(e => e.name == "TileShatter(Clone)"));
            Image[] spawned = null;
            Assert.True(harness.RunUntil(() => (spawned = Object.FindObjectOfType<TutorialSpawnTiles>()?.Images)?[1].color.a > 0));
            Assert.Equal(new[] { new Vector3(50, 350, 0), new Vector3(150, 350, 0) }, spawned.Select(i => i.transform.localPosition));
            Assert.Equal(new Vector3(50, -350, 0), falling.transform.localPosition);
            Assert.True(harness.RunUntil(() => Shown().FirstOrDefault()?.text == "CHARMS"));
            Assert.Equal("385/425", Object.FindObjectsOfType<Text>().Single(t => t.name == "HealthText" && t.transform.parent.name == "Enemy").text);
            Assert.Equal(new[] { "CHARMS", "Matching four tiles leaves a charm on the board." }, Shown().Select(t => t.text));
            Assert.Equal(1, TutorialController.Instance.BoardIndex);
            Assert.Equal("Gem6", TileAt(3, 3).Image.sprite.name);
            Assert.Equal(1, Object.FindObjectsOfType<GenericEffectController>().Count(e => e.name == "SpecialTileSpawned(Clone)"));

            // The charm's move, then the executive card the last step enables ends the battle.
            Swipe(TileAt(3, 4), Vector2.down);
            Assert.True(harness.RunUntil(() => TutorialController.Instance.BoardIndex == 2));
            Assert.Equal(1, Object.FindObjectsOfType<GenericEffectController>().Count(e => e.name == "SpecialTileActivated(Clone)"));
            Assert.True(harness.RunUntil(() => Shown().FirstOrDefault()?.text == "YOUR EXECUTIVE"));
            Assert.Equal($"The bar is full. Tap your executive card, {name}!", Shown()[1].text);
            Assert.Equal("1", TutorialController.Instance.MovesLeftText.text);
            Button card = TutorialExecutiveCard.Instance.Button;
            Assert.True(harness.RunUntil(() => card.IsActive()));
            card.OnPointerClick(null);
            Assert.True(harness.RunUntil(() => Object.FindObjectsOfType<Text>().Any(t => t.name == "StatusText" && t.text == "YOU WIN!")));
            Assert.False(TutorialBoard.Instance.gameObject.activeSelf);
            Assert.Equal("165/425", Object.FindObjectsOfType<Text>().Single(t => t.name == "HealthText" && t.transform.parent.name == "Enemy").text);
            Assert.Equal(Extensions.HexToColor("fe8227"), TutorialEnemyController.Instance.HealthFill.color);
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.Home.ToString()));
            Assert.Equal(1f, Time.timeScale);
            Assert.Empty(harness.Log);
        }

        private static TutorialTile TileAt(int x, int y)
        {
            return TutorialBoard.Instance.GetComponentsInChildren<TutorialTile>().Single(t => t.transform.localPosition == new Vector3(-350 + 100 * x, -350 + 100 * y, 0));
        }

        /// <summary>
        /// The title and body of the dialogue shown.
        /// </summary>
        private static Text[] Shown()
        {
            return TutorialDialogueController.Instance.GetComponentsInChildren<TutorialDialogue>().SelectMany(d => new[] { d.TitleText, d.BodyText }).ToArray();
        }

        /// <summary>
        /// As a player swipes: pressed on the tile, dragged half a tile that way, let go.
        /// </summary>
        private static void Swipe(TutorialTile tile, Vector2 direction)
        {
            Vector2 at = tile.transform.position;
            Engine.Point(at, true);
            Engine.RunFrame(0.02f);
            Engine.Point(at + direction * 50, true);
            Engine.RunFrame(0.02f);
            Engine.Point(at + direction * 50, false);
        }

        /// <summary>
        /// The prologue as the Start scene holds it for GameLoadedHandler: one story segment, the
        /// black screen, the skip and advance buttons.
        /// </summary>
        private static PrologueController BuildPrologue()
        {
            var prologue = Wire(Inactive("Prologue").AddComponent<PrologueController>());
            var segment = Wire(Child<PrologueStorySegment>(prologue.GetComponentsInChildren<Transform>(true).Single(t => t.name == "StorySegmentsTransform"), "Segment"));
            segment.TutorialSection = TutorialSection.Prologue1;
            segment.gameObject.SetActive(false);
            prologue.GetComponentsInChildren<Button>(true).Single(b => b.name == "SkipButton").gameObject.SetActive(false);
            Set(Object.FindObjectOfType<GameLoadedHandler>(), "PrologueController", prologue);
            return prologue;
        }

        /// <summary>
        /// The TutorialBattle scene's objects, set as the scene holds them and woken board first:
        /// three boards (their tiles, movable tiles, falls, shatters and new tiles), 64 tiles, three
        /// dialogues (a move each for the first two, the executive card for the last), the hints and
        /// new tiles of the two moves, the enemy, the player, the executive card and its effect, and
        /// the particle effects.
        /// </summary>
        private static void BuildTutorialScene()
        {
            GameObject hud = Inactive("Hud");
            T Hud<T>(string name) where T : Component => Child<T>(hud.transform, name);
            GenericEffectController Template(string name)
            {
                var template = Wire(Hud<GenericEffectController>(name));
                template.gameObject.SetActive(false);
                return template;
            }

            var events = Inactive("EventSystem").AddComponent<EventSystem>();
            var board = Inactive("TutorialBoard").AddComponent<TutorialBoard>();
            board.TileSize = new Vector2(90, 90);
            board.GridSlotOffset = new Vector2(100, 100);
            board.TileSwapSpeed = 10;
            board.CanvasGroup = board.gameObject.AddComponent<CanvasGroup>();
            for (int i = 0; i < 64; i++)
            {
                var tile = Child<TutorialTile>(board, "Tile");
                tile.Image = tile.gameObject.AddComponent<Image>();
                tile.ConfigSprites = Enumerable.Range(0, 8).Select(config => new TutorialIntSprite { Index = config, Sprite = CatalogImages.Placeholder("Gem" + config) }).ToList();
            }

            var controller = Inactive("TutorialController").AddComponent<TutorialController>();
            Set(controller, "TutorialBoard", board);
            controller.MovesLeftText = Hud<Text>("MovesLeft");
            controller.PlayerNicknameText = Hud<Text>("Nickname");
            controller.PlayerAvatarImage = Hud<Image>("Avatar");
            controller.PlayerExecCardNameText = Hud<Text>("ExecCardName");
            controller.SkipButton = Hud<Button>("Skip");
            controller.TileShatterPrefab = Template("TileShatter");
            controller.SpecialTileSpawnedPrefab = Template("SpecialTileSpawned");
            controller.SpecialTileActivatedPrefab = Template("SpecialTileActivated");
            var boards = new[]
            {
                // Colours (x, y from the bottom left), moves (2: the step's move), falls, shatters, new tiles.
                new[] { Layout(0, (2, 0, 2), (3, 0, 1)), Layout(0, (2, 0, 2), (3, 0, 1)), Layout(0, (4, 1, 1)), Layout(0, (2, 0, 1), (4, 0, 1), (5, 0, 1)), Layout(0, (4, 7, 1), (5, 7, 1)) },
                new[] { Layout(0, (3, 3, 6)), Layout(0, (3, 3, 2), (3, 4, 1)), Layout(0), Layout(0, (3, 3, 1), (3, 2, 1)), Layout(0, (3, 7, 1)) },
                new[] { Layout(1), Layout(0), Layout(0), Layout(0), Layout(0) }
            };
            foreach (TutorialBoardLayout[] layouts in boards)
            {
                var config = Child<TutorialBoardConfig>(controller, "Board");
                config.Layout = layouts[0];
                string[] parts = { "MoveableConfig", "FallingTiles", "DestroyTiles", "SpawnTiles" };
                for (int i = 0; i < parts.Length; i++)
                {
                    Child<TutorialBoardConfig>(config, parts[i]).Layout = layouts[i + 1];
                }
            }

            var enemy = Wire(Inactive("Enemy").AddComponent<TutorialEnemyController>());
            BoardTextEffectController DamageNumber(string name)
            {
                var number = Child<BoardTextEffectController>(enemy, name);
                number.gameObject.AddComponent<Text>();
                number.gameObject.AddComponent<CanvasGroup>();
                number.gameObject.SetActive(false);
                return number;
            }

            var dialogues = Wire(Inactive("Dialogues").AddComponent<TutorialDialogueController>());
            dialogues.CanAdvance = true;
            // A step's section, the moves it shows left, and the damage number of its move, shown as
            // the plain number the enemy loses, as the player's damage is; the last step's executive
            // card has none.
            var steps = new[] { (TutorialSection.BattleMatch3, 3, 40), (TutorialSection.BattleCharmSpawn, 2, 60), (TutorialSection.BattlePlayExecutive, 1, 0) };
            foreach (var (section, movesLeft, damage) in steps)
            {
                var step = Wire(Child<TutorialDialogue>(dialogues.GetComponentsInChildren<Transform>(true).Single(t => t.name == "DialoguesTransform"), section.ToString()));
                step.gameObject.SetActive(false);
                step.Section = section;
                step.MovesLeft = movesLeft;
                step.WaitingOnEventToProceed = step.AdvanceParticles = damage != 0;
                step.EnableExecButton = damage == 0;
                step.DamageNumbers = damage == 0 ? new TutorialDamageNumberDisplay[0] : new[] { new TutorialDamageNumberDisplay { DamageEffect = DamageNumber("Damage" + damage), DamageAmount = damage } };
            }

            var particles = Inactive("Particles").AddComponent<TutorialParticleController>();
            particles.ManaBarImage = Hud<Image>("ManaBar");
            particles.ExecAnimation = Hud<Animation>("ExecAnimation").gameObject;
            var spawns = Inactive("SpawnTiles").AddComponent<TutorialSpawnTilesController>();
            for (int move = 0; move < 2; move++)
            {
                var hint = Child<TutorialParticles>(particles, "Hint");
                hint.GameObjects = new[] { Child<Image>(hint, "Hand").gameObject };
                hint.Delays = hint.RemoveDelay = new[] { 0.5f };
                hint.gameObject.SetActive(false);
                var spawned = Child<TutorialSpawnTiles>(spawns, "Spawned");
                spawned.Images = new[] { Child<Image>(spawned, "New"), Child<Image>(spawned, "New") };
                spawned.Delays = new float[0];
                spawned.gameObject.SetActive(false);
            }

            var card = Wire(Inactive("ExecutiveCard").AddComponent<TutorialExecutiveCard>());
            card.Button.enabled = false;
            var execEffect = Inactive("ExecEffect").AddComponent<TutorialExecEffectAnimation>();
            execEffect.damageTexts = new[] { DamageNumber("ExecDamage") };
            Wire(execEffect);
            Wake(hud.transform, events, BuildParticleEffects(), board, controller, dialogues, particles, spawns, enemy, Wire(Inactive("Player").AddComponent<TutorialPlayerController>()), card, execEffect);
        }

        /// <summary>
        /// A board layout of the value fill but for the cells given (x, y from the bottom left).
        /// </summary>
        private static TutorialBoardLayout Layout(int fill, params (int x, int y, int value)[] cells)
        {
            var layout = new TutorialBoardLayout();
            for (int row = 0; row < 8; row++)
            {
                layout.layout[row].columns = Enumerable.Repeat(fill, 8).ToArray();
            }

            foreach (var (x, y, value) in cells)
            {
                layout.layout[7 - y].columns[x] = value;
            }

            return layout;
        }
    }
}
