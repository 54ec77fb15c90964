/*
 * Unity loading-screen component that shows or hides its own GameObject and passes text and
 * progress to serialized UI references, quietly skipping any reference left unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
  public class AssetLoadScreenView : MonoBehaviour
  {
    [SerializeField]
    Text LoadingText;
    [SerializeField]
    SimpleProgressBar LoadingProgressBar;

    #region Public methods
    public void Show()
    {
      gameObject.SetActive(true);
    }

    public void Hide()
    {
      gameObject.SetActive(false);
    }

    public void SetLoadingText(string loadingText)
    {
      if (LoadingText != null)
      {
        LoadingText.text = loadingText;
      }
    }

    /// <summary>
    /// Both raw values go through unchanged, so converting them to a fill fraction is up to the
    /// progress bar's UpdateDisplay.
    /// </summary>
    public void UpdateProgressBar(float current, float total)
    {
      if (LoadingProgressBar != null)
      {
        LoadingProgressBar.UpdateDisplay(current, total);
      }
    }

    #endregion
  }
}
