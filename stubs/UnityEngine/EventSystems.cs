// Stand-in for Unity's UnityEngine.EventSystems: pointer events, handler interfaces and the EventSystem; a raycast hits the UI graphics whose rects hold the point.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    /// <summary>The last enabled EventSystem is EventSystem.current.</summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable() => current = this;

        /// <summary>There is no keyboard focus to move here.</summary>
        public void SetSelectedGameObject(GameObject selected)
        {
        }

        /// <summary>
        /// The raycast targets (graphics on active objects) whose rect holds the point, in screen
        /// units that are the UI's world units (an overlay canvas), the last drawn first; a raycast
        /// filter on the graphic's object may refuse it.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (UI.Graphic graphic in FindObjectsOfType<UI.Graphic>().Reverse())
            {
                if (graphic.raycastTarget && graphic.rectTransform.rect.Contains(graphic.transform.InverseTransformPoint(eventData.position))
                    && graphic.GetComponent<ICanvasRaycastFilter>()?.IsRaycastLocationValid(eventData.position, null) != false)
                {
                    raycastResults.Add(new RaycastResult { gameObject = graphic.gameObject });
                }
            }
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }

        public RaycastResult pointerPressRaycast { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
