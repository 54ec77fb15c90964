/*
 * Holds scene references to a story canvas group, skip button and arrow object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class CommonStoryElements : MonoBehaviour
    {
        public CanvasGroup CanvasGroup;
        public Button SkipButton;
        public GameObject ArrowGameObject;
    }
}
