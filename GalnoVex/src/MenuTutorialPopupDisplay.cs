/*
 * Shows a prompt that either activates the menu tutorial or skips it. Skipping writes the key's
 * completion flag and the shared skipped flag to PlayerPrefs, then destroys the prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuTutorialPopupDisplay : MonoBehaviour
{
	[SerializeField]
    private Button ViewButton;
    [SerializeField]
	private Button SkipButton;
	[SerializeField]
	private GameObject PopupGo;
	[SerializeField]
	private GameObject TutorialGo;

	private string Key;

	public void SetKey(string key)
	{
		this.Key = key;
		// The search includes inactive children because TutorialGo stays hidden until the player
		// chooses to view it.
		TutorialGo.GetComponentInChildren<MenuTutorialDialogue>(true).SetKey(key);
	}

	//-------------------------------------------------------------------------
    void Awake()
    {
        ViewButton.onClick.AddListener(OnViewTutorial);
		SkipButton.onClick.AddListener(OnSkipTutorial);
    }

	void OnViewTutorial()
	{
		TutorialGo.SetActive(true);
		PopupGo.SetActive(false);
	}

	void OnSkipTutorial()
	{
		string fullKey = string.Format("MenuTutorials:{0}", Key);
		PlayerPrefs.SetInt(fullKey, 1);
		PlayerPrefs.SetInt(MenuTutorialController.SkippedMenuTutorialKey, 1);

		Destroy(gameObject);
	}
}
