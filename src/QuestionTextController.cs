/*
 * Shows the question text for the current set in panel mode and lets the user resize its box.
 * Start loads the question chosen by Num_Of_Panels.NOP and shateki_manege.Set_Counter. Update
 * hides the text during a fade out; on the fade in after Set_Counter has moved on, it rebuilds the
 * panels through Create_Panel and loads the next question. Bonus stages blank the text. The quote
 * and minus keys step the box height through TextSize, and the shortcut label shows the current
 * level.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class QuestionTextController : MonoBehaviour
{
    [SerializeField]
    private Create_Panel create_Panel;

    [SerializeField]
    private Text shortcutText;

    /// <summary>
    /// Keeps a height level from 1 to 10, starting at 5, and maps it to the RectTransform height
    /// while restoring the stored anchored position.
    /// </summary>
    public class TextSize
    {
        const int Max_Level = 10;
        const int Min_Level = 1;

        RectTransform text_Transform;
        int this_Level = 5;
        Vector3 anchor_Postion;

        public TextSize(RectTransform text_transform)
        {
            text_Transform = text_transform;

            // Captured once here and reassigned after every height change, so any change made to
            // anchoredPosition elsewhere is undone at the next resize.
            anchor_Postion = text_Transform.anchoredPosition;

            float height = LevelToScall(this_Level);

            text_Transform.sizeDelta = new Vector2(text_Transform.sizeDelta.x, height);
            text_Transform.anchoredPosition = anchor_Postion;
        }

        public void SizeUp()
        {
            // Clamping keeps the level within 1 to 10, so a press past either end leaves the
            // height unchanged.
            this_Level = Mathf.Clamp(this_Level + 1, Min_Level, Max_Level);

            float height = LevelToScall(this_Level);

            text_Transform.sizeDelta = new Vector2(text_Transform.sizeDelta.x, height);
            text_Transform.anchoredPosition = anchor_Postion;
        }

        public void SizeDown()
        {
            this_Level = Mathf.Clamp(this_Level - 1, Min_Level, Max_Level);

            float height = LevelToScall(this_Level);

            text_Transform.sizeDelta = new Vector2(text_Transform.sizeDelta.x, height);
            text_Transform.anchoredPosition = anchor_Postion;
        }

        private float LevelToScall(int level)
        {
            float A = 15f;
            float B = 50f;

            // Height is 15 per level plus 50: level 5 gives 125, and levels 1 to 10 give 65 to
            // 200.
            float size = level * A + B;

            return size;
        }

        public int This_Level
        {
            get { return this_Level; }
        }
    }


    TextSize textSize;



    TextMeshProUGUI thisText;

    bool textEnabled;

    bool textChange;

    /// <summary>
    /// Set counter whose question is currently shown. A fade in loads a new question only when
    /// shateki_manege.Set_Counter differs from it.
    /// </summary>
    int setCounter;

    // Start is called before the first frame update
    void Start()
    {
        thisText = GetComponent<TextMeshProUGUI>();

        textSize = new TextSize(GetComponent<RectTransform>());

        textChange = false;

        setCounter = shateki_manege.Set_Counter;

        

        // Outside Panel_Mode textEnabled stays false, so Update neither hides nor reloads the
        // text.
        if (TitleManager.Shateki_mode == "Panel_Mode")
        {
            textEnabled = true;

            switch (Num_Of_Panels.NOP)
            {
                case 0:
                    // Set_Counter is one-based here, so set 1 reads index 0 of the chosen question
                    // array. NOP 5 reads the one-panel array.
                    thisText.text = UseImageSelectManager.Question_FifteenPanels[shateki_manege.Set_Counter - 1];
                    break;
                case 1:
                    thisText.text = UseImageSelectManager.Question_NinePanels[shateki_manege.Set_Counter - 1];
                    break;
                case 2:
                    thisText.text = UseImageSelectManager.Question_FourPanels[shateki_manege.Set_Counter - 1];
                    break;
                case 3:
                    thisText.text = UseImageSelectManager.Question_ThreePanels[shateki_manege.Set_Counter - 1];
                    break;
                case 4:
                    thisText.text = UseImageSelectManager.Question_TwoPanels[shateki_manege.Set_Counter - 1];
                    break;
                case 5:
                    thisText.text = UseImageSelectManager.Question_OnePanels[shateki_manege.Set_Counter - 1];
                    break;
            }
        }
        
        SetShortCutText();
    }

    // Update is called once per frame
    void Update()
    {
        if (textEnabled && shateki_manege.Bonus_Manege == 0)
        {
            if (Fade_Controller.isFadeout == true)
            {
                thisText.enabled = false;
            }

            // Runs once per new set: the counter is updated at the end of this block, so later
            // fade-in frames with the same set skip it.
            if (Fade_Controller.isFadein == true && setCounter != shateki_manege.Set_Counter)
            {
                thisText.enabled = true;


                // Panels are rebuilt before the text changes, both for the set now held in
                // Set_Counter.
                create_Panel.CreatePanels();

                switch (Num_Of_Panels.NOP)
                {
                    case 0:
                        thisText.text = UseImageSelectManager.Question_FifteenPanels[shateki_manege.Set_Counter - 1];
                        break;
                    case 1:
                        thisText.text = UseImageSelectManager.Question_NinePanels[shateki_manege.Set_Counter - 1];
                        break;
                    case 2:
                        thisText.text = UseImageSelectManager.Question_FourPanels[shateki_manege.Set_Counter - 1];
                        break;
                    case 3:
                        thisText.text = UseImageSelectManager.Question_ThreePanels[shateki_manege.Set_Counter - 1];
                        break;
                    case 4:
                        thisText.text = UseImageSelectManager.Question_TwoPanels[shateki_manege.Set_Counter - 1];
                        break;
                    case 5:
                        thisText.text = UseImageSelectManager.Question_OnePanels[shateki_manege.Set_Counter - 1];
                        break;
                }


                setCounter = shateki_manege.Set_Counter;


            }
            else if (Fade_Controller.isFadein == false && textChange == true)
            {
                textChange = false;
            }

        }
        else if (shateki_manege.Bonus_Manege != 0)
        {
            // During a bonus stage the question is blanked on every frame, whatever the mode.
            thisText.text = "";
        }


        // Quote enlarges and minus shrinks the box, and the shortcut label is refreshed after each
        // step.
        if (Input.GetKeyDown(KeyCode.Quote))
        {
            textSize.SizeUp();
            SetShortCutText();
        }
        else if (Input.GetKeyDown(KeyCode.Minus))
        {
            textSize.SizeDown();
            SetShortCutText();
        }


    }

    private void SetShortCutText()
    {
        string StrText =  shortcutText.GetComponent<Translation_Text>().Get_Text();
        // Formats the translated label and the level as "label: level"; for example, level 6 ends
        // the label with ": 6".
        shortcutText.text = string.Format("{0}: {1}",StrText, textSize.This_Level);
    }
}
