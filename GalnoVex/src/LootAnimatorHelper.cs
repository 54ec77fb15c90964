using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GalnoVex
{
    //All contained within the gameObject that has the animation controller.

    //This class is used to trigger events on animation completion.
    public class LootAnimatorHelper : MonoBehaviour
    {
        /// <summary>
        /// Meant to be triggered by an animation event; hides the object the animator is on.
        /// </summary>
        public void HideChest()
        {
            gameObject.SetActive(false);
        }
    }
}
