/*
 * Advances the panel session. PressArrow, from the right arrow key or a caller, flags the next
 * panel search and resets the change timer; with five panels it runs the gaze view steps instead.
 * Update waits for Check_finish: with Panel_Num nonzero it drops the remaining targets and, in
 * Panel_Mode with ball type 4, rebases DropCounter_for_Circle, and with Panel_Num zero it asks for
 * the next stage. Both statics are cleared afterward, so each Check_finish is handled once.
 */
using UnityEngine;
using UnityEngine.UI;

public class New_Drop_Arrow : MonoBehaviour
{
    [SerializeField]
    private GameObject press_Arrow;
    [SerializeField]
    private BGMOnOff bgmOnOff;

    /// <summary>
    /// Read only once Check_finish is set; cleared back to zero after handling.
    /// </summary>
    public static int Panel_Num;
    public static bool Check_finish;
    private bool respawnEnabled;
    public static bool Press_Arrow;

    /// <summary>
    /// With five panels, the first press starts the gaze view and a later press with the heat map
    /// shown fades back to the main view.
    /// </summary>
    public static bool onePanel_Gaze;

    public GameObject WebCamCanvas;

    void Start()
    {
        Panel_Num = 0;
        Check_finish = false;
        Press_Arrow = false;
        onePanel_Gaze = false;
        // Cached at Start; a later change to the static is not seen here.
        respawnEnabled = StaticVariableField.RespawnEnabled;
    }

    void Update()
    {
        Debug.Log(Panel_Num);
        // The arrow key is ignored while a video plays.
        if (Input.GetKeyDown(KeyCode.RightArrow) && !shateki_manege.VideoPlayed)
        {
            this.PressArrow();
        }
        if (Check_finish)
        {
            if (Panel_Num != 0)
            {
                if (shateki_manege.Ball_type == 4)
                {
                   // Targets are found by tag on each pass; only those carrying Respawn_object are
                   // dropped.
                   GameObject[] tagobjs = GameObject.FindGameObjectsWithTag("target");
                    foreach (GameObject tag_obj in tagobjs)
                    {
                        if(tag_obj.GetComponent<Respawn_object>() != null)
                        {
                            Debug.Log("objName : " + tag_obj.name);
                            tag_obj.GetComponent<Respawn_object>().ThisObjectDrop();
                        }
                    }
                }
                else
                {
                    // Other ball types drop through Respawn_object.Update, which reads this flag.
                    Drop_Btn.Add_forced = true;
                }
                DebugText.DebugBool_NextSet = true;
                Press_Arrow = false;
                Drop_Btn.time = 0f;
                if (TitleManager.Shateki_mode == "Panel_Mode" && shateki_manege.Ball_type == 4)
                {
                    Debug.Log("UnderBefore: " + shateki_manege.DropCounter_for_Circle);
                    // Sets the counter from the set number instead of counting hits; with
                    // Set_Counter 2 and Panel_Max 4 it becomes 8.
                    shateki_manege.DropCounter_for_Circle = shateki_manege.Set_Counter * Create_Panel.Panel_Max; //ここで次のパネルに向けた制御を行っている．
                    Debug.Log("UnderAfter: " + shateki_manege.DropCounter_for_Circle);
                    Drop_Btn.SampleBool = false;
                    Drop_Btn.time = 0f;
                }
            }
            else if (Panel_Num == 0)
            {
                Debug.Log("nextStage!");
                Debug.Log("shateki_manege.Drop_Counter:" + shateki_manege.Drop_Counter);
                Debug.Log("shateki_manege.Target_Total:" + shateki_manege.Target_Total);
                Debug.Log("shateki_manege.Drop_Counter:" + shateki_manege.Drop_Counter);
                Debug.Log("Create_Panel.Panel_Max:" + Create_Panel.Panel_Max);
                Debug.Log("shateki_manege.Drop_Counter % Create_Panel.Panel_Max:" + (shateki_manege.Drop_Counter % Create_Panel.Panel_Max));
                Debug.Log("Next!!");
                Drop_Btn.next_stage = true;
            }
            Check_finish = false;
            Panel_Num = 0;
        }
    }

    /// <summary>
    /// Counts of five or zero skip the normal advance; zero in assessment and five each take their
    /// own branch below.
    /// </summary>
    public void PressArrow()
    {
        if (Num_Of_Panels.NOP != 5 && Num_Of_Panels.NOP != 0)
        {
            Press_Arrow = true;
            if (StaticVariableField.NextBool)
            {
                StaticVariableField.NextBool = false;
                DebugText.DebugString_Check_NewDropDownArrow = "getFalse.";
            }else if(!StaticVariableField.NextBool)
            {
                StaticVariableField.ArrowBtnState = true;
            }
            Search_Panel.Search_Next = true;
            Debug.Log(Search_Panel.Search_Next);
            Drop_Btn.SampleBool = true;
            shateki_manege.ChangeTimeCounter = 0f;
            
            if(respawnEnabled)
            {
                shateki_manege.RespawnEnabled = false;
            }
        }

        if(Num_Of_Panels.NOP == 0 && AssessmentMode.Assessment)
        {
            Search_Panel.Drop15Panels_bool = true;
        }
        else if(Num_Of_Panels.NOP == 5 && !Fade_Controller.isFadein)
        {
            // Nothing happens while a fade-in runs.
            shateki_manege.ChangeTimeCounter = 0f;
            if (!onePanel_Gaze)
            {
                shateki_manege.GazeView_Flag = true;
                shateki_manege.Drop_Counter++;
                onePanel_Gaze = true;
            }else if(shateki_manege.HeatMapEnabled)
            {
                Fade_Controller.isFadeout = true;
                shateki_manege.HeatMapEnabled = false;
                bgmOnOff.GazeBGMChangeToMainBGM();
                WebCamCanvas.SetActive(true);
                if(StaticVariableField.NextBool)
                {
                    StaticVariableField.NextBool = false;
                }
            }
        }
    }
}
