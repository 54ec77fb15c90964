using System;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    /// <summary>
    /// Serialized dialogue line with options for the name box and text alignment.
    /// </summary>
    [Serializable]
    public class DialogueElement
    {
        [TextArea]
        [SerializeField]
        string DialogueText;
        [SerializeField]
        bool ShowDialogueBackgroundImage = true;
        [SerializeField]
        TextAnchor TextAlignment;

        Text DialogueTextComponent;
        Text NameTextComponent;
        Image DialogueBGImageComponent;

        const string NoneCharacterName = "None";
        const string NarratorCharacterName = "Narrator";
        const string PlayerNameWildCard = "[PLAYER]";

        public void ShowDialogue(string characterName, GalnoVex.StoryContainer storyContainer, Text componentToShowDialogue)
        {
            DialogueTextComponent = componentToShowDialogue;
            NameTextComponent = storyContainer.NameTextComponent;
            DialogueBGImageComponent = storyContainer.DialogueBGImageComponent;

            // Replace overwrites the serialized text, so after the first call the placeholder is
            // gone and later nickname changes are not picked up.
            DialogueText = DialogueText.Replace(PlayerNameWildCard, GameInstalls.Current.Nickname);

            if (ShowDialogueBackgroundImage)
            {
                // The "None" character is shown as the narrator.
                if (characterName == NoneCharacterName)
                    characterName = NarratorCharacterName;

                NameTextComponent.text = characterName;
                DialogueBGImageComponent.enabled = true;
            }

            else
                DialogueBGImageComponent.enabled = false;

            DialogueTextComponent.alignment = TextAlignment;
            FastForwardToEndOfDialogue();
        }

        public void FastForwardToEndOfDialogue()
        {
            DialogueTextComponent.text = DialogueText;
        }
    }
}
