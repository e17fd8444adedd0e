// Engine stand-in (not the engine): the TextMeshPro widgets, alike to the UI ones.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : Object { }

    public class TMP_Text : Graphic
    {
        public string text { get; set; } = "";
        public TMP_FontAsset font { get; set; }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable, ICloneFixup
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
                onValueChanged.Invoke(textValue);
            }
        }
        void ICloneFixup.AfterClone(Dictionary<Object, Object> map) { onEndEdit = new SubmitEvent(); onValueChanged = new OnChangeEvent(); }
    }

    public class TMP_Dropdown : Selectable, ICloneFixup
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
        public TMP_Text captionText { get; set; }
        public TMP_Text itemText { get; set; }
        public Image captionImage { get; set; }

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
            if (captionText != null) captionText.text = o?.text ?? "";
        }

        public void ClearOptions() { options.Clear(); valueField = 0; RefreshShownValue(); }
        public void AddOptions(List<OptionData> list) { options.AddRange(list); RefreshShownValue(); }
        public void AddOptions(List<string> list) { options.AddRange(list.Select(s => new OptionData(s))); RefreshShownValue(); }

        void ICloneFixup.AfterClone(Dictionary<Object, Object> map)
        {
            options = options.ToList();
            onValueChanged = new DropdownEvent();
        }
    }
}
