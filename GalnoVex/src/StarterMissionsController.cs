/*
 * Runs the starter missions screen, which always shows one mission: the lowest-numbered one whose
 * reward has not been collected. UpdateDisplay reads the mission entities from the current game
 * installation's system pool, fills in the title, texts, reward and progress, and enables
 * collecting only for a completed, uncollected mission. Collect sends a reward action to the
 * entity manager and waits for its action event, then plays a sound and refreshes, which moves on
 * to the next mission. When no mission is left, the screen returns to the home scene.
 */
using MeldaRa;
using MeldaRa.Ecs;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class StarterMissionsController : MonoBehaviour
    {
        [SerializeField]
        private Button BackButton;

        [SerializeField]
        private SimpleProgressBar ProgressBar;

        [SerializeField]
        private Text TitleText;

        [SerializeField]
        private Text DescriptionText;

        [SerializeField]
        private Text ObjectiveText;

        [SerializeField]
        private Image RewardIconImage;

        [SerializeField]
        private Text RewardText;

        [SerializeField]
        private Button CollectButton;

        [SerializeField]
        private CanvasGroup CollectButtonCanvasGroup;

        /// <summary>
        /// Mission currently on screen; the collect request targets its id.
        /// </summary>
        private SharedEntity CurrentSharedEntity;

        private void Awake()
        {
            BackButton.onClick.AddListener(OnBackButtonClicked);
            CollectButton.onClick.AddListener(OnCollectButtonClicked);

            // The first refresh happens in Awake, so the screen may switch to home immediately if
            // every reward is already collected.
            UpdateDisplay();
        }

        private void UpdateDisplay()
        {
            // Starter missions are stored in the game installation entities, not the player entities
            var systemPool = ClientContext.Default().EntityManager.GetSystemPool(GameInstalls.Current.Id);

            // Order by number, and always show the earliest uncollected mission
            var sequencedEntities = systemPool.NewPlayerObjectiveSystem.GetEntities().OrderBy(e => e.GetSequence().Number).ToList();
            
            // && binds tighter than ||, so this matches any mission that is not both completed and
            // rewarded; with mission 1 collected, mission 2 completed but uncollected and mission
            // 3 in progress, mission 2 is chosen.
            CurrentSharedEntity = sequencedEntities.FirstOrDefault(e => e.NewPlayerObjective.IsCompleted && !e.NewPlayerObjective.RewardGiven || !e.NewPlayerObjective.IsCompleted);

            // This means all the starter missions have been completed - back to home screen with you
            if (CurrentSharedEntity == null)
            {
                OnBackButtonClicked();
                return;
            }

            // The 000 format pads the number to three digits, so 7 shows as #007.
            var missionNumberString = string.Format("Starter Mission #{0:000}", CurrentSharedEntity.Sequence.Number);
            var descriptionString = string.Format("{0}", CurrentSharedEntity.NewPlayerObjective.Description);
            var titleString = string.Format("{0}", CurrentSharedEntity.NewPlayerObjective.Title);
            var itemReward = CurrentSharedEntity.GetItemReward();

            TitleText.text = missionNumberString;
            DescriptionText.text = titleString;
            ObjectiveText.text = descriptionString;
            RewardIconImage.sprite = DynamicUI.Instance.ItemDisplayConfig.LookupSprite(itemReward.ItemType, ItemDisplayImageType.Large);
            // n0 adds group separators without decimals, e.g. 1500 becomes 1,500 in an English
            // culture.
            RewardText.text = string.Format("{0:n0} {1}", itemReward.Quantity, itemReward.ItemType.ToPrettyName().ToUpper());

            ProgressBar.UpdateDisplay(CurrentSharedEntity.GetCompletionCount().Value, CurrentSharedEntity.GetCompletionCount().Required);

            var canCollect = (CurrentSharedEntity.NewPlayerObjective.IsCompleted && !CurrentSharedEntity.NewPlayerObjective.RewardGiven);
            
            CollectButton.interactable = canCollect;
            CollectButtonCanvasGroup.interactable = canCollect;
            // A mission that cannot be collected keeps the button visible but dimmed to half
            // opacity.
            CollectButtonCanvasGroup.alpha = canCollect ? 1f : 0.50f;
        }

        private void OnBackButtonClicked()
        {
            SceneLoader.Instance.LoadScene(SceneName.Home, UnityEngine.SceneManagement.LoadSceneMode.Single);
        }

        private void OnCollectButtonClicked()
        {
            var systemPool = ClientContext.Default().EntityManager.GetSystemPool(GameInstalls.Current.Id);
            var actionRequest = new EntityActionRequest(EntityActionType.CollectItemReward, typeof(NewPlayerObjectiveSystem));

            ClientContext.Default().EntityManager.OnEntityAction += OnEntityAction;
            ClientContext.Default().EntityManager.RequestEntityAction(actionRequest, CurrentSharedEntity.Id, GameInstalls.Current.Id);
        }

        private void OnEntityAction(EntityActionRequest request, SharedEntity sharedEntity, string ownerId)
        {
            // Unsubscribed on the first action event of any type, and only a collect action
            // refreshes the screen.
            ClientContext.Default().EntityManager.OnEntityAction -= OnEntityAction;

            if (request.EntityActionType == EntityActionType.CollectItemReward)
            {
                AudioManager.Instance.PlayEffect(SoundEffect.BattleChain4);
                UpdateDisplay();
            }
        }
    }
}
