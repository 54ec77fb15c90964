/*
 * One indicator button for a single news item. Setup stores the item's index and sets its on or
 * off sprite, and SetState swaps the sprite later. A click raises onClicked with the stored index,
 * so the owner can jump to that item.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class HomeNewsBlipController : MonoBehaviour
    {
        public delegate void OnClickedEvent(int index);
        public OnClickedEvent onClicked;
        
        [SerializeField]
        private Button button;
        [SerializeField]
        private Sprite offSprite;
        [SerializeField]
        private Sprite onSprite;
        private int index;

        public void Setup(int index, bool isOn)
        {
            this.index = index;
            SetState(isOn);
        }

        public void SetState(bool isOn)
        {
            button.image.sprite = isOn ? onSprite : offSprite;
        }

        private void Awake()
        {
            // The lambda reads index when the button is clicked, so a later Setup changes the
            // index it reports. With no subscriber, the click does nothing.
            button.onClick.AddListener(() =>
            {
                if (onClicked != null)
                {
                    onClicked(index);
                }
            });
        }
    }
}
