/*
 * Judges a shot at one answer panel in the panel game mode. GetImageName gives the panel its image
 * name and slot position. Hit then looks up the expected name for that slot in the static answer
 * tables of UseImageSelectManager, picking the table by Num_Of_Panels.NOP and, except for the
 * fifteen-panel table, the row by shateki_manege.Set_Counter. A match plays the correct feedback
 * through the FalsehoodImageControl on the canvas and latches the panel as solved; a mismatch
 * plays the incorrect feedback.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelObjectContorol : MonoBehaviour
{
    /// <summary>
    /// Both sound sources and the feedback image are found by name in Start, so those scene objects
    /// must exist when this panel starts.
    /// </summary>
    AudioSource correctSE;
    AudioSource inCorrectSE;

    GameObject falsehoodImage;

    /// <summary>
    /// Latches to true after the first correct hit; from then on every Hit on this panel does
    /// nothing.
    /// </summary>
    [SerializeField]
    private bool correct;
    /// <summary>
    /// Set during a Hit when the answer row has at least one non-empty entry, and cleared again
    /// once that Hit has been judged.
    /// </summary>
    [SerializeField]
    private bool judge_TorF;

    /// <summary>
    /// Both are written only by GetImageName, so they keep their defaults, null and slot 0, until
    /// it is called.
    /// </summary>
    public string imageName { get; private set; }
    public int panelPosNum { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        correctSE = GameObject.Find("CorrectSE_for_Panel").GetComponent<AudioSource>();
        inCorrectSE = GameObject.Find("Incorrect_SE").GetComponent<AudioSource>();

        falsehoodImage = GameObject.Find("Canvas/FalsehoodImage");

        // Resets both flags when the panel starts, overriding any serialized inspector values.
        correct = false;
        judge_TorF = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Hit()
    {
        // Hits in any other shooting mode are ignored.
        if(TitleManager.Shateki_mode == "Panel_Mode") 
        {
            int num = Num_Of_Panels.NOP;
            // NOP 0 to 4 select the fifteen-, nine-, four-, three- and two-panel tables in that
            // order. Any other value matches no case, and the hit is ignored.
            switch (num)
            {
                case 0:
                    // The fifteen-panel table is always read at row 0, whatever Set_Counter holds.
                    for (int i = 0; i < 15; i++)
                    {
                        // This only checks whether the row has any answer at all. An all-empty row
                        // leaves judge_TorF false, so the hit plays no sound.
                        if (UseImageSelectManager.CorrectImageName_FifteenPanels[0][i] != "" && correct == false)
                        {
                            judge_TorF = true;
                        }
                    }
                    if (judge_TorF == true && correct == false)
                    {
                        // Compares the expected name for this panel's slot with the name this
                        // panel was given.
                        if (UseImageSelectManager.CorrectImageName_FifteenPanels[0][panelPosNum] == imageName)
                        {
                            falsehoodImage.GetComponent<FalsehoodImageControl>().Correct(correctSE);
                            correct = true;
                        }
                        else
                        {
                            falsehoodImage.GetComponent<FalsehoodImageControl>().Incorrect(inCorrectSE);
                        }
                        judge_TorF = false;
                    }
                    break;

                case 1:
                    for (int i = 0; i < 9; i++)
                    {
                        // Set_Counter is one-based here, so the row is Set_Counter - 1. Example:
                        // in set 2 of the nine-panel layout, a panel at slot 4 compares
                        // CorrectImageName_NinePanels[1][4] with its imageName.
                        if (UseImageSelectManager.CorrectImageName_NinePanels[shateki_manege.Set_Counter - 1][i] != "" && correct == false)
                        {
                            judge_TorF = true;
                        }
                    }
                    if (judge_TorF == true && correct == false)
                    {
                        if (UseImageSelectManager.CorrectImageName_NinePanels[shateki_manege.Set_Counter - 1][panelPosNum] == imageName)
                        {
                            falsehoodImage.GetComponent<FalsehoodImageControl>().Correct(correctSE);
                            correct = true;
                        }
                        else
                        {
                            falsehoodImage.GetComponent<FalsehoodImageControl>().Incorrect(inCorrectSE);
                        }
                        judge_TorF = false;
                    }
                    break;

                case 2:
                    // Same check as the nine-panel case, over the four slots of the current set's
                    // row.
                    for (int i = 0; i < 4; i++)
                    {
                        if (UseImageSelectManager.CorrectImageName_FourPanels[shateki_manege.Set_Counter - 1][i] != "" && correct == false)
                        {
                            judge_TorF = true;
                        }
                    }
                    if (judge_TorF == true && correct == false)
                    {
                        if (UseImageSelectManager.CorrectImageName_FourPanels[shateki_manege.Set_Counter - 1][panelPosNum] == imageName)
                        {
                            falsehoodImage.GetComponent<FalsehoodImageControl>().Correct(correctSE);
                            correct = true;
                        }
                        else
                        {
                            falsehoodImage.GetComponent<FalsehoodImageControl>().Incorrect(inCorrectSE);
                        }
                        judge_TorF = false;
                    }
                    break;

                case 3:
                    // These logs read the slot before the loop runs, printing the expected name,
                    // the row index and the slot.
                    Debug.Log("UseImageSelectManager : " + UseImageSelectManager.CorrectImageName_ThreePanels[shateki_manege.Set_Counter - 1][panelPosNum]);
                    Debug.Log("shateki_manege.Set_Counter - 1" + (shateki_manege.Set_Counter - 1));
                    Debug.Log("panelPosNum" + panelPosNum);
                    for (int i = 0; i < 3; i++)
                    {
                        if (UseImageSelectManager.CorrectImageName_ThreePanels[shateki_manege.Set_Counter - 1][i] != "" && correct == false)
                        {
                            judge_TorF = true;
                        }
                    }
                    if (judge_TorF == true && correct == false)
                    {
                        if (UseImageSelectManager.CorrectImageName_ThreePanels[shateki_manege.Set_Counter - 1][panelPosNum] == imageName)
                        {
                            falsehoodImage.GetComponent<FalsehoodImageControl>().Correct(correctSE);
                            correct = true;
                        }
                        else
                        {
                            falsehoodImage.GetComponent<FalsehoodImageControl>().Incorrect(inCorrectSE);
                        }
                        judge_TorF = false;
                    }
                    break;

                case 4:
                    Debug.Log("UseImageSelectManager : " + UseImageSelectManager.CorrectImageName_TwoPanels[shateki_manege.Set_Counter - 1][panelPosNum]);
                    Debug.Log("shateki_manege.Set_Counter - 1" + (shateki_manege.Set_Counter - 1));
                    Debug.Log("panelPosNum" + panelPosNum);
                    for (int i = 0; i < 2; i++)
                    {
                        if (UseImageSelectManager.CorrectImageName_TwoPanels[shateki_manege.Set_Counter - 1][i] != "" && correct == false)
                        {
                            judge_TorF = true;
                        }
                    }
                    if (judge_TorF == true && correct == false)
                    {
                        if (UseImageSelectManager.CorrectImageName_TwoPanels[shateki_manege.Set_Counter - 1][panelPosNum] == imageName)
                        {
                            falsehoodImage.GetComponent<FalsehoodImageControl>().Correct(correctSE);
                            correct = true;
                        }
                        else
                        {
                            falsehoodImage.GetComponent<FalsehoodImageControl>().Incorrect(inCorrectSE);
                        }
                        judge_TorF = false;
                    }
                    break;
            }

        }
    }

    /// <summary>
    /// Must run before Hit can judge anything. It stores the image name given to this panel and its
    /// zero-based slot, which Hit uses as the column in the answer tables.
    /// </summary>
    public void GetImageName(string s, int num)
    {
        imageName = s;
        panelPosNum = num;
        Debug.Log("ImageName: " + imageName);
    }
}
