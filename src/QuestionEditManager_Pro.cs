/*
 * TextMeshPro counterpart of the question editor. Each PanelN_StageM handler sends a layout key, a
 * zero-based stage index and the TMP_InputField text to MakeSCVForUseImage.QuestionChange. Update
 * sets TitleManager.IsFocused while the field has focus and clears it once when focus leaves.
 * Besides the two-, three-, four-, nine- and fifteen-panel layouts, it also covers a one-panel
 * layout and a one-panel movie layout.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class QuestionEditManager_Pro : MonoBehaviour
{

    MakeSCVForUseImage makeSCV;

    TMP_InputField inputField;

    /// <summary>
    /// True while the field is unfocused. The pair of checks in Update uses it to clear
    /// TitleManager.IsFocused only on the frame focus is lost.
    /// </summary>
    bool exitFocus;

    string debugString;

    string str;

    InputFieldUpdate InputFieldUpdate;

    void Awake()
    {
        // Fetched in Awake, so the reference exists before any Start in the scene runs.
        InputFieldUpdate = GameObject.Find("ImageSelectCanvas").GetComponent<InputFieldUpdate>();

    }
    void Start()
    {
        // The editor and the field are both resolved in Start, and every stage handler below uses
        // both of them, so no handler may run before Start has.
        makeSCV = GameObject.Find("ImageSelectCanvas").GetComponent<MakeSCVForUseImage>();

        inputTextChildren = new List<Text>();
        inputField = this.GetComponent<TMP_InputField>();
        
        exitFocus = true;

        // Collects legacy Text components from this object and its children, this object included.
        foreach (Transform t in GetComponentsInChildren<Transform>())
        {
            if (t.GetComponent<Text>() != null)
            {
                inputTextChildren.Add(t.GetComponent<Text>());
            }
        }

        mesh = new Mesh();

    }

    void Update()
    {

        // A focused field sets the flag on every frame; it is cleared only by the edge check
        // below.
        if (inputField.isFocused)
        {
            TitleManager.IsFocused = true;
            exitFocus = false;
        }

        // When the field loses the focus, the shortcut keys are released again.
        if (!exitFocus && !inputField.isFocused)
        {
            TitleManager.IsFocused = false;
            exitFocus = true;
        }

    }

    Mesh mesh;

    List<Text> inputTextChildren;

    private void UpdateText()
    {
    }


    /// <summary>
    /// Forwards to UpdateText, the same call each stage handler makes after passing its question
    /// on.
    /// </summary>
    public void FontUpdate()
    {
        UpdateText();
    }

    /// <summary>
    /// One-panel layout: StageM sends index M - 1 with key "1Panel", so Stage1 writes stage 0 and
    /// Stage5 writes stage 4.
    /// </summary>
    public void Panel1_Stage1()
    {
        makeSCV.QuestionChange("1Panel", 0, inputField.text);
        UpdateText();
    }
    public void Panel1_Stage2()
    {

        makeSCV.QuestionChange("1Panel", 1, inputField.text);
        UpdateText();
    }
    public void Panel1_Stage3()
    {

        makeSCV.QuestionChange("1Panel", 2, inputField.text);
        UpdateText();
    }
    public void Panel1_Stage4()
    {

        makeSCV.QuestionChange("1Panel", 3, inputField.text);
        UpdateText();
    }
    public void Panel1_Stage5()
    {

        makeSCV.QuestionChange("1Panel", 4, inputField.text);
        UpdateText();
    }


    /// <summary>
    /// One-panel movie questions use their own key, "1Panel_Movie", so they are passed separately
    /// from the "1Panel" stages with the same indices.
    /// </summary>
    public void Panel1_Movie_Stage1()
    {
        makeSCV.QuestionChange("1Panel_Movie", 0, inputField.text);
        UpdateText();
    }
    public void Panel1_Movie_Stage2()
    {

        makeSCV.QuestionChange("1Panel_Movie", 1, inputField.text);
        UpdateText();
    }
    public void Panel1_Movie_Stage3()
    {

        makeSCV.QuestionChange("1Panel_Movie", 2, inputField.text);
        UpdateText();
    }
    public void Panel1_Movie_Stage4()
    {

        makeSCV.QuestionChange("1Panel_Movie", 3, inputField.text);
        UpdateText();
    }
    public void Panel1_Movie_Stage5()
    {

        makeSCV.QuestionChange("1Panel_Movie", 4, inputField.text);
        UpdateText();
    }


    /// <summary>
    /// Two-panel layout, key "2Panel", indices 0 to 4.
    /// </summary>
    public void Panel2_Stage1()
    {
        makeSCV.QuestionChange("2Panel", 0, inputField.text);
        UpdateText();
    }
    public void Panel2_Stage2()
    {
        makeSCV.QuestionChange("2Panel", 1, inputField.text);
        UpdateText();
    }
    public void Panel2_Stage3()
    {
        makeSCV.QuestionChange("2Panel", 2, inputField.text);
        UpdateText();
    }
    public void Panel2_Stage4()
    {
        makeSCV.QuestionChange("2Panel", 3, inputField.text);
        UpdateText();
    }
    public void Panel2_Stage5()
    {
        makeSCV.QuestionChange("2Panel", 4, inputField.text);
        UpdateText();
    }

    /// <summary>
    /// Three-panel layout, key "3Panel".
    /// </summary>
    public void Panel3_Stage1()
    {
        makeSCV.QuestionChange("3Panel", 0, inputField.text);
        UpdateText();
    }
    public void Panel3_Stage2()
    {
        makeSCV.QuestionChange("3Panel", 1, inputField.text);
        UpdateText();
    }
    public void Panel3_Stage3()
    {

        makeSCV.QuestionChange("3Panel", 2, inputField.text);
        UpdateText();
    }
    public void Panel3_Stage4()
    {
        makeSCV.QuestionChange("3Panel", 3, inputField.text);
        UpdateText();
    }
    public void Panel3_Stage5()
    {
        makeSCV.QuestionChange("3Panel", 4, inputField.text);
        UpdateText();
    }

    /// <summary>
    /// Four-panel layout, key "4Panel".
    /// </summary>
    public void Panel4_Stage1()
    {
        makeSCV.QuestionChange("4Panel", 0, inputField.text);
        UpdateText();
    }
    public void Panel4_Stage2()
    {

        makeSCV.QuestionChange("4Panel", 1, inputField.text);
        UpdateText();
    }
    public void Panel4_Stage3()
    {

        makeSCV.QuestionChange("4Panel", 2, inputField.text);
        UpdateText();
    }
    public void Panel4_Stage4()
    {

        makeSCV.QuestionChange("4Panel", 3, inputField.text);
        UpdateText();
    }
    public void Panel4_Stage5()
    {

        makeSCV.QuestionChange("4Panel", 4, inputField.text);
        UpdateText();
    }

    /// <summary>
    /// Nine-panel layout, key "9Panel". For example, Panel9_Stage4 calls QuestionChange("9Panel",
    /// 3, text).
    /// </summary>
    public void Panel9_Stage1()
    {
        makeSCV.QuestionChange("9Panel", 0, inputField.text);
        UpdateText();
    }
    public void Panel9_Stage2()
    {

        makeSCV.QuestionChange("9Panel", 1, inputField.text);
        UpdateText();
    }
    public void Panel9_Stage3()
    {

        makeSCV.QuestionChange("9Panel", 2, inputField.text);
        UpdateText();
    }
    public void Panel9_Stage4()
    {

        makeSCV.QuestionChange("9Panel", 3, inputField.text);
        UpdateText();
    }
    public void Panel9_Stage5()
    {

        makeSCV.QuestionChange("9Panel", 4, inputField.text);
        UpdateText();
    }


    /// <summary>
    /// Fifteen-panel layout, key "15Panel". Like every handler above, each one calls UpdateText
    /// after the change.
    /// </summary>
    public void Panel15_Stage1()
    {
        makeSCV.QuestionChange("15Panel", 0, inputField.text);
        UpdateText();
    }
    public void Panel15_Stage2()
    {

        makeSCV.QuestionChange("15Panel", 1, inputField.text);
        UpdateText();
    }
    public void Panel15_Stage3()
    {

        makeSCV.QuestionChange("15Panel", 2, inputField.text);
        UpdateText();
    }
    public void Panel15_Stage4()
    {

        makeSCV.QuestionChange("15Panel", 3, inputField.text);
        UpdateText();
    }
    public void Panel15_Stage5()
    {

        makeSCV.QuestionChange("15Panel", 4, inputField.text);
        UpdateText();
    }

}
