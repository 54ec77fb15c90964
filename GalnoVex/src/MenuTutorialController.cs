/*
 * Shows menu tutorials as prefabs loaded from Resources/Prefabs/Tutorials, and tracks which have
 * been seen through PlayerPrefs keys of the form "MenuTutorials:{name}". It also exposes static
 * flag checks on other PlayerPrefs keys. A shared static Instance is set on Awake. On Start, the
 * tutorial named after the active scene is shown unless ForcedShow is set. Show respects the
 * skipped flag; the scene-start path and ShowMenuTutorialPrompt do not check it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuTutorialController : MonoBehaviour
{
	public static MenuTutorialController Instance;

	public bool ForcedShow;

	public static readonly string[] CustomTutorialKeys = new string[4] { "CardInventoryDeckEditor", "CardInventoryDeckEditor1", "CardInventoryDeckEditor2", "RecruitToCardInventory" };

	public static readonly string SkippedMenuTutorialKey = "MenuTutorialsSkipped";

	public static readonly string ViewedMenuTutorialKey = "ViewedMenuTutorials";

	public static readonly string HasSavedDeckBeforeKey = "HasSavedDeckBefore";

	public static readonly string FinalMessageToGoAndBattleKey = "FinalMessageToGoAndBattle";

	public static readonly string HasShownGuildPromptKey = "HasShownGuildPrompt";

	public static readonly string HasShownGuildListPromptKey = "HasShownGuildListPrompt";

	public static readonly string HasShownGuildSelectPromptKey = "HasShownGuildSelectPrompt";

	public void ShowMenuTutorialPrompt()
	{
		string viewedMenuTutorialKey = ViewedMenuTutorialKey;
		// Uses the raw "ViewedMenuTutorials" name both as the prefab name and as the key given to
		// the popup, without the "MenuTutorials:" prefix used for per-tutorial keys.
		GameObject tutorial = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Tutorials/" + viewedMenuTutorialKey), base.transform);
		tutorial.transform.localScale = Vector3.one;
		tutorial.transform.localPosition = Vector3.zero;
		// Being the last sibling makes the tutorial draw above the other children of this
		// transform.
		tutorial.transform.SetAsLastSibling();
		tutorial.GetComponent<MenuTutorialPopupDisplay>().SetKey(viewedMenuTutorialKey);
	}

	public static bool HasSavedDeckBefore()
	{
		// Only a stored 1 counts as true. A missing key reads as 0, so a never-set flag is false.
		// The same rule holds for the flag checks below.
		return (PlayerPrefs.GetInt(HasSavedDeckBeforeKey) == 1) ? true : false;
	}

	public static bool HasShownFinalMessageToGoAndBattle()
	{
		return (PlayerPrefs.GetInt(FinalMessageToGoAndBattleKey) == 1) ? true : false;
	}

	public static bool HasShownGuildPrompt()
	{
		return (PlayerPrefs.GetInt(HasShownGuildPromptKey) == 1) ? true : false;
	}

	public static bool HasShownGuildListPrompt()
	{
		return (PlayerPrefs.GetInt(HasShownGuildListPromptKey) == 1) ? true : false;
	}

	public static bool HasShownGuildSelectPrompt()
	{
		return (PlayerPrefs.GetInt(HasShownGuildSelectPromptKey) == 1) ? true : false;
	}

	public static bool DidSkipMenuTutorials()
	{
		return (PlayerPrefs.GetInt(SkippedMenuTutorialKey) == 1) ? true : false;
	}

	public static bool HasViewedMenuTutorials()
	{
		// True when either the viewed flag is 1 or the skipped flag is set.
		return PlayerPrefs.GetInt(ViewedMenuTutorialKey) == 1 || DidSkipMenuTutorials();
	}

	public void Show(string keyName, bool distinctKey = false)
	{
		if (!DidSkipMenuTutorials())
		{
			ShowTutorial(keyName, distinctKey);
		}
	}

	public static bool HasViewed(string keyName)
	{
		string prefsKey = $"MenuTutorials:{keyName}";
		// Checks only that the key exists, not its value, matching the test ShowTutorial uses.
		return PlayerPrefs.HasKey(prefsKey);
	}

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		if (!ForcedShow)
		{
			// The scene name doubles as the tutorial key and the prefab name. For example, a scene
			// named X loads Prefabs/Tutorials/X and tracks "MenuTutorials:X".
			ShowTutorial(SceneManager.GetActiveScene().name, false);
		}
	}

	private void ShowTutorial(string keyName, bool distinctKey)
	{
		string prefsKey = $"MenuTutorials:{keyName}";
		// distinctKey forces display even if this tutorial's key is already stored.
		if (!PlayerPrefs.HasKey(prefsKey) || distinctKey)
		{
			GameObject tutorial = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Tutorials/" + keyName), base.transform);
			tutorial.transform.localScale = Vector3.one;
			tutorial.transform.localPosition = Vector3.zero;
			tutorial.transform.SetAsLastSibling();
			tutorial.GetComponentInChildren<MenuTutorialDialogue>().SetKey(prefsKey);
		}
	}
}
