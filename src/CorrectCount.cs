/*
 * Shows a running score in this object's Text. Start zeroes the count and shows the label only in
 * "Panel_Mode" with a panel count of 1 to 4. TextUpdate adds the given amount, which may be
 * negative, and redraws the label.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 正解数の制御
/// </summary>
public class CorrectCount : MonoBehaviour {

    private Text correctCount;
    private int count;

	void Start () {
        this.correctCount = GetComponent<Text>();
        this.count = 0;     //初期値

        if (TitleManager.Shateki_mode == "Panel_Mode")
        {
            if (Num_Of_Panels.NOP == 4 || Num_Of_Panels.NOP == 3 || Num_Of_Panels.NOP == 2 || Num_Of_Panels.NOP == 1)
            {
                this.correctCount.enabled = true;
                this.correctCount.text = "Score: " + count.ToString();
            }
        }
	}
	
	void Update () {
        
	}

    public void TextUpdate(int i) {
        this.count += i;
        this.correctCount.text = "Score: " + count.ToString();
    }
}
