// Stand-in for Unity's UI (UnityEngine.UI, Canvas, CanvasGroup): components hold their values and raise their events; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    /// <summary>Lets a component veto raycasts on the graphic of its object.</summary>
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public class Canvas : Behaviour
    {
    }

    /// <summary>interactable false turns off the Selectables below it.</summary>
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform => (RectTransform)transform;

        public virtual void SetNativeSize()
        {
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        /// <summary>Sizes the rect to the sprite's own size.</summary>
        public override void SetNativeSize()
        {
            if (m_Sprite != null)
            {
                rectTransform.sizeDelta = m_Sprite.rect.size;
            }
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = string.Empty;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] int m_ResizeTextMaxSize = 40;
        [SerializeField] TextAnchor m_Alignment;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public int resizeTextMaxSize
        {
            get { return m_ResizeTextMaxSize; }
            set { m_ResizeTextMaxSize = value; }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }

        /// <summary>Height the text needs at its rect's width; nothing is measured: a character is half the font size wide, a line 1.2 font sizes high.</summary>
        public float preferredHeight
        {
            get
            {
                float charactersPerLine = Mathf.Max(1f, rectTransform.rect.width / (m_FontSize * 0.5f));
                int lines = m_Text.Split('\n').Sum(line => Mathf.Max(1, Mathf.CeilToInt(line.Length / charactersPerLine)));
                return lines * m_FontSize * 1.2f;
            }
        }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public Image image
        {
            // Falls back to an Image on the same object when no Image is the target graphic,
            // whereas Unity's Selectable.image returns only the target graphic as an Image, or
            // null.
            get { return m_TargetGraphic as Image ?? GetComponent<Image>(); }
            set { m_TargetGraphic = value; }
        }

        /// <summary>Interactable, and no CanvasGroup above says otherwise.</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
            {
                return false;
            }

            // Every enabled CanvasGroup up to the root is checked on each call; Unity stops at a
            // group set to ignore parent groups, which this stub's CanvasGroup does not have.
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (t.gameObject.components.OfType<CanvasGroup>().Any(g => g.enabled && !g.interactable))
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>A click (OnPointerClick, as the EventSystem sends it) invokes onClick when the button is active and interactable.</summary>
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        /// <summary>
        /// Any pointer button counts as a click here, whereas Unity's Button ignores clicks that
        /// are not made with the left button.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
            {
                m_OnClick.Invoke();
            }
        }
    }

    /// <summary>Typing is setting text: a change invokes onValueChanged.</summary>
    public class InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField] string m_Text = string.Empty;
        [SerializeField] Graphic m_Placeholder;

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        public Graphic placeholder
        {
            get { return m_Placeholder; }
            set { m_Placeholder = value; }
        }

        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? string.Empty;
                if (m_Text == value)
                {
                    return;
                }

                m_Text = value;
                onValueChanged.Invoke(m_Text);
            }
        }

        /// <summary>
        /// An empty body in this stub, whereas Unity gives the field focus so that typing goes into
        /// it.
        /// </summary>
        public void ActivateInputField()
        {
        }
    }

    /// <summary>As Unity's: setting value with no options does nothing; otherwise it is clamped to the options and a change invokes onValueChanged.</summary>
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        [SerializeField] int m_Value;

        public List<OptionData> options { get; set; } = new List<OptionData>();

        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || options.Count == 0)
                {
                    return;
                }

                m_Value = Mathf.Clamp(value, 0, options.Count - 1);
                onValueChanged.Invoke(m_Value);
            }
        }

        public void AddOptions(List<OptionData> options) => this.options.AddRange(options);

        public void AddOptions(List<string> options) => this.options.AddRange(options.Select(o => new OptionData(o)));

        public void ClearOptions()
        {
            options.Clear();
            m_Value = 0;
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }

        [SerializeField] float m_Value;

        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();

        /// <summary>0 to 1; a change invokes onValueChanged.</summary>
        public float value
        {
            get { return m_Value; }
            set
            {
                value = Mathf.Clamp01(value);
                if (value != m_Value)
                {
                    m_Value = value;
                    onValueChanged.Invoke(m_Value);
                }
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        /// <summary>
        /// A plain stored value in this stub, whereas Unity derives it from where the content sits
        /// relative to the viewport and moves the content when it is set.
        /// </summary>
        public float horizontalNormalizedPosition { get; set; }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100f, 100f);
    }

    public class Outline : UIBehaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
    }
}
