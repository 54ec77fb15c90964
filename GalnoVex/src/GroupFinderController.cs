/*
 * Lists open group-finder PvE games and lets the player join one, or quick-join across every zone
 * their quests unlock. Awake requests the quest list, and the quick-join button stays disabled
 * until OnQuestsLoaded supplies the zones. Each second, Update triggers a game search, and
 * OnGameSearch reconciles the on-screen items with the reply. It matches them by GameId, updating,
 * adding or destroying entries. Picking an item or quick-joining writes the choice into
 * GameManager, loads the game and sets JoinedBattle, after which search replies are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MeldaRa;
using MeldaRa.Quests;
using System.Linq;

namespace GalnoVex {
public class GroupFinderController : MonoBehaviour {
    /// <summary>
    /// Rebuilt in OnQuestsLoaded; null until quests have loaded.
    /// </summary>
    public static QuestTree QuestTree;

    // UI
    [SerializeField] private Button BackButton;
    [SerializeField] private GameObject LoadingPanel;
    [SerializeField] private GroupFinderItemDisplay GroupFinderItemPrefab;
    [SerializeField] private Button QuickJoinButton;

    // End UI.  

    private List<string> AvailableZoneIds = new List<string>();

    /// <summary>
    /// One display per shown game, kept in step with the latest search reply.
    /// </summary>
    private List<GroupFinderItemDisplay> Battles = new List<GroupFinderItemDisplay>();
    /// <summary>
    /// Time.time after which the next search goes out; starting at 0 makes the first Update search
    /// at once.
    /// </summary>
    private float BattlesRefreshTimer = 0;
    /// <summary>
    /// Once true, OnGameSearch leaves the list untouched.
    /// </summary>
    private bool JoinedBattle;

    #region unity methods

    private void Awake() {
        BackButton.onClick.AddListener(OnBackButtonClicked);
        QuickJoinButton.onClick.AddListener(OnFightButtonClicked);
        // Subscribing before requesting means a reply raised during the request is still handled.
        ClientContext.Default().QuestManager.onQuestsLoaded += OnQuestsLoaded;
        ClientContext.Default().QuestManager.RequestQuestList();
        LoadingPanel.SetActive(true);
        QuickJoinButton.interactable = false;
    }

    private void Update() {
        // E.g. at Time.time 5.2 the next search is due after 6.2, so about one search per second,
        // checked each frame.
        if (BattlesRefreshTimer < Time.time) {
            BattlesRefreshTimer = Time.time + 1f;
            RefreshBattles();
        }
    }

    private void OnDestroy() {
        // Drops the handler so a late search reply does not reach this destroyed controller.
        ClientContext.Default().PlayerDataManager.OnGameSearch -= OnGameSearch;
    }
    #endregion
    private void RefreshBattles() {
        GameSearchSpec groupFinderSearch = new GameSearchSpec {
            GameSearchType = GameSearchType.GroupFinder,
            GameType = GameType.Pve
        };

        // Removing before adding keeps a single subscription even though this runs every second.
        ClientContext.Default().PlayerDataManager.OnGameSearch -= OnGameSearch;
        ClientContext.Default().PlayerDataManager.OnGameSearch += OnGameSearch;
        ClientContext.Default().PlayerDataManager.GameSearch(groupFinderSearch);
    }

    private void OnGameSearch(List<GameMeta> games) {
        if (!JoinedBattle) {
            // Handles one reply per request; RefreshBattles subscribes again for the next.
            ClientContext.Default().PlayerDataManager.OnGameSearch -= OnGameSearch;
            // Removals are collected first because Battles cannot change while it is being
            // enumerated.
            List<GroupFinderItemDisplay> battlesToRemove = new List<GroupFinderItemDisplay>();
            foreach (GroupFinderItemDisplay gfid in Battles) {
                bool exists = games.Exists(x => x.GameId == gfid.GameMeta.GameId);
                if (!exists) {
                    Destroy(gfid.gameObject);
                    battlesToRemove.Add(gfid);
                }
            }
            foreach (GroupFinderItemDisplay battleToRemove in battlesToRemove) {
                Battles.RemoveAll(x => x.GameMeta.GameId == battleToRemove.GameMeta.GameId);
            }
            GroupFinderItemDisplay newBattle = null;
            for (int i = 0; i < games.Count; i++) {
                bool exist = Battles.Exists(x => x.GameMeta.GameId == games[i].GameId);
                if (exist) {
                    // update game
                    Battles.FirstOrDefault(x => x.GameMeta.GameId == games[i].GameId).Setup(games[i]);
                } else {
                    // new game
                    newBattle = Instantiate(GroupFinderItemPrefab, GroupFinderItemPrefab.transform.parent);
                    newBattle.gameObject.SetActive(true);
                    newBattle.transform.localScale = Vector3.one;
                    // Selecting this item routes to OnBattleSelected with its GameMeta.
                    newBattle.OnItemSelected += OnBattleSelected;
                    newBattle.Setup(games[i]);
                    Battles.Add(newBattle);
                }
            }
        }

    }

    /// <summary>
    /// Stores the chosen game's name, id and type in GameManager before the scene load that reads
    /// them.
    /// </summary>
    private void OnBattleSelected(GameMeta gameMeta) {
        ClientContext.Default().GameManager.SetSelectedGameName(gameMeta.GameName);
        ClientContext.Default().GameManager.SetSelectedGameId(gameMeta.GameId);
        ClientContext.Default().GameManager.SetSelectedGameType(gameMeta.GameType);
        ClientContext.Default().GameManager.UsingGroupFinder = true;
        GameController.LoadPveGame(false);
        JoinedBattle = true;
    }

    #region Event Handlers

    private void OnBackButtonClicked() {
        SceneLoader.Instance.LoadScene(SceneName.Home, LoadSceneMode.Single, null);
    }

    private void OnFightButtonClicked() {
        ClientContext.Default().GameManager.SetSelectedGameType(GameType.Pve);
        // Quick join passes every available zone instead of one chosen game.
        ClientContext.Default().GameManager.SetPveGroupFinderSelections(AvailableZoneIds);
        ClientContext.Default().GameManager.UsingGroupFinder = true;
        GameController.LoadPveGame(false);
        JoinedBattle = true;
    }

    private void OnQuestsLoaded(PlayerQuests playerQuests) {
        AvailableZoneIds = ClientContext.Default().QuestManager.PlayerQuests.AvailableZones();
        // One-shot handler: later quest loads do not rebuild the zones or tree.
        ClientContext.Default().QuestManager.onQuestsLoaded -= OnQuestsLoaded;
        LoadingPanel.SetActive(false);

        QuestTree = new QuestTree(StaticData.EncounterDatas, StaticData.Stories);
        QuestTree.Create();
        QuestTree.PlayerQuests = playerQuests.Quests;
        // With zero available zones the button stays disabled.
        QuickJoinButton.interactable = AvailableZoneIds.Count >= 1;
    }

    #endregion
}
}
