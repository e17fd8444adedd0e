/*
 * Sets a Toggle's isOn without firing its listeners. It swaps in an empty ToggleEvent for the
 * assignment, then puts back the original event object with its listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

//Toggle.onValueChanged.AddListener(OnValueChanged) がisOnと違う
//Callbackが相思うようになっており、無限ループに陥いる
//今回はCallbackが必要ないため切る。
public static class ToggleExt
{
    public static void SetIsOnWithoutCallback(this Toggle self, bool isOn)
    {
        var tmp = self.onValueChanged;
        self.onValueChanged = new Toggle.ToggleEvent();
        self.isOn = isOn;
        self.onValueChanged = tmp;
    }
}
