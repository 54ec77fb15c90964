/*
 * One selectable quest entry in the battle panel. SetupItem fills the label, icon and new marker
 * from a quest and its availability, and a button click reports the item and its quest through the
 * stored OnSelected delegate. Unavailable quests show "???", are drawn at half opacity and cannot
 * be clicked.
 */
using MeldaRa.Quests;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using MeldaRa;

namespace GalnoVex {
    public class QuestsBattleItem : MonoBehaviour {

        public delegate void OnSelectedEvent(QuestsBattleItem item, Quest quest);

        [SerializeField]
        CanvasGroup CanvasGroup;

        [SerializeField]
        Button Button;

        [SerializeField]
        Image NewImage;

        [SerializeField]
        Image IconImage;

        [SerializeField]
        Text NameText;

        [SerializeField]
        Sprite BookSprite;

        [SerializeField]
        Sprite BattleSprite;

        Quest Quest;

        /// <summary>
        /// Starts as an empty delegate so a click before SetupItem does nothing; SetupItem replaces
        /// it.
        /// </summary>
        public OnSelectedEvent OnSelected = (a, b) => { };

        public void SetupItem(Quest quest, List<StoryController> storyPrefabs, bool isAvailable, bool isComplete, OnSelectedEvent onItemSelected) {
            string name = "???";
            if (isAvailable) {
                if (quest.Category == QuestCategory.Story) {
                    // Story quests take their name from the prefab whose object name matches the
                    // quest name, battle quests use DisplayName, and other categories keep "???".
                    StoryController encounter = storyPrefabs.FirstOrDefault(p => p.name == quest.Name);
                    name = encounter.EncounterName;
                } else if(quest.Category == QuestCategory.Battle) {
                    name = quest.DisplayName;
                }
            }
            Quest = quest;
            NameText.text = name;
            CanvasGroup.alpha = isAvailable ? 1f : 0.5f;
            switch (Quest.Category) {
                case QuestCategory.Battle:
                    IconImage.sprite = BattleSprite;
                    break;
                case QuestCategory.Story:
                    IconImage.sprite = BookSprite;
                    break;
                default:
                    // Categories other than Battle and Story hide the icon, and SetupItem never
                    // turns it back on.
                    IconImage.gameObject.SetActive(false);
                    break;
            }
            // The new marker shows only for quests that are available and not yet complete.
            NewImage.gameObject.SetActive(isAvailable && !isComplete);
            Button.interactable = isAvailable;
            OnSelected = onItemSelected;
        }

        void SelectItem() {
            OnSelected(this, Quest);
        }

        void Awake() {
            Button.onClick.AddListener(SelectItem);
        }
    }
}
