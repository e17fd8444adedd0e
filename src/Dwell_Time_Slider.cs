/*
 * Adjusts the dwell time, held in the shared static Option_Manager.See_time, from a slider and
 * from down and up buttons, and shows it as one-decimal text with an "s" suffix. Each change
 * writes the value to the "Setting_st" save key. The buttons and ValueChangedMouseUp also save per
 * player through loadSaveData. The label turns green near the ends of the range and white
 * otherwise.
 */
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.UI;
//スライダーバーによるDwelltimeの調整
public class Dwell_Time_Slider : MonoBehaviour
{

    /// <summary>
    /// Step size for the buttons and the grid that Round snaps to, which matches the one decimal
    /// the label shows.
    /// </summary>
    private const float ROUND_NUM = 0.1f;
    [SerializeField] private LoadSaveData loadSaveData;
    [SerializeField] private Text dwellTime_txt;
    [SerializeField] AudioSource selectSE;
    public Slider Dwell_time_Slider;
    public GameObject Dwell_Time;
    float old_Dwell_Time;
    float Dwell_min, Dwell_max, change_Value;
    void Start()
    {
        // Slider, label and old value start from whatever See_time holds when this object starts.
        Dwell_time_Slider.value = Option_Manager.See_time;
        dwellTime_txt.text = Dwell_time_Slider.value.ToString("N1") + "s";
        old_Dwell_Time = Option_Manager.See_time;
        Dwell_min = 0.2f;
        Dwell_max = 3f;
        change_Value = ROUND_NUM;
    }
    private void Update()
    {


    }

    public void Dwell_Time_Down()//減
    {
        // Steps down only while See_time is above 0.2. The slider and See_time move by the same
        // 0.1 so they stay in step. For example, 0.4 goes to 0.3 and then to 0.2, after which the
        // guard blocks further presses.
        if (Option_Manager.See_time > Dwell_min)
        {
            selectSE.Play();
            Dwell_time_Slider.value -= change_Value;
            Option_Manager.See_time -= change_Value;
            SaveGame.Save<float>("Setting_st", Option_Manager.See_time);
            dwellTime_txt.text = (Dwell_time_Slider.value).ToString("N1") + "s";
            if (Option_Manager.See_time <= 0.25f)
            {
                dwellTime_txt.GetComponent<Text>().color = new Color(0, 1, 0);
            }
            else
            {
                dwellTime_txt.GetComponent<Text>().color = new Color(1, 1, 1);
            }

            // If float error leaves See_time just under 0.2 after the step, it is set back to
            // exactly 0.2.
            if (Option_Manager.See_time < Dwell_min)
            {
                Option_Manager.See_time = Dwell_min;
            }
            loadSaveData.Save(UseImageSelectManager.PlayerName);
        }
    }
    public void Dwell_TIme_Up()//増
    {
        if (Option_Manager.See_time < 10)
        {
            selectSE.Play();
            Dwell_time_Slider.value += change_Value;
            Option_Manager.See_time += change_Value;
            SaveGame.Save<float>("Setting_st", Option_Manager.See_time);
            dwellTime_txt.text = (Dwell_time_Slider.value).ToString("N1") + "s";

            if (Option_Manager.See_time >= 9.95f)
            {
                dwellTime_txt.GetComponent<Text>().color = new Color(0, 1, 0);
            }
            else
            {
                dwellTime_txt.GetComponent<Text>().color = new Color(1, 1, 1);
            }

            // See_time is held at 3 at most after each step up.
            if (Option_Manager.See_time > Dwell_max)
            {
                Option_Manager.See_time = Dwell_max;
            }
            loadSaveData.Save(UseImageSelectManager.PlayerName);
        }
    }

    /// <summary>
    /// Runs on slider changes: it snaps the slider to the 0.1 grid with Round, copies the result to
    /// See_time and the save key, and recolours the label. It does not save per player; that waits
    /// for ValueChangedMouseUp.
    /// </summary>
    public void ValueChanged()
    {
        float dwellTime = Round();
        Dwell_time_Slider.value = dwellTime;
        Option_Manager.See_time = dwellTime;
        SaveGame.Save<float>("Setting_st", Option_Manager.See_time);
        dwellTime_txt.text = (Dwell_time_Slider.value).ToString("N1") + "s";
        if (Option_Manager.See_time >= 9.95f || Option_Manager.See_time <= 0.25f)
            dwellTime_txt.GetComponent<Text>().color = new Color(0, 1, 0);
        else dwellTime_txt.GetComponent<Text>().color = new Color(1, 1, 1);
    }

    /// <summary>
    /// Applies a given value to See_time, the save key, the slider and the label, with no range
    /// check and no sound.
    /// </summary>
    public void LoadData(float f)
    {
        Option_Manager.See_time = f;
        SaveGame.Save<float>("Setting_st", Option_Manager.See_time);
        Dwell_time_Slider.value = f;
        dwellTime_txt.text = (Dwell_time_Slider.value).ToString("N1") + "s";
        if (Option_Manager.See_time >= 9.95f || Option_Manager.See_time <= 0.25f)
            dwellTime_txt.GetComponent<Text>().color = new Color(0, 1, 0);
        else dwellTime_txt.GetComponent<Text>().color = new Color(1, 1, 1);
    }

    /// <summary>
    /// The per-player save happens only when the mouse is released, so dragging the slider does not
    /// save per player on every change.
    /// </summary>
    public void ValueChangedMouseUp()
    {
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }

    private float Round()//丸め
    {
        // Truncates down to a multiple of 0.1, e.g. 1.37 / 0.1 = 13.7 → 13 → 1.3; the small margin
        // keeps float error (1.3 reading as 12.999) from dropping it to 1.2.
        return (int)(Dwell_time_Slider.value / ROUND_NUM + 0.001f) * ROUND_NUM;
    }

}
