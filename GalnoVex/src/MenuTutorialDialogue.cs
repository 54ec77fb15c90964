/*
 * Runs a step-by-step menu tutorial box. Each click on Next, or on the step's target button, moves
 * to the next index of the parallel step arrays, repositions the box, shows that step's highlight
 * and rewrites the text. Init records the interactable state of every active Button, so steps that
 * force a click on one target can lock the rest and later restore them. After the last step it
 * restores those states, fades out, writes completion to PlayerPrefs and destroys its parent
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using MeldaRa;
using GalnoVex;

public class MenuTutorialDialogue : MonoBehaviour
{
	/// <summary>
	/// Dialogue, Highlights and DialoguePositions are read at every step index, so each needs at
	/// least Dialogue.Length entries. FindGuildListItems needs the same when ShouldFindGuildList is
	/// set.
	/// </summary>
	public string[] Dialogue;
	public GameObject[] Highlights;
	public Vector2[] DialoguePositions;
	public string[] TargetButtonName;

	public Text Text;
	public Button NextButton;
	public CanvasGroup CanvasGroup;
	public Image WholeScreenBlackFade;
	public Image WholeScreenBlack;
	public bool UseChangingBlackFades;

	public bool WaitForStartButtonLoad;
	public bool ShouldFindGuildList;
	public bool[] FindGuildListItems;

	int DialogueIndex;
	Coroutine FadeCoroutine;
	/// <summary>
	/// Holds the interactable state of each Button found when Init ran, used to undo the locking
	/// done for target-button steps.
	/// </summary>
	Dictionary<Button, bool> StartButtonStates = new Dictionary<Button, bool>();
	GameObject CurrentHighlight;
	string Key;

	public void SetKey(string key)
	{
		this.Key = key;
	}

	public void ForceAdvance()
	{
		OnNextButtonClicked();
	}

	//-------------------------------------------------------------------------
	void Awake()
	{
		// The target is polled once per frame, so Init and the first step's setup wait until the
		// object that step needs exists.
		if(WaitForStartButtonLoad)
		{
			StartCoroutine(WaitForStartButtonLoadCo());
		}
		else
		{
			Init();
		}
	}

	IEnumerator WaitForStartButtonLoadCo()
	{
		if(ShouldFindGuildList && FindGuildListItems[DialogueIndex])
		{
			while(GameObject.FindGameObjectWithTag("GuildListItem") == null)
			{
				yield return null;
			}			
		}
		else
		{
			while(GameObject.Find(TargetButtonName[DialogueIndex]) == null)
			{
				yield return null;
			}
		}
		
		Init();
	}

	void Init()
	{
		NextButton.onClick.AddListener(OnNextButtonClicked);

		transform.localPosition = DialoguePositions[DialogueIndex];
		Text.text = GetDialogueTextForIndex(DialogueIndex);
		Fade(true);
		// The snapshot is taken before HandleTargetButton disables buttons, so the stored values
		// are the scene's own states, not the locked ones.
		Button[] startButtons = FindObjectsOfType<Button>();
		foreach(var startButton in startButtons)
		{
			StartButtonStates.Add(startButton, startButton.interactable);
		}

		HandleTargetButton();

		if(Highlights[DialogueIndex] != null)
		{
			transform.localPosition = DialoguePositions[DialogueIndex];
			Highlights[DialogueIndex].SetActive(true);
			CurrentHighlight = Highlights[DialogueIndex];
			WholeScreenBlackFade.transform.position = Highlights[DialogueIndex].transform.position;
		}
	}

	string GetDialogueTextForIndex(int dialogueIndex)
	{
		// The substituted text is written back into Dialogue, so each entry's placeholder is
		// replaced only once.
		return Dialogue[dialogueIndex] = Dialogue[dialogueIndex].Replace("[PLAYER]", GameInstalls.Current.Nickname);
	}

	//-------------------------------------------------------------------------
	void OnTargetButtonClicked()
	{
		Button targetButton = GameObject.Find(TargetButtonName[DialogueIndex]).GetComponent<Button>();
		// The listener is removed first, so a later click on this button no longer advances the
		// tutorial unless a later step adds it again.
		targetButton.onClick.RemoveListener(OnTargetButtonClicked);
		OnNextButtonClicked();
	}

	void HandleTargetButton()
	{
		// A step has a target only when its TargetButtonName entry exists and is not blank. Every
		// Button is then locked and Next stops taking raycasts, so only the re-enabled target, or
		// each guild item's JoinButton, can pass the step.
		if(TargetButtonName != null && DialogueIndex < TargetButtonName.Length && !TargetButtonName[DialogueIndex].Equals(string.Empty))
		{
			foreach(var startButton in FindObjectsOfType<Button>())
			{
				startButton.interactable = false;
			}
			
			NextButton.GetComponent<Image>().raycastTarget = false;

			if(ShouldFindGuildList && FindGuildListItems[DialogueIndex])
			{
				var guildListItems = GameObject.FindGameObjectsWithTag("GuildListItem");
				
				foreach(var guildListItem in guildListItems)
				{
					Button joinButton = guildListItem.transform.FindChild("JoinButton").GetComponent<Button>();
					joinButton.interactable = true;
					joinButton.onClick.AddListener(OnTargetButtonClicked);
				}
			}
			else
			{
				Button targetButton = GameObject.Find(TargetButtonName[DialogueIndex]).GetComponent<Button>();
				targetButton.interactable = true;
				if(!UseChangingBlackFades) WholeScreenBlackFade.raycastTarget = false; //only when --it--still uses whole black
				targetButton.onClick.AddListener(OnTargetButtonClicked);
			}
		}
		else if(StartButtonStates.Count > 0)
		{
			foreach(var startButtonState in StartButtonStates)
			{
				startButtonState.Key.interactable = startButtonState.Value;
			}
			
			NextButton.GetComponent<Image>().raycastTarget = true;
			if(!UseChangingBlackFades) WholeScreenBlackFade.raycastTarget = true; //only when --it--still uses whole black
		}
	}

	void OnNextButtonClicked()
	{
		if(DialogueIndex < Dialogue.Length - 1)
		{
			if(CurrentHighlight != null) CurrentHighlight.SetActive(false);

			DialogueIndex++;
			if(Highlights[DialogueIndex] != null)
			{
				transform.localPosition = DialoguePositions[DialogueIndex];
				Highlights[DialogueIndex].SetActive(true);
				CurrentHighlight = Highlights[DialogueIndex];
				WholeScreenBlackFade.transform.position = Highlights[DialogueIndex].transform.position;
			}
			// The full black cover shows only on steps with no highlight; the highlight-centred
			// fade shows only with a highlight and when UseChangingBlackFades is off.
			WholeScreenBlack.gameObject.SetActive(Highlights[DialogueIndex] == null);
			WholeScreenBlackFade.gameObject.SetActive(!UseChangingBlackFades && Highlights[DialogueIndex] != null);
			HandleTargetButton();
			Text.text = GetDialogueTextForIndex(DialogueIndex);
		}
		else
		{
			if(StartButtonStates.Count > 0)
			{
				foreach(var startButtonState in StartButtonStates)
				{
					// Buttons destroyed since the snapshot compare equal to null in Unity and are
					// skipped.
					if(startButtonState.Key != null && startButtonState.Key.gameObject != null)
					{
						startButtonState.Key.interactable = startButtonState.Value;
					}
				}
			}
			
			Fade(false);

			SaveKeys();
		}
	}

	void SaveKeys()
	{
		// Nothing is saved in the Home scene. Finishing in the Quests scene also marks the Home
		// menu tutorial done. Key is stored as given, with no prefix added.
		if(SceneManager.GetActiveScene().name != SceneName.Home.ToString())
		{
			if(SceneManager.GetActiveScene().name == SceneName.Quests.ToString())
			{
				string fullKey = string.Format("MenuTutorials:{0}", SceneName.Home);
				PlayerPrefs.SetInt(fullKey, 1);
			}
			PlayerPrefs.SetInt(Key, 1);
		}
	}

	//-------------------------------------------------------------------------
	void Fade(bool fadeIn)
	{
		// Stopping the running fade keeps two coroutines from changing alpha at once.
		if(FadeCoroutine != null)
		{
			StopCoroutine(FadeCoroutine);
		}

		FadeCoroutine = StartCoroutine(FadeCo(fadeIn));
	}

	IEnumerator FadeCo(bool fadeIn)
	{
		while(fadeIn ? CanvasGroup.alpha < 1f : CanvasGroup.alpha > 0f)
		{
			// Alpha moves by 3 per second of fixed time: with a 0.02 s fixed step that is 0.06 per
			// step, so a full fade takes about 17 steps, or a third of a second.
			CanvasGroup.alpha += ((fadeIn ? 3 : -3) * Time.fixedDeltaTime);
			yield return new WaitForFixedUpdate();
		}

		FadeCoroutine = null;

		if(!fadeIn)
		{
			// Finishing this key chains straight into the next deck-editor tutorial before the
			// parent is destroyed.
			if(Key == string.Format("MenuTutorials:{0}", "CardInventoryDeckEditor"))
			{
				MenuTutorialController.Instance.Show("CardInventoryDeckEditor1", false);
			}
			Destroy(transform.parent.gameObject);
		}
	}
}
