/*
 * Shows and edits the gaze dwell time. Start clamps Option_Manager.See_time into 0.2–10 s and
 * saves any corrected value under "Setting_st". The arrow keys step it by 0.1 s; each change is
 * copied to Mouse_on_judge.eye_time, refreshes the label and is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dwell_Time_Change_txt : MonoBehaviour
{
    private Text Dwell_time_txt;
    public AudioClip Up_SE;
    public AudioClip Down_SE;
    string key_Dwelltime = "DWELL TIME";
    private float change_Value;
    private string text_Dwelltime;
    

    
    // Start is called before the first frame update
    void Start()
    {
        // The label text is looked up in Localize's table by key and current language.
        text_Dwelltime = Localize._localizeData[key_Dwelltime][Localize.Get_Key_Lanage(Localize.langage)];
        Dwell_time_txt = GetComponent<Text>();
        if(Option_Manager.See_time > 10f)
        {
            Option_Manager.See_time = 10f;
            BayatGames.SaveGameFree.SaveGame.Save<float>("Setting_st", Option_Manager.See_time);
        }
        else if(Option_Manager.See_time < 0.2f)
        {
            Option_Manager.See_time = 0.2f;
            BayatGames.SaveGameFree.SaveGame.Save<float>("Setting_st", Option_Manager.See_time);
        }

        Dwell_time_txt.text = text_Dwelltime + " : " + Option_Manager.See_time.ToString("N1")+ "s";

        change_Value = 0.1f;
        

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            // The 0.21 margin allows for float drift: 0.3 steps down to 0.2, and at about 0.2 the
            // check fails, so no further step is taken.
            if(Option_Manager.See_time > 0.21f)
            {
                Option_Manager.See_time -= change_Value;
                Mouse_on_judge.eye_time = Option_Manager.See_time;
                Dwell_time_txt.text = text_Dwelltime + " : " + Option_Manager.See_time.ToString("N1") + "s";
                BayatGames.SaveGameFree.SaveGame.Save<float>("Setting_st", Option_Manager.See_time);
            }
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Same margin at the top: 9.9 steps up to 10.0, and at 10.0 the key does nothing.
            if (Option_Manager.See_time < 9.91f)
            {
                Option_Manager.See_time += change_Value;
                Mouse_on_judge.eye_time = Option_Manager.See_time;
                Dwell_time_txt.text = text_Dwelltime + " : " + Option_Manager.See_time.ToString("N1") + "s";
                BayatGames.SaveGameFree.SaveGame.Save<float>("Setting_st", Option_Manager.See_time);
            }
        }
    }
}
