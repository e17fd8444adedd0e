/*
 * Drives the next-stage arrow button. Start uses the game mode and static flags to decide whether
 * the button is shown and whether gaze dwell can press it. Update hides the button while a gaze
 * trace runs and swaps its sprite to follow StaticVariableField.ArrowBtnState. Clicked plays the
 * select sound and forwards the press to New_Drop_Arrow.
 */
using UnityEngine;
using UnityEngine.UI;

public class PressNextArrow : MonoBehaviour
{
    New_Drop_Arrow new_Drop_Arrow;

    /// <summary>
    /// This and imageChangeBool record the last state applied, so Update changes the image or
    /// button only when the static value it watches flips, not on every frame.
    /// </summary>
    bool onceRead;

    Image thisImage;
    Button thisBtn;

    AudioSource selectSE;

    [SerializeField]
    Sprite nextImage;
    [SerializeField]
    Sprite nextHistImage;

    bool imageChangeBool;


    // Start is called before the first frame update
    void Start()
    {
        new_Drop_Arrow = GameObject.Find("Allmanege").GetComponent<New_Drop_Arrow>();
        onceRead = false;

        thisImage = GetComponent<Image>();
        thisBtn = GetComponent<Button>();

        selectSE = GameObject.Find("Select_SE").GetComponent<AudioSource>();

        imageChangeBool = false;

        // Resets the shared arrow state at scene start, so the button begins with nextHistImage.
        StaticVariableField.ArrowBtnState = false;

        thisImage.sprite = nextHistImage;

        // Hidden in Default mode, and in Panel_Mode when NOP is 0 outside assessment. A
        // deactivated object also stops running Update.
        if (TitleManager.Shateki_mode == "Default" || (TitleManager.Shateki_mode == "Panel_Mode" && Num_Of_Panels.NOP == 0 && !AssessmentMode.Assessment))
        {
            gameObject.SetActive(false);
        }

        if (!StaticVariableField.NextStageBtn_Enable_Flag)
        {
            gameObject.SetActive(false);
        }

        if (!StaticVariableField.NextStageBtn_Dwell_Flag)
        {
            GetComponent<OptionBtnControllerForGaze>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (StaticVariableField.GazeTraceRunning == true && !onceRead)
        {
            thisImage.enabled = false;
            thisBtn.enabled = false;
            onceRead = true;
        }
        else if (StaticVariableField.GazeTraceRunning == false && onceRead)
        {
            thisImage.enabled = true;
            thisBtn.enabled = true;
            onceRead = false;
        }

        if(StaticVariableField.ArrowBtnState && !imageChangeBool)
        {
            thisImage.sprite = nextImage;
            imageChangeBool = true;
        }
        else if(!StaticVariableField.ArrowBtnState && imageChangeBool)
        {
            thisImage.sprite = nextHistImage;
            imageChangeBool = false;
        }
    }

    public void Clicked()
    {
        selectSE.Play();
        new_Drop_Arrow.PressArrow();
    }
}
