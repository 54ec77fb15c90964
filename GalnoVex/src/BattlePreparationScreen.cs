/*
 * Sets up the battle preparation screen from the quest placed in the static CurrentQuest before
 * the screen loads. The first games-won objective names an encounter whose display name and waves
 * fill the title and enemy panel. Start battle records that game name with the game manager and
 * loads a PvE game; back unloads the current scene.
 */
using System.Linq;
using MeldaRa;
using MeldaRa.Quests;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class BattlePreparationScreen : MonoBehaviour
	{
		[SerializeField] private Button backButton;
		[SerializeField] private Button startBattleButton;
		[SerializeField] private BattlePreparationEnemyPanel enemyPanel;
		[SerializeField] private DeckSelectionController deckSelection;
		[SerializeField] private Text nameOfBattleText;

		private bool hasLoadedPlayerData;

		private Quest currentQuest;
		private Coroutine loadScreenInformationCoroutine;
		public static Quest CurrentQuest;

		private void Awake()
		{
			backButton.onClick.AddListener(OnBackClicked);
			startBattleButton.onClick.AddListener(OnStartBattleClicked);

			// CurrentQuest must be set before Awake runs. The copy keeps later changes to the
			// static from affecting this screen. A quest with no games-won objective throws from
			// First().
			currentQuest = CurrentQuest;
			
			var gamesWonObjective = currentQuest.GamesWonObjectives.First();
			var battleEncounter = StaticData.GetEncounterByName(gamesWonObjective.GameName);
			nameOfBattleText.text = battleEncounter.DisplayName;

			enemyPanel.PopulateEnemies(battleEncounter.Level, battleEncounter.Waves);
		}

		private void OnBackClicked()
		{
			SceneLoader.Instance.UnloadCurrentScene();
		}
		
		private void OnStartBattleClicked()
		{
			ClientContext.Default().GameManager
				.SetSelectedGameName(currentQuest.GamesWonObjectives.First().GameName);
			GameController.LoadPveGame(false);
		}
	}
}
