/*
 * Shows a single key slot as collected or empty by swapping the sprite on its own Image, which
 * Awake caches. Both setters rely on Awake having run.
 */
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
    public class KeyDisplay : MonoBehaviour
    {
        [SerializeField]
        private Sprite CollectedSprite;
        [SerializeField]
        private Sprite EmptySprite;

        private Image KeyImage;

        public void Collected()
        {
            KeyImage.sprite = CollectedSprite;
        }

        public void Empty()
        {
            KeyImage.sprite = EmptySprite;
        }

        void Awake()
        {
            KeyImage = GetComponent<Image>();
        }
    }
}
