/*
 * Fills the colour dropdown with eight named options that share one sprite, selects the saved
 * index and tints the caption. Names and colours are listed in the same order, so an option's
 * index picks its colour. The chosen colour goes to StaticVariableField.GazeTrace_Color, which
 * GazeLinkLine_Create applies to its segment template with full alpha.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GazeTrace_Color_DropDown : MonoBehaviour
{
    //視線誘導の色を保管
    static string[] eightcolor_names = { "Black", "Red", "Yellow", "Magenta", "Green", "Cyan", "Blue", "White" };
    //色情報
    static Color[] eight_colors = { new UnityEngine.Color(0.0f, 0.0f, 0.0f), new UnityEngine.Color(1.0f, 0.0f, 0.0f), new UnityEngine.Color(1.0f, 1.0f, 0.0f), new UnityEngine.Color(1.0f, 0.0f, 1.0f)
            , new UnityEngine.Color(0.0f, 1.0f, 0.0f), new UnityEngine.Color(0.0f, 1.0f, 1.0f), new UnityEngine.Color(0.0f, 0.0f, 1.0f), new UnityEngine.Color(1.0f, 1.0f, 1.0f) };

    [SerializeField]
    private TMP_Dropdown dropdown;

    [SerializeField]
    //ドロップダウンに設定するオブジェクト見た目
    private Sprite spriteImage;

    //視線誘導の色DBの値
    private const string gazeTraceColorKey="GtC";

    // Use this for initialization
    void Start ()
    {
        //ドロップダウンの初期化
        dropdown.ClearOptions();

        List<TMP_Dropdown.OptionData> eight_colors_names = new List<TMP_Dropdown.OptionData>();
        //配列内の色を順に表示する
        foreach (var eightcolor_name in eightcolor_names)
            eight_colors_names.Add(new TMP_Dropdown.OptionData(eightcolor_name, spriteImage));

        //視線誘導オブジェクトに表示する色を設定する感じ
        dropdown.AddOptions(eight_colors_names);
        // The saved index is applied before the listener is added, so startup neither saves the
        // setting nor resets the trail.
        dropdown.value = int.Parse(SettingRepository.Load(SettingRepository.GeneralSetting.GazeTraceColor));
        dropdown.captionImage.color = eight_colors[dropdown.value];

        //色を選択した時に変更するための処理
        dropdown.onValueChanged.AddListener(a =>
        {
            DropDown_ValueChange();
            dropdown.captionImage.color = eight_colors[dropdown.value];
        });

        StaticVariableField.GazeTrace_Color = eight_colors[dropdown.value];
    }

    //選択した色の値を取得して設定する
    void DropDown_ValueChange()
    {
        StaticVariableField.GazeTrace_Color = eight_colors[dropdown.value];
        SettingRepository.Save(SettingRepository.GeneralSetting.GazeTraceColor, dropdown.value.ToString());
        // Restarting the trail reset repaints the template and removes the segments drawn in the
        // old colour.
        FindObjectOfType<GazeLinkLine_Create>().StateReset_Method();
    }
}
