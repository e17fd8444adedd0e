/*
 * Relabels a TMP_Dropdown's options with localized text while keeping the selected index. Each
 * entry of Keys becomes one option, in order, looked up in Localize's table under the column for
 * the given language. Set_Font applies one font to both the caption and the item template.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Translation_Dropdown : MonoBehaviour
{
    [SerializeField]
    private string[] Keys;
    TMP_Dropdown dropdown;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Set_Font(TMP_FontAsset fontAsset)
    {
        dropdown = GetComponent<TMP_Dropdown>();
        dropdown.captionText.font = fontAsset;
        dropdown.itemText.font = fontAsset;
    }
    public void Set_Dropdown(Langage langage)
    {
        dropdown = GetComponent<TMP_Dropdown>();

        string[] optionLabels = new string[Keys.Length];

        string keyForm = "";
        // Any value other than English uses the Japanese column.
        if (langage == Langage.English)
        {
            keyForm = Localize.Key_English;
        }
        else
        {
            keyForm = Localize.Key_Japanese;
        }

        for (int i = 0; i < optionLabels.Length; i++)
        {
            // There is no ContainsKey check here, unlike the label scripts, so every entry of Keys
            // has to be in the table or the lookup throws KeyNotFoundException.
            optionLabels[i] = Localize._localizeData[Keys[i]][keyForm];
        }

        // The index is read before ClearOptions and restored after AddOptions, so the same
        // position stays selected with the new labels.
        int selectionNumber = dropdown.value;
        dropdown.ClearOptions();

        List<TMP_Dropdown.OptionData> list_option = new System.Collections.Generic.List<TMP_Dropdown.OptionData>();
        for (int i = 0; i < optionLabels.Length; i++)
        {
            list_option.Add(new TMP_Dropdown.OptionData(optionLabels[i]));
        }

        dropdown.AddOptions(list_option);

        dropdown.value = selectionNumber;
    }
}
