/*
 * While enabled it listens for the quests-loaded event. Start requests the quest list and builds a
 * quest tree from static data, and the handler attaches the player's quests to that tree without
 * drawing anything.
 */
using UnityEngine;
using MeldaRa;

namespace GalnoVex
{
    public class QuestScreen : MonoBehaviour
    {
        QuestTree questTree;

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
            questTree = new QuestTree(StaticData.EncounterDatas, StaticData.Stories);
            questTree.Create();
        }

        void OnQuestsLoaded(MeldaRa.Quests.PlayerQuests playerQuests)
        {
            Debug.Log("OnQuestsLoaded");
            questTree.PlayerQuests = playerQuests.Quests;
        }
    }
}
