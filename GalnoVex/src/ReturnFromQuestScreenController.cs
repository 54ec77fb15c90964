/*
 * Fades a canvas group out after half a second, lowering alpha by fadeOutSpeed per fixed update,
 * then destroys its own game object.
 */
using System.Collections;
using UnityEngine;

namespace GalnoVex {
  public class ReturnFromQuestScreenController : MonoBehaviour {

    [SerializeField]
    private CanvasGroup canvasGroup;

    [SerializeField]
    private float fadeOutSpeed;

    IEnumerator Start () {
      yield return new WaitForSeconds(0.5f);
      while (canvasGroup.alpha > 0f) {
        canvasGroup.alpha -= fadeOutSpeed;
        yield return new WaitForFixedUpdate();
      }
      Destroy(gameObject);
    }
  }
}
