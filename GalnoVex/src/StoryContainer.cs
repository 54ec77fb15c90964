/*
 * Presents story scenes. It registers itself as the static Instance, shows an intro card with the
 * encounter name, and for each story part updates the music, background, character image and
 * dialogue. UpdateElements tracks the current and previous parts, changes the music, waits on the
 * BGChanged flag set by ChangeBGIfDifferent, then updates the character and starts the dialogue.
 * Background changes fade out and back in over BackgroundScreenFadeTime, or switch instantly when
 * that time is zero or less.
 */
using System;
using System.Collections;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex {
  public class StoryContainer : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so the most recently awakened container is the one returned.
    /// </summary>
    public static StoryContainer Instance;
    public Image BackgroundImageComponent;
    public Image CharacterImageComponent;
    public Image DialogueBGImageComponent;
    public CommonStoryElements CommonStoryElements;

    [SerializeField]
    private float startScreenFadeSpeed;

    [SerializeField]
    private float encounterTextFadeSpeed;

    [SerializeField]
    protected float BackgroundScreenFadeTime;

    [SerializeField]
    private CanvasGroup startScreenCanvasGroup;

    [SerializeField]
    private Text encounterNameText;

    [SerializeField]
    private CanvasGroup encounterNameCanvasGroup;

    public CanvasGroup ObjectsToHideThenShow;

    /// <summary>
    /// Both text components are found in Awake as the children named DialogueText and NameText of
    /// the dialogue background.
    /// </summary>
    public Text DialogueTextComponent { get; private set; }
    public Text NameTextComponent { get; private set; }

    protected StoryPart CurrentStoryPart;
    protected bool BGChanged;
    protected StoryPart PreviousStoryPart;
    private StoryBackgroundImage LastLoadedSetting;
    /// <summary>
    /// Reset to None on each enable and captured by the first part that brings its own song while
    /// music is playing; later parts do not overwrite it.
    /// </summary>
    public MusicClip SongPlayingBeforeStory { get; private set; }

    public void RegisterSkipButtonCallback(Action callback) {
        // Earlier listeners are removed first, so only the latest callback runs on skip.
        CommonStoryElements.SkipButton.onClick.RemoveAllListeners();
        CommonStoryElements.SkipButton.onClick.AddListener(() => {
            callback();
        });
    }

    public bool HasLoaded() {
        // ShowStartScreenCo deactivates the start screen at its end, so this is false while the
        // intro card is up.
        return !startScreenCanvasGroup.gameObject.activeSelf;
    }

    protected virtual void Awake() {
      Instance = this;
      DialogueTextComponent = DialogueBGImageComponent.transform.FindChild("DialogueText").GetComponent<Text>();
      NameTextComponent = DialogueBGImageComponent.transform.FindChild("NameText").GetComponent<Text>();
      CommonStoryElements.CanvasGroup.alpha = 0f;
    }

    void OnEnable() {
      SongPlayingBeforeStory = MusicClip.None;
    }

    public void ShowStartScreen(string encounterName, Action afterStartScreenAction) {
      encounterNameText.text = encounterName;
      StartCoroutine(ShowStartScreenCo(afterStartScreenAction));
    }

    public IEnumerator UpdateElements(StoryPart currentStoryPart, StoryCharacterImage characterImage) {
      // PreviousStoryPart is only overwritten once a current part exists, so it stays null for the
      // first part, which later steps use to detect the first part.
      if(CurrentStoryPart != null) {
        PreviousStoryPart = CurrentStoryPart;
      }
      CurrentStoryPart = currentStoryPart;
      // A part with a song plays it; a part without one stops the music only when
      // StopMusicFromPreviousPart is set, and otherwise the music keeps playing.
      if (currentStoryPart.SongToPlay != MusicClip.None) {
        if (AudioManager.Instance.currentSong != MusicClip.None && SongPlayingBeforeStory == MusicClip.None) {
          SongPlayingBeforeStory = AudioManager.Instance.currentSong;
        }        
        AudioManager.Instance.PlayMusic(currentStoryPart.SongToPlay);
      }
      else if (currentStoryPart.StopMusicFromPreviousPart) {
        AudioManager.Instance.StopCurrentMusic(0f);
      }
      ChangeBGIfDifferent();

      // Waits frame by frame until any background fade has finished before the character and
      // dialogue change.
      while(!BGChanged) {
        yield return null;
      }

      ChangeCharacterImageIfDifferent(characterImage);
      ShowDialogue();
      // The hidden group is made fully visible once the first part is shown.
      if(PreviousStoryPart == null) {
        ObjectsToHideThenShow.alpha = 1f;
      }
    }

    public virtual void ChangeBGIfDifferent() {
      BGChanged = false;
      // The background changes for the first part or when the setting differs from the previous
      // part; otherwise BGChanged is set at once.
      if (PreviousStoryPart == null || CurrentStoryPart.Setting != PreviousStoryPart.Setting) {
        if (BackgroundScreenFadeTime > 0f) {
          // The sequence is fade out, swap the sprite, fade in, then set BGChanged, so a change
          // takes about twice BackgroundScreenFadeTime. The dialogue text fades out alongside and
          // is not faded back in here.
          StartCoroutine(FadeGraphicCo(BackgroundImageComponent, false, () => {
            BackgroundImageComponent.sprite = SettingSpriteBySetting(CurrentStoryPart.Setting);
            StartCoroutine(FadeGraphicCo(BackgroundImageComponent, true, () => {
              BGChanged = true;
            }));
          }));
          StartCoroutine(FadeGraphicCo(DialogueTextComponent, false, null));
        }
        else {
          BackgroundImageComponent.sprite = SettingSpriteBySetting(CurrentStoryPart.Setting);
          BGChanged = true;
        }
      }
      else {
        BGChanged = true;
      }
    }

    public void ChangeCharacterImageIfDifferent(StoryCharacterImage characterData) {
      // A character of None hides the image. A sprite is loaded only for the first part or when
      // the character differs from the previous part.
      if (CurrentStoryPart.Character == StoryCharacterImage.None) {
        CharacterImageComponent.enabled = false;
      }
      else {
        CharacterImageComponent.enabled = true;
        if (PreviousStoryPart == null || PreviousStoryPart.Character != CurrentStoryPart.Character) {
          CharacterImageComponent.sprite = CharacterSpriteByCharacter(CurrentStoryPart.Character);
        }
      }
    }

    protected virtual void ShowDialogue() {
      CurrentStoryPart.DialogueElement.ShowDialogue(CurrentStoryPart.GetCharacterNameString(), this, DialogueTextComponent);
    }

    /// <summary>
    /// Lerps alpha from the current colour towards 0 or 1 over BackgroundScreenFadeTime using frame
    /// time, keeping RGB; with a 1 second fade and 0.25 seconds elapsed, alpha is a quarter of the
    /// way. After the loop the end colour is set exactly, then the optional action runs.
    /// </summary>
    protected IEnumerator FadeGraphicCo(MaskableGraphic graphicToFade, bool fadeIn, Action afterCoroutineAction) {
      Color graphicColor = graphicToFade.color;
      Color endValue = fadeIn ? new Color(graphicColor.r, graphicColor.g, graphicColor.b, 1f) : new Color(graphicColor.r, graphicColor.g, graphicColor.b, 0);
      Color startValue = graphicColor;
      float timeTaken = 0f;

      while (timeTaken < BackgroundScreenFadeTime) {
        graphicToFade.color = Color.Lerp(startValue, endValue, timeTaken / BackgroundScreenFadeTime);
        timeTaken += Time.deltaTime;
        yield return null;
      }

      graphicToFade.color = endValue;
      if(afterCoroutineAction != null) {
        afterCoroutineAction();
      }
    }

    /// <summary>
    /// Shows the card, waits 0.2 s, fades the name in by encounterTextFadeSpeed per fixed update,
    /// holds 1.8 s, then fades the card out by startScreenFadeSpeed per fixed update. Finally it
    /// sets the alphas exactly, hides the card and runs the callback.
    /// </summary>
    IEnumerator ShowStartScreenCo(Action afterStartScreenAction) {
      startScreenCanvasGroup.alpha = 1f;
      startScreenCanvasGroup.gameObject.SetActive(true);
      encounterNameCanvasGroup.alpha = 0f;  
      yield return new WaitForSeconds(0.2f);
      while(encounterNameCanvasGroup.alpha < 1f) {
        encounterNameCanvasGroup.alpha += encounterTextFadeSpeed;
        yield return new WaitForFixedUpdate();
      }
      encounterNameCanvasGroup.alpha = 1f;

      yield return new WaitForSeconds(1.8f);

      while (startScreenCanvasGroup.alpha > 0f) {
        startScreenCanvasGroup.alpha -= startScreenFadeSpeed;
        yield return new WaitForFixedUpdate();
      }
      startScreenCanvasGroup.alpha = 0f;
      startScreenCanvasGroup.gameObject.SetActive(false);
      if(afterStartScreenAction != null) {
        afterStartScreenAction();
      }
    }

    /// <summary>
    /// Both sprite lookups go through CatalogImages.GetStoryImage with the given enum value.
    /// </summary>
    private Sprite CharacterSpriteByCharacter(StoryCharacterImage character) {
      return CatalogImages.GetStoryImage(character);
    }

    private Sprite SettingSpriteBySetting(StoryBackgroundImage backgroundImage) {
      return CatalogImages.GetStoryImage(backgroundImage);
    }
  }
}
