using System;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// The title screen shown once cluster info has loaded; the player's press of its start
    /// button (Press) raises OnStart.
    /// </summary>
    public class StartScreenView : MonoBehaviour
    {
        public event Action OnStart;

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The start button's click.
        /// </summary>
        public void Press()
        {
            OnStart?.Invoke();
        }
    }
}
