/*
 * Shows and changes how many seconds trail segments stay visible, from 1 to 10. Start loads the
 * saved whole number into the slider and StaticVariableField.GazeTrace_Time. The step buttons, the
 * K key and ValueChanged each update that value, the label and the saved setting. They then
 * restart the trail reset so GazeLinkLine_Create reads the new time.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GazeTrace_Time_Slider : MonoBehaviour
{
    public Slider gazeTrace_time_Slider;
    public GameObject gazeTracce_Time;

    [SerializeField]
    private Text gazeTraceTime_txt;

    private float gazeTraceTime_min;
    private float gazeTraceTime_max;
    private float change_Value;

    //オーディオソース
    [SerializeField]
    private AudioSource selectSE;

    //視線誘導の保存時間
    private const string gazeTraceKey = "GtTS";

	// Use this for initialization
	void Start ()
    {
        //少なくとも1秒は誘導地見た方がいいんじゃないかってこと
        gazeTraceTime_min = 1f;
        //最大10秒
        gazeTraceTime_max = 10f;

        //value に　DBから取ってきた値を入れる
        gazeTrace_time_Slider.value = int.Parse(SettingRepository.Load(SettingRepository.GeneralSetting.GazeTraceTime));
        StaticVariableField.GazeTrace_Time = gazeTrace_time_Slider.value;
        // "N0" prints no decimals, so 3 shows as "3s".
        gazeTraceTime_txt.text = gazeTrace_time_Slider.value.ToString("N0") + "s";

    }

    // Update is called once per frame
    void Update()
    {
        // The K key acts like the down button.
        if (Input.GetKeyDown(KeyCode.K))
            gazeTrace_Time_Down();
	}
    /*視線誘導設定UIの時間調整に関連するメソッド*/
    public void gazeTrace_Time_Down()
    {
        // The bound is checked on the shared value, not on the slider. At 1 a press does nothing;
        // at 4 it drops to 3.
        if (StaticVariableField.GazeTrace_Time > gazeTraceTime_min)
        {
            gazeTrace_time_Slider.value = gazeTrace_time_Slider.value - 1;
            StaticVariableField.GazeTrace_Time = gazeTrace_time_Slider.value;
            selectSE.Play();
            gazeTraceTime_txt.text = gazeTrace_time_Slider.value.ToString("N0") + "s";

            // A whole float such as 3 saves as "3", which int.Parse in Start can read back.
            SettingRepository.Save(SettingRepository.GeneralSetting.GazeTraceTime, StaticVariableField.GazeTrace_Time.ToString());

            Debug.Log("gazeTrace Time : " + StaticVariableField.GazeTrace_Time);
            FindObjectOfType<GazeLinkLine_Create>().StateReset_Method();
        }
    }
    public void gazeTrace_Time_Up()
    {
        if (StaticVariableField.GazeTrace_Time < gazeTraceTime_max)
        {
            gazeTrace_time_Slider.value = gazeTrace_time_Slider.value + 1;
            StaticVariableField.GazeTrace_Time = gazeTrace_time_Slider.value;
            selectSE.Play();
            gazeTraceTime_txt.text = gazeTrace_time_Slider.value.ToString("N0") + "s";

            SettingRepository.Save(SettingRepository.GeneralSetting.GazeTraceTime, StaticVariableField.GazeTrace_Time.ToString());

            Debug.Log("Playback Time : " + StaticVariableField.GazeTrace_Time);
            FindObjectOfType<GazeLinkLine_Create>().StateReset_Method();
        }
    }
    //視線誘導設定UIの時間調整に関連するメソッド

    public void ValueChanged()
    {
        // Takes whatever value the slider holds, without the step buttons' bounds check or sound.
        StaticVariableField.GazeTrace_Time = gazeTrace_time_Slider.value;
        SettingRepository.Save(SettingRepository.GeneralSetting.GazeTraceTime, StaticVariableField.GazeTrace_Time.ToString());
        gazeTraceTime_txt.text = gazeTrace_time_Slider.value.ToString("N0") + "s";
        FindObjectOfType<GazeLinkLine_Create>().StateReset_Method();
    }
}
