/*
 * Sequences the tutorial's visual steps. PlayNext steps through the child TutorialParticles sets
 * one at a time and records the active set so that ClearParticles and PlayExecutiveEffect can hide
 * it; those two therefore need PlayNext to have run at least once. The other entry points, called
 * from the dialogue and card scripts, animate the board transition, the mana bar, the executive
 * effect and the staff card. Each runs as a coroutine timed in fixed steps or scaled seconds.
 */
using MeldaRa;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex {
    public class TutorialParticleController : MonoBehaviour
    {
        public static TutorialParticleController Instance;

        private GameObject CurrentParticles;
        private List<TutorialParticles> TutorialParticles = new List<TutorialParticles>();
        private int Index = -1;
        public GameObject ExecAnimation;
        public Image ManaBarImage;
        public GameObject BoardGrids;
        public GameObject MainBoardGrid;
        public GridCameraController CameraController;
        public float zoomHideDelay;
        public GameObject boardTarget;
        public GameObject boardTargetFade;
        public Vector3 targetBoardGridsPosition;
        public float targetBoardMoveSpeed;
        public MyCardDisplay StaffCardDisplay;
        public BmTypeParticleSystem[] ExecActivatedParticles;
        public BmTypeParticleSystem[] StaffCardActivatedParticles;

        public void SwitchToNewBoard()
        {
            AudioManager.Instance.PlayEffect(SoundEffect.BattleBoardTransition);
            StartCoroutine(MoveToNewBoardCo());
        }

        private IEnumerator MoveToNewBoardCo()
        {
            BoardGrids.SetActive(true);
            MainBoardGrid.SetActive(false);

            // Both the grid fade and the wait before it are sized from these 32 fixed steps, e.g.
            // 32 × 0.02 = 0.64 s.
            const int cameraAnimationSteps = 32;

            Vector3 startCamPosition = CameraController.transform.position;

            CameraController.ZoomToBoardPosition(boardTarget.transform.position);

            StartCoroutine(MoveGrids());

            float fadeTime = Time.fixedDeltaTime * cameraAnimationSteps;

            // Starts the fade so that it finishes at zoomHideDelay; a delay shorter than fadeTime
            // gives a non-positive wait, and the fade then starts at once.
            yield return new WaitForSeconds(zoomHideDelay - fadeTime);

            MainBoardGrid.SetActive(true);

            CanvasGroup gridFadeCG = boardTargetFade.GetComponent<CanvasGroup>();

            StartCoroutine(FadeCanvasCo(gridFadeCG));
            
            yield return new WaitForSeconds(fadeTime);

            // The transition grids are hidden only after the fade window, once the main grid is
            // back.
            BoardGrids.SetActive(false);
        }

        private IEnumerator MoveGrids()
        {
            // Moves targetBoardMoveSpeed units per fixed step, not per second; MoveTowards lands
            // exactly on the target once it is within one step, which ends the loop.
            while (BoardGrids.transform.position != targetBoardGridsPosition)
            {
                BoardGrids.transform.position = Vector3.MoveTowards(BoardGrids.transform.position, targetBoardGridsPosition, targetBoardMoveSpeed);
                yield return new WaitForFixedUpdate();
            }
        }

        private IEnumerator FadeCanvasCo(CanvasGroup canvasGroup)
        {
            // Lowers alpha by 3 × fixedDeltaTime on each of 32 steps; at a 0.02 step that totals
            // 1.92, so a group starting at 1 is clear about halfway through.
            for (int i = 0; i < 32; i++)
            {
                canvasGroup.alpha -= Time.fixedDeltaTime * 3f;
                yield return new WaitForFixedUpdate();
            }
        }

        public void FillManaBar(float fill)
        {
            // Only the vertical scale changes; x is kept.
            ManaBarImage.transform.localScale = new Vector2(ManaBarImage.transform.localScale.x, fill);
        }

        public void PlayExecutiveEffect()
        {
            ClearParticles();
            TutorialSpawnTilesController.Instance.ClearSpawnedTiles();
            AudioManager.Instance.PlayEffect(SoundEffect.BattleSpecialTileActivated);
            StartCoroutine(ExecEffectCo());
        }

        private IEnumerator ExecEffectCo()
        {
            // The board and the exec animation switch one frame after the tiles and particles are
            // cleared.
            yield return null;
            TutorialBoard.Instance.gameObject.SetActive(false);
            ExecAnimation.gameObject.SetActive(true);
            ExecAnimation.GetComponent<Animation>().Play();
            TutorialExecEffectAnimation.Instance.Play();
        }

        public void ClearParticles()
        {
            CurrentParticles.gameObject.SetActive(false);
        }

        /// <summary>
        /// Hides the previous set before showing the next; activation fires that set's OnEnable,
        /// which plays it. A next child must exist.
        /// </summary>
        public void PlayNext()
        {
            if (Index > -1)
            {
                TutorialParticles[Index].gameObject.SetActive(false);
            }

            Index++;
            TutorialParticles[Index].gameObject.SetActive(true);

            CurrentParticles = TutorialParticles[Index].gameObject;
        }

        private void Awake()
        {
            Instance = this;

            // Sets are kept in hierarchy order, which is the order PlayNext walks them.
            for (int i = 0; i < transform.childCount; i++)
            {
                TutorialParticles.Add(transform.GetChild(i).GetComponent<TutorialParticles>());
            }
        }

        public void PlayStaffCardToBoard()
        {
            StartCoroutine(PlayedStaffCardCo());
        }

        private IEnumerator PlayedStaffCardCo()
        {
            AudioManager.Instance.PlayEffect(SoundEffect.BattleExecCardSelect);
            StaffCardDisplay.transform.localScale = Vector3.one;
            StaffCardDisplay.CanvasGroup.alpha = 0f;
            StartCoroutine(MoveStaffCardTowardsCenterCo());
            StartCoroutine(GrowStaffCardCo());

            float fadeDuration = 0.2f;
            // Per-step alpha change for a 0.2 s fade, e.g. 0.02 / 0.2 gives 0.1, or ten fixed
            // steps; the same speed later fades the card out.
            float fadeSpeed = 1f / (fadeDuration / Time.fixedDeltaTime);
            while (StaffCardDisplay.CanvasGroup.alpha < 1f)
            {
                StaffCardDisplay.CanvasGroup.alpha += fadeSpeed;
                yield return new WaitForFixedUpdate();
            }

            // Only entries tagged Invulnerable start here, and each hides itself after its own
            // duration.
            for (int i = 0; i < ExecActivatedParticles.Length; i++)
            {
                if (ExecActivatedParticles[i].BmType == BmType.Invulnerable)
                {
                    StartCoroutine(PlayExecActivatedEffectCo(ExecActivatedParticles[i].Particles));
                }
            }

            yield return new WaitForSeconds(1f);

            PlayStaffCardActivatedParticles(BmType.Invulnerable);

            yield return new WaitForSeconds(0.15f);

            while (StaffCardDisplay.CanvasGroup.alpha > 0f)
            {
                StaffCardDisplay.CanvasGroup.alpha -= fadeSpeed;
                yield return new WaitForFixedUpdate();
            }
        }

        private IEnumerator GrowStaffCardCo()
        {
            yield return new WaitForSeconds(0.25f);
            float factor = 2f;
            float growSpeed = 0.05f;
            // Growth starts at 0.05 and rises by 0.005 per step, so going from 1 to 2 takes 13
            // steps and ends just over 2 because the last step is not clamped. The z scale is
            // untouched because the added vector has zero z.
            while (StaffCardDisplay.transform.localScale.x < factor)
            {
                StaffCardDisplay.transform.localScale += new Vector3(growSpeed, growSpeed);
                growSpeed += 0.005f;
                growSpeed = Mathf.Min(growSpeed, 0.2f);
                yield return new WaitForFixedUpdate();
            }
        }

        private IEnumerator MoveStaffCardTowardsCenterCo()
        {
            float moveSpeed = 2f;
            while (StaffCardDisplay.transform.localPosition != Vector3.zero)
            {
                // Speed starts at 2 units per step and rises by 0.75 each step, up to 20.
                StaffCardDisplay.transform.localPosition = Vector3.MoveTowards(StaffCardDisplay.transform.localPosition, Vector3.zero, moveSpeed);
                moveSpeed += 0.75f;
                moveSpeed = Mathf.Min(moveSpeed, 20f);
                yield return new WaitForFixedUpdate();
            }
        }

        private IEnumerator PlayExecActivatedEffectCo(ParticleSystem particles)
        {
            particles.gameObject.SetActive(true);
            particles.Play();
            // Deactivated after one main duration, whatever the particles are still doing.
            yield return new WaitForSeconds(particles.main.duration);
            particles.gameObject.SetActive(false);
        }

        private void PlayStaffCardActivatedParticles(BmType bmType)
        {
            // Activates and plays every entry of the given type and deactivates all the rest.
            for (int i = 0; i < StaffCardActivatedParticles.Length; i++)
            {
                if (StaffCardActivatedParticles[i].BmType == bmType)
                {
                    StaffCardActivatedParticles[i].Particles.gameObject.SetActive(true);
                    StaffCardActivatedParticles[i].Particles.Play();
                }
                else
                {
                    StaffCardActivatedParticles[i].Particles.gameObject.SetActive(false);
                }
            }
        }
    }
}
