/*
 * Holds the authored settings of one story step, such as background, character, dialogue, music
 * and auto-advance time, and works out the name shown for its speaker.
 */
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    public class StoryPart : MonoBehaviour
    {
        public StoryBackgroundImage Setting;
        
        [Tooltip("This only applies when Song To Play is set to None")]
        public bool StopMusicFromPreviousPart;

        public StoryCharacterImage Character;

        [Tooltip("This will override the character's name displayed - useful for adding spaces")]
        public string CharacterNameOverride;

        [Tooltip("Leave this as 0 if you do not want auto-advancing of story parts")]
        public float AutoAdvancePartTime = 0f;

        [Tooltip("Leave this as None if there is no song, or if the song is unchanged")]
        public MusicClip SongToPlay = MusicClip.None;

        [Tooltip("If there is a fullscreen text component and you'd like to use it, mark this")]
        public bool UseFullscreenDialogueElement;

        [Space]
        public DialogueElement DialogueElement;

        public string GetCharacterNameString()
        {
            // An override always wins; otherwise the enum name is used, None yields an empty name,
            // and any character whose enum name contains a certain substring, in any case, shares
            // one fixed display name.
            if (!string.IsNullOrEmpty(CharacterNameOverride))
            {
                return CharacterNameOverride;
            }

            if (!Character.ToString().ToLower().Contains("jenny"))
            {
                return Character == StoryCharacterImage.None ? string.Empty : Character.ToString();
            }
            else
            {
                return "Jenny";
            }
        }
    }
}
