using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GalnoVex
{
    public static class ClientUtils
    {
        /// <summary>
        /// Adds action to the button's clicks; with removeExisting (the default) it replaces the
        /// listeners added before, so a screen set up again does not stack them.
        /// </summary>
        public static void AddButtonListener(this Button button, UnityAction action, bool removeExisting = true)
        {
            if (removeExisting)
            {
                button.onClick.RemoveAllListeners();
            }

            button.onClick.AddListener(action);
        }

        /// <summary>
        /// The UI objects under the pointer, topmost first.
        /// </summary>
        public static List<RaycastResult> UiRaycast()
        {
            var results = new List<RaycastResult>();
            var pointer = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
            EventSystem.current.RaycastAll(pointer, results);
            return results;
        }

        /// <summary>
        /// The transform of the last root canvas of the active scene (drawn on top of the
        /// others); objects kept across scene loads are not in it. Null when it has no canvas.
        /// </summary>
        public static Transform TopmostNonDontDestroyOnLoadCanvasTransform()
        {
            Canvas canvas = SceneManager.GetActiveScene().GetRootGameObjects()
                .Select(root => root.GetComponent<Canvas>())
                .LastOrDefault(c => c != null);
            return canvas != null ? canvas.transform : null;
        }
    }
}
