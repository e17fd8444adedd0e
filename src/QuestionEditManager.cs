/*
 * Lets the user edit the question for one stage of one panel layout in a legacy UI InputField.
 * Each PanelN_StageM handler passes a layout key, a stage index and the field text to
 * MakeSCVForUseImage.QuestionChange, then asks the canvas's InputFieldUpdate to refresh. Update
 * marks TitleManager.IsFocused while the field has focus, and refreshes whenever the displayed
 * child Text changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestionEditManager : MonoBehaviour
{     

    MakeSCVForUseImage makeSCV;

    InputField inputField;
    Text inputFieldText;

    /// <summary>
    /// True while the field is not focused, which lets Update clear TitleManager.IsFocused once, on
    /// the frame focus is lost, instead of every frame.
    /// </summary>
    bool exitFocus;

    /// <summary>
    /// Last text seen in the child Text object. Update notices a change in the shown text by
    /// comparing against it.
    /// </summary>
    string debugString;

    string str;

    InputFieldUpdate InputFieldUpdate;

    void Awake()
    {
        // Looked up in Awake, so the reference is set before any Start runs.
        InputFieldUpdate = GameObject.Find("ImageSelectCanvas").GetComponent<InputFieldUpdate>();

    }
    void Start()
    {
        makeSCV = GameObject.Find("ImageSelectCanvas").GetComponent<MakeSCVForUseImage>();

        inputTextChildren = new List<Text>();
        inputField = this.GetComponent<InputField>();
        // The field's text component must sit on a direct child named exactly "Text".
        inputFieldText = gameObject.transform.Find("Text").gameObject.GetComponent<Text>();
        exitFocus = true;

        // GetComponentsInChildren includes this object itself, so its own Text, if it has one, is
        // collected too.
        foreach (Transform t in GetComponentsInChildren<Transform>())
        {
            if (t.GetComponent<Text>() != null)
            {
                inputTextChildren.Add(t.GetComponent<Text>());
            }
        }

        mesh = new Mesh();

        debugString = inputFieldText.text;

    }

    void Update()
    {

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

        // Refreshes first, then writes the field's own text into the child Text and records it.
        // The change is handled once, and the next frame compares against the new value.
        if (inputFieldText.text != debugString)
        {
            UpdateText();
            inputFieldText.text = inputField.text;

            debugString = inputFieldText.text;
        }
    }

    public Font font;

    Mesh mesh;

    List<Text> inputTextChildren;

    private void UpdateText()
    {

        InputFieldUpdate.TextUpdate();

        Debug.Log("UpdateText");
    }


    public void FontUpdate()
    {
        UpdateText(); 
    }


    /// <summary>
    /// StageM passes index M - 1, so Stage1 to Stage5 map to 0 to 4, here with the layout key
    /// "2Panel". Each handler hands the question on before calling UpdateText.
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
    /// Same pattern for the three-panel layout, key "3Panel".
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
    /// Four-panel layout, key "4Panel", stages 0 to 4.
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
    /// Nine-panel layout, key "9Panel".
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
    /// Fifteen-panel layout, key "15Panel". For example, Panel15_Stage3 calls
    /// QuestionChange("15Panel", 2, text).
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
