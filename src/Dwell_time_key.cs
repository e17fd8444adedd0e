/*
 * Lets the left and right arrow keys step the shared dwell time Option_Manager.See_time by 0.1
 * within 0.2 to 3, moving the slider with it. Each step saves to the "Setting_st" key and rewrites
 * the label. No per-player save is made here.
 */
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.UI;

//キー入力によるDwelltimeの調整
public class Dwell_time_key : MonoBehaviour
{

    [SerializeField] private Slider Dwell_time_Slider;
    [SerializeField] AudioSource selectSE;
    [SerializeField] private GameObject Dwell_Time;
    float Dwell_min, Dwell_max, change_Value;
    Text Dwell_time_txt;
    void Start()
    {
        Dwell_min = 0.2f;
        Dwell_max = 3f;
        Dwell_time_txt = Dwell_Time.GetComponent<Text>();
        // At startup the label is only made green at the range ends. It is not set white here, so
        // otherwise it keeps its existing colour.
        if (Option_Manager.See_time >= 2.95f || Option_Manager.See_time <= 0.25f)
        {
            Dwell_time_txt.GetComponent<Text>().color = new Color(0, 1, 0);
        }

        change_Value = 0.1f;
    }


    private void Update()
    {

        // Left is checked first, so when both arrows go down in the same frame only the step down
        // runs.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (Option_Manager.See_time > Dwell_min)
            {
                selectSE.Play();
                Dwell_time_Slider.value -= change_Value;
                Option_Manager.See_time -= change_Value;
                SaveGame.Save<float>("Setting_st", Option_Manager.See_time);

                Dwell_Time.GetComponent<Text>().text = (Dwell_time_Slider.value).ToString("N1") + "s";
                if (Option_Manager.See_time <= 0.25f)
                {
                    Dwell_time_txt.GetComponent<Text>().color = new Color(0, 1, 0);
                }
                else
                {
                    Dwell_time_txt.GetComponent<Text>().color = new Color(1, 1, 1);
                }

                // Float error can leave See_time just under 0.2 after a step, so it is set back to
                // the minimum.
                if (Option_Manager.See_time < Dwell_min)
                {
                    Option_Manager.See_time = Dwell_min;
                }

            }
            Debug.Log("See_time: " + Option_Manager.See_time);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            // The upper guard equals Dwell_max, so right presses stop once See_time reaches 3.
            if (Option_Manager.See_time < 3)
            {
                selectSE.Play();
                Dwell_time_Slider.value += change_Value;
                Option_Manager.See_time += change_Value;
                SaveGame.Save<float>("Setting_st", Option_Manager.See_time);

                Dwell_Time.GetComponent<Text>().text = (Dwell_time_Slider.value).ToString("N1") + "s";
                // A threshold of 2.95 rather than 3 lets a value such as 2.9999998, left after
                // repeated 0.1 steps, still count as the top.
                if (Option_Manager.See_time >= 2.95f)
                {
                    Dwell_time_txt.GetComponent<Text>().color = new Color(0, 1, 0);
                }
                else
                {
                    Dwell_time_txt.GetComponent<Text>().color = new Color(1, 1, 1);
                }

                if (Option_Manager.See_time > Dwell_max)
                {
                    Option_Manager.See_time = Dwell_max;
                }
            }
            Debug.Log("See_time: " + Option_Manager.See_time);
        }
    }


}
