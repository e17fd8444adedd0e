/*
 * Moves between panel sets with a two-phase fade each frame while Drop_Btn.next_stage is set and
 * Drop_Counter is below Target_Total. The fade runs when Drop_Counter is a multiple of Panel_Max.
 * Phase one starts the fade-out and destroys the shared text objects, and outside assessment mode
 * it also zeroes the dwell and gaze-distance arrays. Phase two waits for Fade_Controller to clear
 * isFadeout, then starts the fade-in and resets the arrow and debug state. fadeFlag carries the
 * phase from one frame to the next.
 */
using System.Collections.Generic;
using UnityEngine;

public class NextSetMigrationManager : MonoBehaviour
{
    /// <summary>
    /// 0 means ready to start a fade-out, and 1 means waiting for the fade-out to finish. It starts
    /// at 0.
    /// </summary>
    int fadeFlag;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Drop_Btn.next_stage)
        {
            // Once the drop count reaches the total, this manager does nothing.
            if (shateki_manege.Drop_Counter >= shateki_manege.Target_Total)
            {

            }
            else if (shateki_manege.Drop_Counter % Create_Panel.Panel_Max == 0)
            {
                if (fadeFlag == 0)
                {
                    Fade_Controller.isFadeout = true;
                    fadeFlag = 1;

                    if (AssessmentMode.Assessment)
                    {
                        foreach (GameObject Do in StaticVariableField.textObj_list)
                        {
                            Destroy(Do);
                        }
                        StaticVariableField.textObj_list.Clear();
                        // After Clear, the shared list is also replaced with a new instance.
                        StaticVariableField.textObj_list = new List<GameObject>();
                    }
                    else if(!AssessmentMode.Assessment)
                    {
                        foreach (GameObject Do in StaticVariableField.textObj_list)
                        {
                            Destroy(Do);
                        }
                        StaticVariableField.textObj_list.Clear();
                        StaticVariableField.textObj_list = new List<GameObject>();

                        // The loop uses the length of DwellTime_flo_arr2 to bound both arrays.
                        for (int i = 0; i < StaticVariableField.DwellTime_flo_arr2.Length; i++)
                        {
                            StaticVariableField.DwellTime_flo_arr2[i] = 0;
                            StaticVariableField.GazeDistance_flo_arr2[i] = 0;
                        }
                    }
                }

                // In the same frame that phase one sets isFadeout, this check still sees it true,
                // so the switch to fade-in happens on a later frame.
                if (fadeFlag == 1)
                {
                    if (!Fade_Controller.isFadeout)
                    {
                        Fade_Controller.isFadein = true;
                        // With fadeFlag back at 0, the next frame starts another fade-out if
                        // next_stage is still set and Drop_Counter is still the same multiple.
                        fadeFlag = 0;

                        New_Drop_Arrow.Press_Arrow = false;

                        DebugText.DebugBool_ResultImageCreate = false;
                        DebugText.DebugBool_ResultImageDestroy = false;
                        DebugText.DebugBool_NextSet = false;
                        DebugText.DebugString_Check_DropBtn = "";
                        DebugText.DebugString_Check_NewDropDownArrow = "";

                        Debug.Log("Respawn");
                    }
                }
            }
        }
    }
}
