/*
 * Lets a UI graphic switch raycast hits on or off: the canvas accepts a hit only when AcceptMouse
 * is true, whatever the point or camera.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[AddComponentMenu("Scripts/SoftAlphaUIMask/UI/Demo/GraphicIgnoreRaycast")]
public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    public bool AcceptMouse;
    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        return AcceptMouse;
    }
}
