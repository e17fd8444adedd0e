/*
 * Shows and changes the trail thickness in pixels, from 1 to 20; GazeLinkLine_Create uses it as
 * the height of each segment. Start loads the saved whole number into the slider and
 * StaticVariableField.GazeTrace_Width. The step buttons and ValueChanged update that value, the
 * "px" label and the saved setting. They then restart the trail reset so the width is read again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GazeTrace_Width_Slider : MonoBehaviour
{
    public Slider gazeTrace_width_Slider;
    public GameObject gazeTracce_Width;

    [SerializeField]
    private Text gazeTraceWidth_txt;

    private float gazeTraceWidth_min;
    private float gazeTraceWidth_max;

    //オーディオソース
    [SerializeField]
    private AudioSource selectSE;

    //視線誘導の太さの値
    private const string gazeTraceKey = "GtWS";

    // Use this for initialization
    void Start()
    {
        //最小設定幅
        gazeTraceWidth_min = 1f;
        //最大設定幅
        gazeTraceWidth_max = 20f;

        // int.Parse needs the saved text to be a whole number, which is how the step buttons save
        // it.
        gazeTrace_width_Slider.value = int.Parse(SettingRepository.Load(SettingRepository.GeneralSetting.GazeTraceWidth));
        StaticVariableField.GazeTrace_Width = gazeTrace_width_Slider.value;
        gazeTraceWidth_txt.text = gazeTrace_width_Slider.value.ToString("N0") + "px";

    }
   
    /*視線誘導設定UIの太さ調整に関連するメソッド*/
    public void gazeTrace_Width_Down()
    {
        // The limit is checked on the shared value. At 1 a press does nothing; at 5 it gives 4.
        if (StaticVariableField.GazeTrace_Width > gazeTraceWidth_min)
        {
            gazeTrace_width_Slider.value = gazeTrace_width_Slider.value - 1;
            StaticVariableField.GazeTrace_Width = gazeTrace_width_Slider.value;
            selectSE.Play();
            gazeTraceWidth_txt.text = gazeTrace_width_Slider.value.ToString("N0") + "px";
            
            SettingRepository.Save(SettingRepository.GeneralSetting.GazeTraceWidth,StaticVariableField.GazeTrace_Width.ToString());

            Debug.Log("GazeTrace Width : " + StaticVariableField.GazeTrace_Width);
            FindObjectOfType<GazeLinkLine_Create>().StateReset_Method();
        }
    }
    public void gazeTrace_Width_Up()
    {
        // At 20 a press does nothing.
        if (StaticVariableField.GazeTrace_Width < gazeTraceWidth_max)
        {
            gazeTrace_width_Slider.value = gazeTrace_width_Slider.value + 1;
            StaticVariableField.GazeTrace_Width = gazeTrace_width_Slider.value;
            selectSE.Play();
            gazeTraceWidth_txt.text = gazeTrace_width_Slider.value.ToString("N0") + "px";

            SettingRepository.Save(SettingRepository.GeneralSetting.GazeTraceWidth, StaticVariableField.GazeTrace_Width.ToString());

            Debug.Log("Playback Time : " + StaticVariableField.GazeTrace_Width);
            FindObjectOfType<GazeLinkLine_Create>().StateReset_Method();
        }
    }
    public void ValueChanged()
    {
        StaticVariableField.GazeTrace_Width = gazeTrace_width_Slider.value;
        SettingRepository.Save(SettingRepository.GeneralSetting.GazeTraceWidth, StaticVariableField.GazeTrace_Width.ToString());
        gazeTraceWidth_txt.text = gazeTrace_width_Slider.value.ToString("N0") + "px";
        // Each path ends in the trail reset, which also removes all segments already drawn.
        FindObjectOfType<GazeLinkLine_Create>().StateReset_Method();
    }
}
