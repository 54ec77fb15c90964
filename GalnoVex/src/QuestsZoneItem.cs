/*
 * A zone entry in the chapter view. SetupItem stores the node id and chapter number, fills the
 * texts and sprite and sets availability, and a click sends those values back through OnSelected.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex {
  public class QuestsZoneItem : MonoBehaviour {

    public delegate void OnSelectedEvent(QuestsZoneItem item, int chapterNumber, string questNodeId);

    [SerializeField]
    CanvasGroup CanvasGroup;

    [SerializeField]
    Button Button;

    [SerializeField]
    Image FancyImage;

    [SerializeField]
    Image NewImage;

    [SerializeField]
    Text NameText;

    [SerializeField]
    Text DescriptionText;

    [SerializeField]
    Sprite[] ZoneSprites;
    int ChapterNumber;

    public string NodeId { get; private set; }
    public bool Available { get; private set; }

    public OnSelectedEvent OnSelected = (a,b,c) => { };

    public void SetupItem(string id, int chapterNumber, int zoneNumber, string zoneDescription, bool isAvailable, bool isComplete, OnSelectedEvent onItemSelected) {
      NodeId = id;
      ChapterNumber = chapterNumber;
      Available = isAvailable;
      NameText.text = zoneDescription;
      // When available, the description comes from MiscExtensions.GetZoneName with the chapter and
      // zone numbers; otherwise it is "???".
      DescriptionText.text= isAvailable ? MiscExtensions.GetZoneName(chapterNumber, zoneNumber) : "???";
      OnSelected = onItemSelected;
      NewImage.gameObject.SetActive(isAvailable && !isComplete);
      // Sprites cycle by zone number, so with three sprites zone 4 takes 4 % 3 = 1, the second
      // sprite. The array needs at least one entry.
      FancyImage.sprite = ZoneSprites[zoneNumber % ZoneSprites.Length];
      CanvasGroup.alpha = isAvailable ? 1f : 0.5f;
      Button.interactable = isAvailable;
    }

    void SelectItem() {
      OnSelected(this, ChapterNumber, NodeId);
    }

    void Awake() {
      Button.AddButtonListener(SelectItem);
    }
  }
}
