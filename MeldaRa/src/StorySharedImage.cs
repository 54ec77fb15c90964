/*
 * Shared story images are None (0) followed by ten entries at 1 to 10; Arrow0 to Arrow2 are 1 to
 * 3, so each arrow's value is one more than its digit.
 */
using MeldaRa;
using UnityEngine;

namespace MeldaRa {
    public enum StorySharedImage {
        None,
        Arrow0,
        Arrow1,
        Arrow2,
        Dialogueframe,
        Dialogueportraitbg,
        Jennynormalportrait,
        Storybubble,
        Tileborder,
        Tutorialenemytile,
        Tutorialspecialtile
    }
}
