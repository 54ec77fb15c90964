/*
 * Serializable dialogue line that, when shown, writes its text into the given Text component and
 * sets the speaker name and dialogue background taken from a story container. The [PLAYER]
 * placeholder is filled with the current nickname, and the whole text appears at once.
 * ShowDialogue caches the components and the resolved text that FastForwardToEndOfDialogue reuses
 * later, so ShowDialogue must run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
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
        string ShownDialogueText;

        const string NoneCharacterName = "None";
        const string NarratorCharacterName = "Narrator";
        const string PlayerNameWildCard = "[PLAYER]";

        public void ShowDialogue(string characterName, GalnoVex.StoryContainer storyContainer, Text componentToShowDialogue)
        {
            DialogueTextComponent = componentToShowDialogue;
            NameTextComponent = storyContainer.NameTextComponent;
            DialogueBGImageComponent = storyContainer.DialogueBGImageComponent;

            // Replace writes to a separate field, so the serialized text keeps the placeholder and
            // later nickname changes are picked up.
            ShownDialogueText = DialogueText.Replace(PlayerNameWildCard, GameInstalls.Current.Nickname);

            if (ShowDialogueBackgroundImage)
            {
                // The "None" name is shown as "Narrator"; when the background is hidden, the name
                // text is left as it was.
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

        /// <summary>
        /// Rewrites the cached text, so it needs the component that ShowDialogue set.
        /// </summary>
        public void FastForwardToEndOfDialogue()
        {
            DialogueTextComponent.text = ShownDialogueText;
        }
    }
}
