using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// The debug build's admin overlay (cheats and testers), opened by touching the screen with
    /// three fingers and closed by its own actions.
    /// </summary>
    public class AdminUI : MonoBehaviour
    {
        public static AdminUI Instance { get; private set; }

        [SerializeField]
        private GameObject Panel;

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Called every frame; opens the overlay on a three-finger touch.
        /// </summary>
        public void Check()
        {
            if (Input.touches.Length >= 3)
            {
                Panel.SetActive(true);
            }
        }

        public void Disable()
        {
            Panel.SetActive(false);
        }
    }
}
