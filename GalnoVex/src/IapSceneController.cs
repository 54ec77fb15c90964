/*
 * Spawns a new in-app purchase panel under the scene canvas each time ShowPanel is called.
 */
using UnityEngine;
using GalnoVex.Iap;

namespace GalnoVex
{
    public class IapSceneController : MonoBehaviour
    {
        [SerializeField]
        private Canvas SceneCanvas = null;

        [SerializeField]
        private IapPanelController IapPanelPrefab = null;

        #region Public

        public void ShowPanel()
        {
            Instantiate(IapPanelPrefab, SceneCanvas.transform, false);
        }

        #endregion

    }
}
