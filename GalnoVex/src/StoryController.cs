/*
 * Plays a story sequence made of StoryPart children and, when it ends or is skipped, completes the
 * quest's client-confirm objective and moves to the next scene. ShowStory sorts the parts and
 * shows a start screen; after the first touch, parts load one by one and advance on canvas taps or
 * after an optional timer. Completion runs a callback chain: confirm the objective, collect the
 * quest reward, fetch the player's quests, then load the next story or battle, or the quests
 * scene. Each step subscribes to its event right before the request and unsubscribes once it
 * fires.
 */
using Newtonsoft.Json.Serialization;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;
using MeldaRa.Quests;
using UnityEngine.SceneManagement;

namespace GalnoVex
{
    public class StoryController : MonoBehaviour
    {
        public Quest Quest;
        public string EncounterName;
        public bool RestartPreviousMusicIfInterrupted = false;

        protected System.Collections.Generic.List<StoryPart> StoryParts;
        protected StoryPartAdvancer StoryPartAdvancer;
        protected StoryContainer StoryContainer { get; set; }

        private StoryPart CurrentStoryPart;
        /// <summary>
        /// Index into StoryParts of the part on screen; it only grows.
        /// </summary>
        private int CurrentSequence = 0;

        private Coroutine AutoAdvanceCoroutine;
        private bool IsCompleting;

        protected virtual void Awake()
        {
            // Requires an object tagged Canvas carrying a StoryPartAdvancer; the container may be
            // inactive, since inactive children are included in the search.
            StoryPartAdvancer = GameObject.FindGameObjectWithTag("Canvas").GetComponent<StoryPartAdvancer>();
            StoryContainer = StoryPartAdvancer.GetComponentInChildren<StoryContainer>(true);
        }

        protected virtual void OnEnable()
        {
            StoryPartAdvancer.OnCanvasClick += OnTap;
        }

        protected virtual void OnDisable()
        {
            StoryPartAdvancer.OnCanvasClick -= OnTap;
        }

        public void ShowStory()
        {
            StoryParts = transform.GetComponentsInChildren<StoryPart>()
                .OrderBy(part => part.name)
                .ToList();

            // Show the story start screen
            // Once the user touches the screen, the first story part will load
            StoryContainer.ShowStartScreen(EncounterName, () =>
            {
                ShowCommonElements();
                LoadStoryPart();
            });
        }

        protected virtual void ShowCommonElements()
        {
            StoryContainer.Instance.CommonStoryElements.CanvasGroup.alpha = 1.0f;
            // The skip button goes straight to OnComplete, bypassing the remaining parts.
            StoryContainer.Instance.RegisterSkipButtonCallback(OnComplete);
        }

        private void LoadStoryPart()
        {
            CurrentStoryPart = StoryParts[CurrentSequence];
            StartCoroutine(StoryContainer.UpdateElements(CurrentStoryPart, CurrentStoryPart.Character));

            if (CurrentStoryPart.AutoAdvancePartTime > 0f)
            {
                // Stored so a tap can cancel the timer and the part does not advance twice.
                AutoAdvanceCoroutine = StartCoroutine(AutoAdvanceCo(CurrentStoryPart.AutoAdvancePartTime));
            }
        }

        private void OnTap()
        {
            if (AutoAdvanceCoroutine != null)
            {
                StopCoroutine(AutoAdvanceCoroutine);
            }

            OnNext();
        }

        private void OnNext()
        {
            AutoAdvanceCoroutine = null;
            // Input is ignored until the container reports the current part as loaded; the
            // increment happens before the comparison, so with 3 parts a tap on index 2 makes it 3
            // and completes the story.
            if (StoryContainer.HasLoaded())
            {
                if (++CurrentSequence < StoryParts.Count)
                {
                    LoadStoryPart();
                }
                else
                {
                    OnComplete();
                }
            }
        }

        protected virtual void OnComplete()
        {
            // The objective is completed only once, even if a tap or skip arrives again.
            if (IsCompleting)
            {
                return;
            }
            IsCompleting = true;

            // Only the first client-confirm objective of the quest is completed.
            var objectiveId = Quest.ClientConfirmObjectives.First().Id;

            ClientContext.Default().QuestManager.onClientConfirm += OnClientConfirmed;
            ClientContext.Default().QuestManager.CompleteClientConfirmObjective(objectiveId);

            if (StoryContainer.SongPlayingBeforeStory != MusicClip.None && RestartPreviousMusicIfInterrupted == true)
            {
                AudioManager.Instance.PlayMusic(StoryContainer.SongPlayingBeforeStory, false);
            }
        }
        
        private void OnClientConfirmed()
        {
            ClientContext.Default().QuestManager.onClientConfirm -= OnClientConfirmed;
            ClientContext.Default().QuestManager.CollectTaskReward(Quest.Id);

            ClientContext.Default().PlayerDataManager.OnPlayerQuestData += OnQuestDataReceived;
            ClientContext.Default().PlayerDataManager.GetPlayerQuests();
            LoadingHelper.Instance.ShowNewLoadingScreen(0.50f, null);
        }

        private void OnQuestDataReceived()
        {
            ClientContext.Default().PlayerDataManager.OnPlayerQuestData -= OnQuestDataReceived;

            var nextQuest = ClientContext.Default().PlayerDataManager.PlayerData.PlayerQuests.GetNextStoryOrBattle(Quest);

            // Loading the next quest directly depends on a global default; otherwise the player
            // always returns to the quests scene.
            if (Defaults.StoryOnCompleteLoadNext)
            {
                if (nextQuest != null)
                {
                    LoadStoryOrBattleScene(nextQuest);
                }
                else
                {
                    LoadQuestsScene();
                }
            }
            else
            {
                LoadQuestsScene();
            }
        }

        private void LoadStoryOrBattleScene(Quest quest)
        {
            if (quest.Category == QuestCategory.Battle)
            {
                ClientContext.Default().GameManager.SetSelectedGameName(quest.EncounterName);
                GameController.LoadPveGame();
            }
            else if (quest.Category == QuestCategory.Story)
            {
                // Only the story branch hides the loading screen here.
                LoadingHelper.Instance.HideNewLoadingScreen();

                // The next story prefab is found by an object name equal to the quest name, and it
                // is instantiated after the Story scene loads, then given the quest and started.
                var prefab = StoryPrefabs.Instance.Prefabs.FirstOrDefault(p => p.name == quest.Name);

                if (prefab == null)
                {
                    Debug.Log("Story prefab not found: " + quest.Name);
                }

                SceneLoader.Instance.LoadScene(SceneName.Story, LoadSceneMode.Single, (sceneName) =>
                {
                    var story = Instantiate(prefab);
                    story.Quest = quest;
                    story.ShowStory();
                });
            }
        }

        private void LoadQuestsScene()
        {
            LoadingHelper.Instance.HideNewLoadingScreen();
            SceneLoader.Instance.LoadScene(SceneName.Quests, LoadSceneMode.Single);
        }

        private IEnumerator AutoAdvanceCo(float timeToWait)
        {
            var timeWaited = 0f;

            // Counts scaled frame time, so a 2-second part at 60 frames per second advances after
            // about 120 frames.
            while (timeWaited < timeToWait)
            {
                timeWaited += Time.deltaTime;
                yield return null;
            }

            OnNext();
        }
    }
}
