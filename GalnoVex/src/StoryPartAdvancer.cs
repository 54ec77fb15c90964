/*
 * Turns pointer presses on the story canvas into OnCanvasClick events and starts the story music
 * when it wakes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GalnoVex
{
    public class StoryPartAdvancer : MonoBehaviour, IPointerDownHandler
    {
        public delegate void CanvasClickedDelegate();
        public CanvasClickedDelegate OnCanvasClick;

        private void Awake()
        {
            AudioManager.Instance.PlayMusic(MusicClip.StorySegment, false);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            var go = eventData.pointerPressRaycast.gameObject;

            // Only the hit object itself is checked for a Button; presses on a button are left to
            // it and do not advance the story.
            if (go == null || go.GetComponent<Button>() == null)
            {
                if (OnCanvasClick != null)
                {
                    OnCanvasClick();
                }
            }
        }
    }
}
