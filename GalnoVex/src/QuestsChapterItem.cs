/*
 * A chapter list entry that shows "Chapter N" and, when the chapter is available, its description.
 * Clicks are reported through OnSelected with the node id, the entry's position among its siblings
 * and a toggled show flag. The Available, ChapterName and ChapterDescription setters push each
 * stored value to the bound UI element as soon as it is set.
 */
namespace GalnoVex {
    using UnityEngine;
    using UnityEngine.UI;

    public class QuestsChapterItem : MonoBehaviour {
        public delegate void OnSelectedEvent(string questNodeId, int clickedSiblingIndex, bool doShow);

        [SerializeField]
        Button itemButton;

        [SerializeField]
        Sprite buttonAvailableSprite;

        [SerializeField]
        Sprite buttonUnavailableSprite;

        [SerializeField]
        Text chapterNameText;

        [SerializeField]
        Text chapterDescriptionText;

        string nodeId;
        /// <summary>
        /// Flips on each reported click starting from false, so the first click sends true and the
        /// second false; SetupItem does not reset it.
        /// </summary>
        bool doShow;

        bool available;
        bool Available {
            get { return available; }
            set {
                available = value;
                itemButton.interactable = available;
                // Locked chapters get the unavailable sprite and a button that cannot be clicked.
                itemButton.image.sprite = available ? buttonAvailableSprite : buttonUnavailableSprite;
            }
        }

        string chapterName;
        string ChapterName {
            get { return chapterName; }
            set {
                chapterName = value;
                chapterNameText.text = chapterName;
            }
        }

        string chapterDescription;
        string ChapterDescription {
            get { return chapterDescription; }
            set {
                chapterDescription = value;
                chapterDescriptionText.text = chapterDescription;
            }
        }

        public OnSelectedEvent OnSelected;

        public void SetupItem(string id, int chapterNumber, string chapterDescription, int compeltedZonesCount, int totalZonesCount, bool isAvailable, OnSelectedEvent onItemSelected) {
            nodeId = id;
            ChapterName = string.Format("Chapter {0}", chapterNumber);
            ChapterDescription = isAvailable ? chapterDescription : "???";
            // Locked chapters show "???" in black instead of the description in white.
            chapterDescriptionText.color = isAvailable ? Color.white : Color.black;
            Available = isAvailable;
            OnSelected = onItemSelected;
        }

        public void SelectItem() {
            // Without a callback the click is ignored and doShow is left unchanged.
            if (OnSelected != null) {
                doShow = !doShow;
                // The sibling index is read at click time, so it reflects the entry's current
                // place under its parent.
                OnSelected(nodeId, transform.GetSiblingIndex(), doShow);
            }
        }

        void Awake() {
            itemButton.onClick.AddListener(SelectItem);
        }
    }
}
