/*
 * Shows an on-screen debug panel that Right Ctrl + Right Shift + D toggles, listing static state
 * from other classes. The public static DebugBool_ and DebugString_ fields are a shared board that
 * other scripts write to and this panel reads. Update also counts how often
 * New_Drop_Arrow.Panel_Num changes. The text is rebuilt every frame, but only while the panel is
 * visible.
 */
using UnityEngine;
using TMPro;

public class DebugText : MonoBehaviour
{
    [SerializeField]
    GameObject debugBackground_obj;
    [SerializeField]
    GameObject debugText_obj;
    TMP_Text debugText_txt;

    /// <summary>
    /// Starts false, and the key combination flips it together with the background's active state,
    /// so the two stay in step.
    /// </summary>
    bool debug_bool;
    int saveint_NewDropArrow_Panel_Num;
    int debugCounter_DropBtn_Panel_Count_for_Next;

    public static bool DebugBool_ResultImageDestroy;
    public static bool DebugBool_ResultImageCreate;
    public static bool DebugBool_NextSet;
    public static bool DebugBool_displayGazedata;
    public static bool DebugBool_resetExecution;
    public static string DebugString_Check_NewDropDownArrow;
    public static string DebugString_Check_DropBtn;
    public static string DebugString_Check_ColliderName;

    // Start is called before the first frame update
    void Start()
    {
        debug_bool = false;

        debugText_txt = debugText_obj.GetComponent<TMP_Text>();

        // Start clears these shared fields, so any value another script wrote before this Start
        // ran is lost.
        DebugBool_ResultImageCreate = false;
        DebugBool_ResultImageDestroy = false;
        DebugBool_NextSet = false;
        DebugBool_displayGazedata = false;
        DebugBool_resetExecution = false;

        DebugString_Check_NewDropDownArrow = "";
        DebugString_Check_DropBtn = "";
        DebugString_Check_ColliderName = "";


        // Taking a snapshot here keeps the starting value from counting as a change on the first
        // frame.
        saveint_NewDropArrow_Panel_Num = New_Drop_Arrow.Panel_Num;
        debugCounter_DropBtn_Panel_Count_for_Next = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //デバッグ画面表示
        if (Input.GetKey(KeyCode.RightControl) && Input.GetKey(KeyCode.RightShift) && Input.GetKeyDown(KeyCode.D))
        {
            if (debug_bool)
            {
                debug_bool = false;
                debugBackground_obj.SetActive(false);
            }
            else
            {
                debug_bool = true;
                debugBackground_obj.SetActive(true);
            }
        }

        // Only one change is counted per frame, even if Panel_Num changed more than once within
        // that frame.
        if (saveint_NewDropArrow_Panel_Num != New_Drop_Arrow.Panel_Num)
        {
            debugCounter_DropBtn_Panel_Count_for_Next++;

            saveint_NewDropArrow_Panel_Num = New_Drop_Arrow.Panel_Num;
        }


        // While the panel is hidden, the text is not rebuilt and keeps its last values until the
        // panel is shown again.
        if (debug_bool)
        {
            DisplayDebug();
        }
    }

    /// <summary>
    /// デバッグ画面表示関数
    /// </summary>
    void DisplayDebug()
    {
        // With integer operands, the fourth line is the ceiling of Target_Total / Panel_Max. For
        // example, 7 and 3 give (7 + 2) / 3 = 3.
        debugText_txt.text = "StaticVariableField.NextBool : " + StaticVariableField.NextBool
        + "\nDropBtn.Panel_Count_for_Next : " + New_Drop_Arrow.Panel_Num
        + "\nNew_Drop_Arrow.Press_Arrow : " + New_Drop_Arrow.Press_Arrow
        + "\n謎の数式 1 or not　: " + (shateki_manege.Target_Total + (Create_Panel.Panel_Max - 1)) / Create_Panel.Panel_Max
        + "\nImageCreate : " + DebugBool_ResultImageCreate
        + "\nImageDestroy : " + DebugBool_ResultImageDestroy
        + "\nNew_Drop_Arrow : " + DebugString_Check_NewDropDownArrow
        + "\nDrop_Btn : " + DebugString_Check_DropBtn
        + "\nDebugCounter : " + debugCounter_DropBtn_Panel_Count_for_Next
        + "\nNextStage : " + Drop_Btn.next_stage
        + "\nPanelNum : " + New_Drop_Arrow.Panel_Num
        + "\nNextSet : " + DebugBool_NextSet
        + "\nColliderName : " + DebugString_Check_ColliderName
        + "\ndisplayGazedata : " + DebugBool_displayGazedata
        + "\nshateki_manege.DropCounter_for_Circle : " + shateki_manege.DropCounter_for_Circle
        + "\nCreate_Panel.FileCount : " + Create_Panel.FileCount
        + "\nCreate_Panel.Panel_Max : " + Create_Panel.Panel_Max
        + "\nResetExecution : " + DebugBool_resetExecution
        + "\nshateki_manege.GazeView_Flag : " + shateki_manege.GazeView_Flag
        + "\nStaticVariableField.NextBool : " + StaticVariableField.NextBool;

    }
}
