/*
 * Shows the sprite that matches the panel count setting in Option_Manager.Panel_num. Start sets it
 * once, and Update then polls that static value each frame so the image follows any later change.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelModeImage : MonoBehaviour
{
    /// <summary>
    /// Needs at least six sprites: settings 0 to 4 use indices 4 down to 0 in reverse order, and
    /// setting 5 uses index 5.
    /// </summary>
    public Sprite[] PanelsImage;
    private Image thisImage;

    /// <summary>
    /// Holds the Panel_num value last applied, so Update reassigns the sprite only when the setting
    /// has changed.
    /// </summary>
    private int debugInt;

    void Start()
    {
        thisImage = GetComponent<Image>();
        // Example: Panel_num 1 selects PanelsImage[3]. A value outside 0 to 5 matches no case and
        // keeps the current sprite.
        switch (Option_Manager.Panel_num)
        {
            case 0:
                thisImage.sprite = PanelsImage[4];
                break;
            case 1:
                thisImage.sprite = PanelsImage[3];
                break;
            case 2:
                thisImage.sprite = PanelsImage[2];
                break;
            case 3:
                thisImage.sprite = PanelsImage[1];
                break;
            case 4:
                thisImage.sprite = PanelsImage[0];
                break;
            case 5:
                thisImage.sprite = PanelsImage[5];
                break;
        }

        debugInt = Option_Manager.Panel_num;
    }

    // Update is called once per frame
    void Update()
    {
        if (debugInt != Option_Manager.Panel_num)
        {
            // Same mapping as in Start, applied to the new value.
            switch (Option_Manager.Panel_num)
            {
                case 0:
                    thisImage.sprite = PanelsImage[4];
                    break;
                case 1:
                    thisImage.sprite = PanelsImage[3];
                    break;
                case 2:
                    thisImage.sprite = PanelsImage[2];
                    break;
                case 3:
                    thisImage.sprite = PanelsImage[1];
                    break;
                case 4:
                    thisImage.sprite = PanelsImage[0];
                    break;
                case 5:
                    thisImage.sprite = PanelsImage[5];
                    break;
            }

            debugInt = Option_Manager.Panel_num;
        }
    }
}
