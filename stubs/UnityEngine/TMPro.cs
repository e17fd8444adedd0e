// Engine stand-in (not the engine): the TextMeshPro widgets, alike to the UI ones.
using UnityEngine;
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

    public class TMP_InputField : InputFieldBase { }

    public class TMP_Dropdown : DropdownBase<TMP_Text>
    {
        public TMP_Text itemText { get; set; }
        protected override void ShowText(TMP_Text label, string text) => label.text = text;
    }
}
