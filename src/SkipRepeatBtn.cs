/*
 * Shows and grays out the Skip and Repeat buttons of the gaze playback. Awake wires the click,
 * which for Skip raises SkipEyeTrace and for Repeat disables the button, and hides both buttons.
 * DisplayBtn shows them with only Skip clickable, EnabledBtn makes a button clickable again, and
 * SetInteractable keeps the clickable state and the gray tint in step.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 視線再生のSkipボタンとRepeatボタン。Skipボタンは押すと StaticVariableField.SkipEyeTrace を立てる。
/// Repeatボタンは押すと再生が終わるまで押せなくなる。
/// </summary>
public class SkipRepeatBtn : MonoBehaviour
{
    //Skipボタンならtrue、Repeatボタンならfalse
    [SerializeField] private bool skipButton;

    private Button thisBtn;
    private Image thisImage;
    private Color onColor = new Color(1f, 1f, 1f);
    private Color offColor = new Color(0.3f, 0.3f, 0.3f);

    void Awake()
    {
        thisBtn = GetComponent<Button>();
        thisImage = GetComponent<Image>();

        if (skipButton)
        {
            // Skip only raises the shared flag and stays clickable.
            thisBtn.onClick.AddListener(() => StaticVariableField.SkipEyeTrace = true);
        }
        else
        {
            //Repeatボタンは押すと再生が終わるまで押せない
            thisBtn.onClick.AddListener(DisEnabledBtn);
        }

        //再生が始まるまでは表示しない
        thisImage.enabled = false;
        thisBtn.enabled = false;
    }

    /// <summary>
    /// 再生開始時に表示する。再生中に押せるのはSkipボタンだけ。
    /// </summary>
    public void DisplayBtn()
    {
        thisImage.enabled = true;
        thisBtn.enabled = true;
        // A Repeat button starts unclickable and gray here until EnabledBtn is called.
        SetInteractable(skipButton);
    }

    public void EnabledBtn()
    {
        SetInteractable(true);
    }

    public void DisEnabledBtn()
    {
        SetInteractable(false);
    }

    private void SetInteractable(bool interactable)
    {
        thisBtn.interactable = interactable;
        // A disabled button is tinted to 30% gray, so its state can be seen.
        thisImage.color = interactable ? onColor : offColor;
    }
}
