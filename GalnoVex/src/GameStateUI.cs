/*
 * Groups two Image references into one serializable set that can be assigned in the inspector.
 */
using System;
using UnityEngine.UI;

[Serializable]
internal class GameStateUI
{
    public Image disconnectedImage;
    public Image quitImage;
}
