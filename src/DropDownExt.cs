/*
 * Sets a Dropdown's value without firing its listeners by swapping in an empty event temporarily.
 */
using UnityEngine;
using UnityEngine.UI;
public static class DropDownExt
{
    public static void SetIsOnWithoutCallback(this Dropdown self, int value)
    {
        var entity = self.onValueChanged;
        self.onValueChanged = new Dropdown.DropdownEvent();
        self.value = value;
        self.onValueChanged = entity;
    }
}
