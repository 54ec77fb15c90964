/*
 * Moves the grid camera to a board, either at once or with a pan plus a zoom out and back.
 * ZoomToBoardPosition starts two coroutines that share the camera: MoveCo slides the camera to
 * PositionToMoveTo, while ZoomCo widens the orthographic size, holds, then restores the size
 * captured in Awake. IsMoving is set when an animated move starts and cleared only when ZoomCo
 * finishes, and IsInSwappableState reports it.
 */
using System.Collections;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    public class GridCameraController : MonoBehaviour
    {
        public static GridCameraController Instance;

        public delegate void OnReachedTargetPositionEvent(Vector3 cameraPosition);

        public OnReachedTargetPositionEvent OnReachedTargetPosition;

        /// <summary>
        /// Added to every target, so the camera centres on boardPosition + BoardZoomOffset.
        /// </summary>
        [SerializeField] private Vector2 BoardZoomOffset;

        private bool IsMoving;
        private Vector3 PositionToMoveTo;

        private Vector3 CenterPositonOfBoards;
        private Camera GridCamera;

        private Transform MyTransform;

        private Coroutine MoveCoroutine;
        private Coroutine ZoomCoroutine;

        private float StartCameraOrthographicSize;

        public bool IsInSwappableState
        {
            get { return !IsMoving; }
        }

        /// <summary>
        /// A new animated request stops any running pan and zoom and restarts both toward the new
        /// target, so mid-animation calls don't stack. Instant mode stops the pan and jumps in x
        /// and y, keeping the camera's z.
        /// </summary>
        public void ZoomToBoardPosition(Vector2 boardPosition, bool instantly = false)
        {
            PositionToMoveTo = boardPosition + BoardZoomOffset;

            if (!instantly)
            {
                IsMoving = true;

                if (MoveCoroutine != null)
                {
                    StopCoroutine(MoveCoroutine);
                }
                MoveCoroutine = StartCoroutine(MoveCo());

                if (ZoomCoroutine != null)
                {
                    StopCoroutine(ZoomCoroutine);
                }
                ZoomCoroutine = StartCoroutine(ZoomCo());
            }
            else
            {
                if (MoveCoroutine != null)
                {
                    StopCoroutine(MoveCoroutine);
                    MoveCoroutine = null;
                }
                var newCameraPosition = new Vector3(PositionToMoveTo.x, PositionToMoveTo.y, MyTransform.position.z);
                MyTransform.position = newCameraPosition;
            }
        }

        IEnumerator MoveCo()
        {
            var elapsedTime = 0f;

            var targetPosition = new Vector3(PositionToMoveTo.x, PositionToMoveTo.y, MyTransform.position.z);
            // elapsedTime is Slerp's fraction and rises by fixedDeltaTime * BattleCameraMoveSpeed
            // each fixed step. Slerp clamps the fraction, so once it reaches 1 the position lands
            // on the target.
            while (!MyTransform.position.Approximately(targetPosition))
            {
                MyTransform.position = Vector3.Slerp(MyTransform.position, targetPosition, elapsedTime);
                elapsedTime += Time.fixedDeltaTime * ClientDefaults.BattleCameraMoveSpeed;
                yield return new WaitForFixedUpdate();
            }

            MoveCoroutine = null;
        }

        IEnumerator ZoomCo()
        {
            var elapsedTime = 0f;
            // Uses the size captured in Awake rather than the current one, so even a restarted
            // zoom returns to the original size.
            var startOrthographicSize = StartCameraOrthographicSize;

            // A larger orthographic size shows more of the scene. This half runs only while the
            // size is below the zoom size, so it is skipped if the camera is already there.
            while (GridCamera.orthographicSize < ClientDefaults.BattlCameraZoomOrthographicSize)
            {
                GridCamera.orthographicSize = Mathf.Lerp(GridCamera.orthographicSize,
                    ClientDefaults.BattlCameraZoomOrthographicSize, elapsedTime);
                elapsedTime += Time.fixedDeltaTime * ClientDefaults.BattleCameraZoomSpeed;
                yield return new WaitForFixedUpdate();
            }

            // Dwell at peak zoom.
            yield return new WaitForSeconds(ClientDefaults.BattleCameraZoomPeakDelay);

            elapsedTime = 0f;
            while (GridCamera.orthographicSize > startOrthographicSize)
            {
                GridCamera.orthographicSize = Mathf.Lerp(GridCamera.orthographicSize, startOrthographicSize,
                    elapsedTime);
                elapsedTime += Time.fixedDeltaTime * ClientDefaults.BattleCameraZoomSpeed;
                yield return new WaitForFixedUpdate();
            }

            // Snaps to the exact start size, and only now does the camera count as swappable
            // again.
            GridCamera.orthographicSize = startOrthographicSize;
            IsMoving = false;

            ZoomCoroutine = null;
        }

        void Awake()
        {
            Instance = this;
            MyTransform = transform;
            GridCamera = GetComponent<Camera>();
            IsMoving = false;
            StartCameraOrthographicSize = GridCamera.orthographicSize;
        }
    }
}
