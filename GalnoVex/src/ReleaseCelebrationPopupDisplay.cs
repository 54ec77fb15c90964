/*
 * Closes the celebration popup by destroying its whole object when the close button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
namespace GalnoVex {
public class ReleaseCelebrationPopupDisplay : MonoBehaviour {
    [SerializeField] private Button CloseButton;
    public void Awake() {
        CloseButton.onClick.AddListener(() => {
            Destroy(gameObject);
        });
    }
}
}
