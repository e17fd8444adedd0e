// Engine stand-in (not the engine): UI widgets. They hold their values and raise their events the
// way the engine's widgets do: only on a real change, with limits and whole numbers honoured.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        /// <summary>
        /// The body is empty here; Unity rebuilds the text when its font texture changes.
        /// </summary>
        public void FontTextureChanged() { }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool isOnValue;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn
        {
            get => isOnValue;
            set
            {
                if (isOnValue == value) return;
                isOnValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float valueField, min, max = 1f;
        bool whole;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get => min; set { min = value; Set(valueField); } }
        public float maxValue { get => max; set { max = value; Set(valueField); } }
        public bool wholeNumbers { get => whole; set { whole = value; Set(valueField); } }
        public float value { get => valueField; set => Set(value); }

        void Set(float input)
        {
            float v = Mathf.Clamp(input, min, max);
            if (whole) v = (float)System.Math.Round(v);
            if (v == valueField) return;
            valueField = v;
            onValueChanged.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        float valueField;
        /// <summary>
        /// Unity's Scrollbar also raises onValueChanged when its value changes; this one has no
        /// event.
        /// </summary>
        public float value { get => valueField; set => valueField = Mathf.Clamp(value, 0f, 1f); }
    }

    /// <summary>
    /// This is empty here; Unity's ScrollRect carries content, scrolling values and its own events,
    /// none of which exist in this stub.
    /// </summary>
    public class ScrollRect : Behaviour { }

    /// <summary>What InputField and TMP_InputField share: the text, its events and the focus.</summary>
    public abstract class InputFieldBase : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        string textValue = "";
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        /// <summary>Set by the host while the field has the keyboard focus.</summary>
        public bool isFocused { get; set; }
        public string text
        {
            get => textValue;
            set
            {
                if (textValue == (value ?? "")) return;
                textValue = value ?? "";
                ShowText(textValue);
                onValueChanged.Invoke(textValue);
            }
        }

        protected virtual void ShowText(string text) { }
    }

    public class InputField : InputFieldBase
    {
        protected override void ShowText(string text)
        {
            var shown = transform.Find("Text")?.GetComponent<Text>();
            if (shown != null) shown.text = text;
        }
    }

    /// <summary>What Dropdown and TMP_Dropdown share: the options, the chosen one and its caption.</summary>
    public abstract class DropdownBase<TCaption> : Selectable, ICloneFixup where TCaption : Component
    {
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }

        public class DropdownEvent : UnityEvent<int> { }
        int valueField;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public TCaption captionText { get; set; }
        public Image captionImage { get; set; }
        /// <summary>The list's inactive template; its item is the object with a Toggle.</summary>
        public RectTransform template { get; set; }

        public int value
        {
            get => valueField;
            set
            {
                if (value == valueField || options.Count == 0) return;
                valueField = Mathf.Clamp(value, 0, options.Count - 1);
                RefreshShownValue();
                onValueChanged.Invoke(valueField);
            }
        }

        public void RefreshShownValue()
        {
            var o = options.Count == 0 ? null : options[Mathf.Clamp(valueField, 0, options.Count - 1)];
            if (captionText != null) ShowText(captionText, o?.text ?? "");
            if (captionImage != null) captionImage.sprite = o?.image;
        }

        /// <summary>Opens the list (a click on the dropdown): a copy of the template, "Dropdown List", with one
        /// copy of its item per option, named "Item i: text". An open list is replaced.</summary>
        public void Show()
        {
            // Unity's Show also adds a blocker object behind the list and turns on the Toggle of
            // the item for the chosen value; neither happens here.
            if (template == null) return;
            var open = template.parent.Find("Dropdown List");
            if (open != null) Destroy(open.gameObject);
            var list = Instantiate(template.gameObject);
            list.name = "Dropdown List";
            list.transform.SetParent(template.parent, false);
            list.SetActive(true);
            var item = list.GetComponentInChildren<Toggle>().gameObject;
            for (int i = 0; i < options.Count; i++)
            {
                var copy = Instantiate(item);
                copy.name = "Item " + i + ": " + options[i].text;
                copy.transform.SetParent(item.transform.parent, false);
                var label = copy.GetComponentInChildren<TCaption>();
                if (label != null) ShowText(label, options[i].text);
            }
            item.SetActive(false);
        }

        protected abstract void ShowText(TCaption label, string text);

        public void ClearOptions() { options.Clear(); valueField = 0; RefreshShownValue(); }
        public void AddOptions(List<OptionData> list) { options.AddRange(list); RefreshShownValue(); }
        public void AddOptions(List<string> list) { options.AddRange(list.Select(s => new OptionData(s))); RefreshShownValue(); }

        void ICloneFixup.AfterClone(Dictionary<Object, Object> map) => options = options.ToList();
    }

    public class Dropdown : DropdownBase<Text>
    {
        protected override void ShowText(Text label, string text) => label.text = text;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current => Object.FindObjectOfType<EventSystem>();
        public GameObject currentSelectedGameObject { get; private set; }
        /// <summary>
        /// This only stores the object here; Unity also sends deselect and select events to the old
        /// and the new object.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
}
