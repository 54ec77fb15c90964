/*
 * Owns the tutorial board sequence. Awake reads five layouts per child object into parallel lists,
 * builds board 0 and fills in the player's name, portrait and card caption; LoadNextBoard then
 * steps to the next index. When IsDisabledForBeta is set, no layouts are read and a button back to
 * the Home scene is shown instead. The skip button stops dialogue advance and calls
 * PrologueController.CompleteAction.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using MeldaRa;
using UnityEngine.SceneManagement;

namespace GalnoVex
{
    public sealed class TutorialController : MonoBehaviour
    {
        public static TutorialController Instance;
        [SerializeField]
        TutorialDialogueController DialogueController;
        [SerializeField]
        TutorialBoard TutorialBoard;

        /// <summary>
        /// The five lists are filled together in Awake, so one index selects the matching layouts
        /// of one board.
        /// </summary>
        public List<TutorialBoardLayout> BoardLayouts = new List<TutorialBoardLayout>();
        public List<TutorialBoardLayout> MoveableLayouts = new List<TutorialBoardLayout>();
        public List<TutorialBoardLayout> TileFallLayouts = new List<TutorialBoardLayout>();
        public List<TutorialBoardLayout> DestroyLayouts = new List<TutorialBoardLayout>();
        public List<TutorialBoardLayout> TileSpawnLayouts = new List<TutorialBoardLayout>();

        public Text MovesLeftText;
        public GenericEffectController TileShatterPrefab;
        public GenericEffectController SpecialTileSpawnedPrefab;
        public GenericEffectController SpecialTileActivatedPrefab;
        public Text PlayerNicknameText;
        public Image PlayerAvatarImage;
        public Text PlayerExecCardNameText;
        public Button SkipButton;

        [SerializeField]
        bool IsDisabledForBeta;
        [SerializeField]
        Button DisabledForBetaButton;

        public string PlayerName = "YOU";
        /// <summary>
        /// Index of the board on screen. TutorialBoard also reads it to find the current spawn
        /// layout.
        /// </summary>
        public int BoardIndex = 0;

        public void LoadNextBoard()
        {
            // A layout set must exist at the incremented index, or the list access throws.
            BoardIndex++;
            TutorialBoard.CreateBoard(BoardLayouts[BoardIndex], MoveableLayouts[BoardIndex], TileFallLayouts[BoardIndex], DestroyLayouts[BoardIndex], TileSpawnLayouts[BoardIndex]);
        }
        
        void Awake()
        {
            Instance = this;

            if(IsDisabledForBeta)
            {
                DisabledForBetaButton.onClick.AddListener(() => SceneLoader.Instance.LoadScene(SceneName.Home));
                DisabledForBetaButton.gameObject.SetActive(true);
            }
            else
            {
                for(int i = 0; i < transform.childCount; i++)
                {
                    // Each child needs a TutorialBoardConfig and children named MoveableConfig,
                    // FallingTiles, DestroyTiles and SpawnTiles, each with its own config. Child
                    // order sets the board order.
                    BoardLayouts.Add(transform.GetChild(i).GetComponent<TutorialBoardConfig>().Layout);
                    MoveableLayouts.Add(transform.GetChild(i).FindChild("MoveableConfig").GetComponent<TutorialBoardConfig>().Layout);
                    TileFallLayouts.Add(transform.GetChild(i).FindChild("FallingTiles").GetComponent<TutorialBoardConfig>().Layout);
                    DestroyLayouts.Add(transform.GetChild(i).FindChild("DestroyTiles").GetComponent<TutorialBoardConfig>().Layout);
                    TileSpawnLayouts.Add(transform.GetChild(i).FindChild("SpawnTiles").GetComponent<TutorialBoardConfig>().Layout);
                }

                TutorialBoard.CreateBoard(BoardLayouts[BoardIndex], MoveableLayouts[BoardIndex], TileFallLayouts[BoardIndex], DestroyLayouts[BoardIndex], TileSpawnLayouts[BoardIndex]);
            }

            // This runs in both branches, so the name, portrait and caption are filled even when
            // the board is disabled.
            PlayerName = MeldaRa.GameInstall.Main.Nickname;
            PlayerNicknameText.text = PlayerName.ToUpper();
            PlayerAvatarImage.sprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(MeldaRa.GameInstall.Main.PortraitId, ImageVariant.Original);
            PlayerExecCardNameText.text = string.Format("USED BY {0}", PlayerName.ToUpper());
            SkipButton.onClick.AddListener(() =>
            {
                TutorialDialogueController.Instance.CanAdvance = false;
                PrologueController.CompleteAction();
            });
        }
    }
}
