/*
 * Keeps the trail on/off setting. Start loads the saved value into
 * StaticVariableField.GazeTrace_Flag, which GazeLinkLine_Create reads at the end of each reset,
 * and shows it through the button sprite, the cover over the colour settings and whether the
 * dropdown can be used. Each click flips the value, saves it, updates the same three visuals,
 * plays the select sound and restarts the trail reset so the new value takes effect.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GazeTraceBtn : MonoBehaviour
{
    [SerializeField]
     private Sprite OnBtnImage;
    //オフ状態のボタンの画像を取得する
    [SerializeField]
    private Sprite OffBtnImage;
    [SerializeField]
    private AudioSource SelectSE;
    //視線誘導のどっプダウンを格納する
    [SerializeField]
    private TMP_Dropdown dropdown;
    //ゲーム画面開始時に視線誘導の色を設定するために
    //視線誘導の色はの設定UIのカバーにするゲームオブジェクトを呼び出す
    [SerializeField]
    private GameObject coverImage_Obj;

    private Image thisBtn;

        //ゲームを開始したとき
    void Start()
    {
        thisBtn = GetComponent<Image>();
        //視線誘導がオンかオフかを保持する値にセーブしてあるデータを代入する
        StaticVariableField.GazeTrace_Flag = Convert.ToBoolean(SettingRepository.Load(SettingRepository.GeneralSetting.GazeTraceEnable));
        // Convert.ToBoolean accepts "True" or "False" in any letter case and returns false for
        // null; any other text throws FormatException.
        if (StaticVariableField.GazeTrace_Flag)
        {
            //視線誘導がオンの時はオンの時の画像・カバーを消す・ドロップダウンを消さないように同じ処理を行う
            thisBtn.sprite = OnBtnImage;
            coverImage_Obj.SetActive(false);
            dropdown.interactable = true;
        }
        else
        {
            thisBtn.sprite = OffBtnImage;
            coverImage_Obj.SetActive(true);
            dropdown.interactable = false;
        }
    }

    //クリック処理
    public void ClickedGazeTraceBtn()
    {
        //オンなどだったときにオフにする処理
        if (StaticVariableField.GazeTrace_Flag)
        {
            StaticVariableField.GazeTrace_Flag = false;
            SettingRepository.Save(SettingRepository.GeneralSetting.GazeTraceEnable, StaticVariableField.GazeTrace_Flag.ToString());
            thisBtn.sprite = OffBtnImage;
            Debug.Log("Trace : OFF");
            coverImage_Obj.SetActive(true);
            dropdown.interactable = false;
        }
        //逆にオフのときにオンにする処理
        else
        {
            StaticVariableField.GazeTrace_Flag = true;
            SettingRepository.Save(SettingRepository.GeneralSetting.GazeTraceEnable, StaticVariableField.GazeTrace_Flag.ToString());
            thisBtn.sprite = OnBtnImage;
            coverImage_Obj.SetActive(false);
            dropdown.interactable = true;
            Debug.Log("Trace : ON");
        }
        SelectSE.PlayOneShot(SelectSE.clip);
        // The reset clears all trail segments and reads the saved flag back after its pause.
        FindObjectOfType<GazeLinkLine_Create>().StateReset_Method();
    }
}
