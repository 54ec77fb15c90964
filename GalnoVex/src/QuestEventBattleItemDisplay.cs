/*
 * One battle row on an event page. It shows the battle number, description, required deck score
 * and event points, and is greyed out and made unclickable when the current deck scores below the
 * requirement. A click selects quest mode with this quest and opens battle preparation on top of
 * the current scene.
 */
using MeldaRa;
using MeldaRa.Quests;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GalnoVex
{
    public class QuestEventBattleItemDisplay : MonoBehaviour
    {
        [SerializeField]
        Button Button;
        [SerializeField]
        Text BattleText;
        [SerializeField]
        Text BattleNameText;
        [SerializeField]
        Text DeckScoreText;
        [SerializeField]
        Text PointsAwardedText;
        [SerializeField]
        CanvasGroup CanvasGroup;

        Quest Quest;


        public void Setup(int index, Quest quest)
        {
            Quest = quest;

            var currentDeck = ClientContext.Default().CardManager.CurrentDeck();
            var isDeckGoodEnough = currentDeck.GetDeckScore() >= quest.DeckScoreRequired;
            CanvasGroup.alpha = isDeckGoodEnough ? 1.0f : 0.5f;
            // With the Button component disabled, clicks are ignored; e.g. a score of 40 against
            // 50 gives alpha 0.5 and no click.
            Button.enabled = isDeckGoodEnough;

            // index is zero based, so 0 is labelled "BATTLE 1".
            BattleText.text = string.Format("BATTLE {0}", index + 1);
            BattleNameText.text = quest.Description;
            DeckScoreText.text = string.Format("MINIMUM DECK SCORE: {0}", quest.DeckScoreRequired);
            PointsAwardedText.text = string.Format("EVENT POINTS: {0}", StaticData.EventDataForQuest(quest.Id).PointsAwarded);
        }

        void Awake()
        {
            Button.onClick.AddListener(() => OnClickedItem());
        }

        void OnClickedItem()
        {
            ClientContext.Default().GameManager.SetSelectedGameType(GameType.QuestMode);
            ClientContext.Default().GameManager.SetSelectedGameName(Quest.Name);

            BattlePreparationScreen.CurrentQuest = Quest;
            SceneLoader.Instance.LoadScene(SceneName.BattlePreparation, LoadSceneMode.Additive);
        }
    }
}
