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

    public class TMP_Dropdown : DropdownBase<TMP_Text>
    {
        public TMP_Text itemText { get; set; }
        protected override void ShowCaption(string text) => captionText.text = text;
    }
}
