/*
 * Quest browser. Start asks for the quest list and builds a quest tree from static encounter and
 * story data; the quests-loaded event then attaches the player's quests and shows the children of
 * the root. Each shown node becomes a button named after the node id, and SetQuest looks that id
 * up again to start a quest battle, do nothing for a story, or move into a category. The
 * loaded-event handler is attached only while the component is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.Quests;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class QuestController : MonoBehaviour
    {
        public GameObject Container;
        public GameObject Template;

        public List<GameObject> StoryPrefabs = new List<GameObject>();

        private PlayerQuests PlayerQuests;

        private QuestTree QuestTree;

        void OnEnable()
        {
            ClientContext.Default().QuestManager.onQuestsLoaded += OnQuestsLoaded;
        }

        void OnDisable()
        {
            ClientContext.Default().QuestManager.onQuestsLoaded -= OnQuestsLoaded;
        }

        // Use this for initialization
        void Start()
        {
            ClientContext.Default().QuestManager.RequestQuestList();
            QuestTree = new QuestTree(StaticData.EncounterDatas, StaticData.Stories);
            QuestTree.Create();
        }

        public void OnQuestsLoaded(PlayerQuests playerQuests)
        {
            Home(playerQuests);
        }

        public void Home(PlayerQuests playerQuests)
        {
            PlayerQuests = playerQuests;
            // The tree needs the player's quests before ShowQuests calls HasQuests and
            // IsAvailable.
            QuestTree.PlayerQuests = PlayerQuests.Quests;

            ShowQuests(QuestTree.QuestNodes.Root);
        }

        public void ShowQuests(QuestNode parentNode)
        {
            // Clear existing
            foreach (Transform child in Container.transform)
            {
                Destroy(child.gameObject);
            }

            foreach (QuestNode node in parentNode.GetChildren())
            {
                // Category-type nodes with no quests beneath them are skipped; every other node
                // type gets a button.
                if (node.Category == QuestCategory.Category || node.Category == QuestCategory.SubCategory || node.Category == QuestCategory.StoryCategory)
                {
                    if (!QuestTree.HasQuests(node))
                    {
                        continue;
                    }
                }

                GameObject buttonGo = Instantiate(Template);
                buttonGo.SetActive(true);
                buttonGo.name = node.Id;

                Text text = buttonGo.transform.Find("Text").GetComponent<Text>();
                text.text = node.Name;

                buttonGo.transform.SetParent(Container.transform);

                Button button = buttonGo.GetComponent<Button>();

                // Unavailable nodes still appear but cannot be clicked.
                if (!QuestTree.IsAvailable(node))
                {
                    button.interactable = false; 
                }
            }
        }

        public void Play()
        {
            GameController.LoadPveGame(false);
        }

        public void SetQuest(Button button)
        {
            var selectedQuest = QuestTree.QuestNodes.GetNode(button.name);

            if (selectedQuest.Category == QuestCategory.Quest)
            {
                // The node id is used as the quest name, and the first games-won objective decides
                // which game is loaded.
                var quest = PlayerQuests.FindByName(button.name);

                ClientContext.Default().GameManager.SetSelectedGameName(quest.GamesWonObjectives.First().GameName);
                GameController.LoadPveGame(false);
            }
            else if (selectedQuest.Category == QuestCategory.Story)
            {
            }
            else
            {
                // Any other category replaces the shown buttons with its own children.
                ShowQuests(selectedQuest);
            }
        }
    }
}
