/*
 * Lets the player drag a panel sideways with the left mouse button, and returns to the guild hub
 * scene from a back button. On the press frame, Update records the mouse position and the panel's
 * anchored position. While the button is held, it moves the panel from that start point by the
 * horizontal mouse travel times ScrollSpeed, then clamps x.
 */
using GalnoVex;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildCampusController : MonoBehaviour
    {
        [SerializeField]
        private Button BackButton;
        [SerializeField]
        private RectTransform MoveablePanel;
        [SerializeField]
        private float ScrollSpeed;
        private Vector2 MouseClickPosition;
        private Vector2 OriginalAnchoredPosition;

        void Awake()
        {
            BackButton.onClick.AddListener(OnBackButtonClicked);
        }

        void OnBackButtonClicked()
        {
            SceneLoader.Instance.LoadScene(SceneName.GuildHub);
        }

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                MouseClickPosition = Input.mousePosition;
                OriginalAnchoredPosition = MoveablePanel.anchoredPosition;
            }
            else if (Input.GetMouseButton(0))
            {
                // Travel is measured from the press point rather than the previous frame, so the
                // panel follows the pointer without drift; vertical mouse movement is ignored.
                float mouseDifference = Input.mousePosition.x - MouseClickPosition.x;
                MoveablePanel.anchoredPosition = OriginalAnchoredPosition + new Vector2(mouseDifference * ScrollSpeed, 0);

                Vector2 clampedAnchoredPosition = MoveablePanel.anchoredPosition;
                // The clamp runs after the offset is applied. For example, start x 1200, a 100 px
                // drag and speed 2 give 1400, which is clamped to 1327.
                clampedAnchoredPosition.x = Mathf.Clamp(clampedAnchoredPosition.x, -1327, 1327);
                MoveablePanel.anchoredPosition = clampedAnchoredPosition;
            }
        }
    }
}
