/*
 * Drives the scripted 8×8 tile board of the tutorial battle. CreateBoard lays out pooled tiles
 * from five parallel layouts. Update turns a mouse drag into a one-slot swap of two neighbouring
 * tiles, read only while ReadyForEvent and CanSwap are both true. A swap that lands a tile flagged
 * IsSuccessfulMove starts a timed chain: destruction at once, falling after 0.2 s, spawning after
 * 0.5 s and the next board after 1 s. Other controllers are reached through their static Instance
 * fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MeldaRa;
using GalnoVex;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GalnoVex
{
    public class TutorialBoard : MonoBehaviour
    {
        public static TutorialBoard Instance;
        public bool CanSwap = true;
        public bool ReadyForEvent;
        public Vector2 TileSize;
        public Vector2 GridSlotOffset;
        public float TileSwapSpeed;
        public CanvasGroup CanvasGroup;

        /// <summary>
        /// Tiles holds the 64 tiles of the current board. TutorialTilePool holds every TutorialTile
        /// found under this object at Awake, reused by flag rather than created.
        /// </summary>
        List<TutorialTile> Tiles = new List<TutorialTile>();
        Vector2 MouseClickPosition;
        /// <summary>
        /// Distance in screen pixels that the pointer must move before a swap is attempted.
        /// </summary>
        float SwapThreshold = 3f;
        TutorialTile FromTile;
        TutorialTile ToTile;
        List<TutorialTile> TutorialTilePool = new List<TutorialTile>();
        /// <summary>
        /// Each successful move takes the next entry, so only the third board change fades the
        /// board out and back in.
        /// </summary>
        bool[] ShouldBoardTransitionFade = new bool[3] { false, false, true };
        int BoardTransitionFadeIndex;

        public void CreateBoard(TutorialBoardLayout boardLayout,  TutorialBoardLayout moveableLayout, TutorialBoardLayout tileFallLayout, TutorialBoardLayout destroyLayout, TutorialBoardLayout tileSpawnLayout)
        {
            ReturnTilesToPool();
            Tiles.Clear();
            // Centres the grid on this object: with an offset of 100, the first slot is at -400 +
            // 50 = -350 and the last is at 350.
            Vector2 startPosition = new Vector2(-((GridSlotOffset.x * 8) / 2) + (GridSlotOffset.x / 2), -((GridSlotOffset.y * 8) / 2) + (GridSlotOffset.y / 2));

            // i walks columns left to right and j walks rows bottom to top. Layout rows are stored
            // top first, so row j reads layout[8 - j - 1].
            for(int i = 0; i < 8; i++)
            {
                for(int j = 0; j < 8; j++)
                {
                    var tile = GetTileFromPool();
					tile.gameObject.SetActive(true);
                    tile.transform.SetParent(this.transform);
                    tile.transform.localScale = Vector3.one;
                    tile.transform.localPosition = new Vector3(startPosition.x + (GridSlotOffset.x * i), startPosition.y + (GridSlotOffset.y * j), 0f);
                    tile.Setup(boardLayout.layout[8-j-1].columns[i], moveableLayout.layout[8-j-1].columns[i], tileFallLayout.layout[8-j-1].columns[i], destroyLayout.layout[8-j-1].columns[i], tileSpawnLayout.layout[8-j-1].columns[i], TileSize);
                    Tiles.Add(tile);
                }
            }
        }

        /// <summary>
        /// Returns the first pooled tile still marked free, or null when none is. CreateBoard takes
        /// 64 per board, so the pool needs at least that many.
        /// </summary>
        TutorialTile GetTileFromPool()
        {
            foreach(TutorialTile tile in TutorialTilePool)
            {
                if(tile.InPool)
                {
                    tile.InPool = false;
                    return tile;
                }
            }
            return null;
        }

        void ReturnTilesToPool()
        {
            // All tiles are marked free again, and the next CreateBoard reuses them in pool order.
            TutorialTilePool.ForEach(x => x.InPool = true);
            Tiles.Clear();
        }

        void Awake()
        {
            Instance = this;
            // Includes inactive children so that hidden tiles join the pool.
            foreach(Transform child in GetComponentsInChildren<Transform>(true))
            {
                var tile = child.GetComponent<TutorialTile>();
                if(tile != null)
                {
                    tile.InPool = true;
                    TutorialTilePool.Add(tile);
                }
            }
        }

        /// <summary>
        /// Clones the prefab under the prefab's own parent, so the effect lands in the same UI
        /// hierarchy, and schedules it for destruction after destroyAfter seconds.
        /// </summary>
        T SpawnParticle<T>(T prefab, Vector3 position, float destroyAfter) where T : MonoBehaviour
        {
            var clone = Instantiate(prefab);
            clone.gameObject.SetActive(true);
            clone.gameObject.transform.SetParent(prefab.transform.parent);
            clone.gameObject.transform.localScale = Vector3.one;
            clone.gameObject.transform.position = position;
            Destroy(clone.gameObject, destroyAfter);
            return clone;
        }

        public void SpawnSpecialTileParticle(Vector3 position)
        {
            AudioManager.Instance.PlayEffect(SoundEffect.BattleSpecialTileCreated);
            var clone = Instantiate(TutorialController.Instance.SpecialTileSpawnedPrefab);
            clone.gameObject.SetActive(true);
            clone.gameObject.transform.SetParent(TutorialController.Instance.SpecialTileSpawnedPrefab.transform.parent);
            clone.gameObject.transform.localScale = Vector3.one;
            clone.gameObject.transform.position = position;
            clone.PlayEffect();
            Destroy(clone.gameObject, 2f);
        }

        void Update()
        {
            if(ReadyForEvent && CanSwap)
            {
                // A press records the tile under the pointer. Holding past the threshold picks an
                // axis from the drag, and the swap runs only if the start tile allows that
                // direction and a movable tile sits in the next slot.
                if(Input.GetMouseButtonDown(0))
                {
                    FromTile = GetTile();
                    MouseClickPosition = Input.mousePosition;
                }
                else if(Input.GetMouseButton(0) && FromTile)
                {
                    if(Vector2.Distance(Input.mousePosition, MouseClickPosition) > SwapThreshold)
                    {
                        Vector2 moveDirection = new Vector2(Input.mousePosition.x - MouseClickPosition.x, Input.mousePosition.y - MouseClickPosition.y);
                        moveDirection = GetMoveDirectionFromDelta(moveDirection);
                        if(FromTile.CanMoveInDirection(moveDirection))
                        {
                            ToTile = GetTileInDirection(FromTile, moveDirection);
                            if(ToTile != null && ToTile.CanMove)
                            {
                                // Blocking swaps for one second stops the held drag from starting
                                // more swaps while the tiles slide.
                                CanSwap = false;
                                StartCoroutine(CanSwapCo());
                                MoveTileInDirection(FromTile, moveDirection, true);
                                MoveTileInDirection(ToTile, -moveDirection, true);
                            }
                        }
                    }
                }
            }
        }

        IEnumerator CanSwapCo()
        {
            yield return new WaitForSeconds(1f);
            CanSwap = true;
        }

        TutorialTile GetTileInDirection(TutorialTile fromTile, Vector2 direction)
        {
            // The neighbour must sit exactly at the target local position, and the step is
            // GridSlotOffset.x on both axes.
            Vector3 targetPosition = fromTile.transform.localPosition + (Vector3)direction * GridSlotOffset.x;
            foreach(TutorialTile tile in Tiles)
            {
                if(tile.transform.localPosition == targetPosition)
                {
                    return tile;
                }
            }
            return null;
        }

        void MoveTileInDirection(TutorialTile tile, Vector2 direction, bool isSwap = false)
        {
            StartCoroutine(MoveTileInDirectionCo(tile, direction, isSwap));
        }

        IEnumerator MoveTileInDirectionCo(TutorialTile tile, Vector2 direction, bool isSwap)
        {
            Vector3 targetPosition = tile.transform.localPosition + (Vector3)direction * GridSlotOffset.x;
            // Vector3.MoveTowards returns the target itself once it is within TileSwapSpeed, so
            // the exact equality check ends the loop. Each fixed step covers up to TileSwapSpeed
            // local units.
            while(tile.transform.localPosition != targetPosition)
            {
                tile.transform.localPosition = Vector3.MoveTowards(tile.transform.localPosition, targetPosition, TileSwapSpeed);
                yield return new WaitForFixedUpdate();
            }

            if(isSwap)
            {
                // Only a swap whose moved tile is flagged IsSuccessfulMove advances the tutorial;
                // any other swap just leaves the tiles swapped.
                if(tile.IsSuccessfulMove)
                {
                    SuccessfulMove();
                }
            }
        }

        void SuccessfulMove()
        {
            AudioManager.Instance.PlayEffect(SoundEffect.BattleTileSwap);
            // Clearing ReadyForEvent stops drag input until it is set true again.
            ReadyForEvent = false;
            TutorialParticleController.Instance.ClearParticles();
            TutorialDialogueController.Instance.PlayDamageNumbers();
            TutorialDialogueController.Instance.AdvanceParticlesInstant();
            TutorialDialogueController.Instance.HideDialogueInstant();
            DoTileDestruction();
            StartCoroutine(DoTileFall());
            StartCoroutine(DoTileSpawnCo());
            // The fade flag is read before BoardTransitionFadeIndex is incremented, so the first
            // move uses entry 0.
            StartCoroutine(AdvanceBoardCo(ShouldBoardTransitionFade[BoardTransitionFadeIndex++]));
        }

        void DoTileDestruction()
        {
            foreach(TutorialTile tile in Tiles)
            {
                if(tile.DestroyTile)
                {
                    tile.gameObject.SetActive(false);
                    // Tiles whose Config is 6 or 7 play the special-activation sound and effect;
                    // every other destroyed tile plays the shatter effect. Each effect is removed
                    // after 1.5 s.
                    if(
                        tile.Config == 6 ||
                        tile.Config == 7)
                    {
                        AudioManager.Instance.PlayEffect(SoundEffect.BattleSpecialTileActivated);
                        SpawnParticle(TutorialController.Instance.SpecialTileActivatedPrefab, tile.transform.position, 1.5f).PlayEffect();
                    }
                    else
                    {
                        SpawnParticle(TutorialController.Instance.TileShatterPrefab, tile.transform.position, 1.5f).PlayEffect();
                    }
                }
            }
        }

        IEnumerator DoTileFall()
        {
            yield return new WaitForSeconds(0.2f);
            foreach(TutorialTile tile in Tiles)
            {
                if(tile.ShouldTileFall)
                {
                    MoveTileInDirection(tile, Vector2.down, false);
                }
            }
        }

        IEnumerator DoTileSpawnCo()
        {
            yield return new WaitForSeconds(0.5f);
            List<Vector3> tilePositions = new List<Vector3>();
            Vector2 startPosition = new Vector2(-((GridSlotOffset.x * 8) / 2) + (GridSlotOffset.x / 2), -((GridSlotOffset.y * 8) / 2) + (GridSlotOffset.y / 2));

            for(int i = 0; i < 8; i++)
            {
                for(int j = 0; j < 8; j++)
                {
                    // This reads the spawn layout of the current BoardIndex, which still points at
                    // this board because AdvanceBoardCo loads the next one only after its 1 s
                    // wait. Cells equal to 1 become spawn positions, placed as in CreateBoard.
                    if(TutorialController.Instance.TileSpawnLayouts[TutorialController.Instance.BoardIndex].layout[8-j-1].columns[i] == 1)
                    {
                        tilePositions.Add(new Vector3(startPosition.x + (GridSlotOffset.x * i), startPosition.y + (GridSlotOffset.y * j), 0f));
                    }
                }
            }

            TutorialSpawnTilesController.Instance.PlayNext(tilePositions);
        }

        IEnumerator AdvanceBoardCo(bool withFade = false)
        {
            // Alpha changes by fixedDeltaTime / 0.5 each fixed step, so each fade lasts about half
            // a second: with a 0.02 s step that is 0.04 per step over 25 steps.
            float boardTransitionSpeed = (Time.fixedDeltaTime / 0.5f);

            yield return new WaitForSeconds(1f);

            if(withFade)
            {
                AudioManager.Instance.PlayEffect(SoundEffect.BattleBoardTransition);
                while(CanvasGroup.alpha > 0f)
                {
                    CanvasGroup.alpha -= boardTransitionSpeed;
                    yield return new WaitForFixedUpdate();
                }

                yield return new WaitForSeconds(0.25f);
            }
            
            // On fading transitions the next board is built while the canvas is invisible, and the
            // last move's spawned tiles are cleared right after.
            TutorialController.Instance.LoadNextBoard();

            TutorialSpawnTilesController.Instance.ClearSpawnedTiles();


            if(withFade)
            {
                while(CanvasGroup.alpha < 1f)
                {
                    CanvasGroup.alpha += boardTransitionSpeed;
                    yield return new WaitForFixedUpdate();
                }
            }

            // Dialogue may advance only once the new board is in place and fully visible.
            TutorialDialogueController.Instance.CanAdvance = true;
            TutorialDialogueController.Instance.AdvanceText();
        }

        TutorialTile GetTile()
        {
            // Returns the first hit carrying a TutorialTile, in the order ClientUtils.UiRaycast
            // gives, or null when the pointer is over no tile.
            var uiRaycasts = ClientUtils.UiRaycast();
            foreach(var raycast in uiRaycasts)
            {
                if(raycast.gameObject.GetComponent<TutorialTile>())
                {
                    return raycast.gameObject.GetComponent<TutorialTile>();
                }
            }
            return null;
        }

        Vector2 GetMoveDirectionFromDelta(Vector2 moveDirection)
        {
            // Snaps the drag to its dominant axis, and a tie goes vertical: (10, -4) gives (1, 0),
            // and (3, 3) gives (0, 1).
            if(Mathf.Abs(moveDirection.x) > Mathf.Abs(moveDirection.y))
            {
                moveDirection.x = (moveDirection.x > 0) ? 1 : -1;
                moveDirection.y = 0;
            }
            else
            {
                moveDirection.y = (moveDirection.y > 0) ? 1 : -1;
                moveDirection.x = 0;
            }
            return moveDirection;
        }
    }
}
