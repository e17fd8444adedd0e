/*
 * Keeps a per-player on/off assessment flag in the static Assessment field and mirrors it on a
 * button sprite and a text label. The flag is stored through SaveGame under the key plus the
 * player name. Start loads the flag for LoadSaveData.PlayerName_str. The first Update then arms
 * the start flag, so CheckedAssessmentMode, called from the UI, flips and saves the flag only
 * after that frame and only when TitleManager.Shateki_mode is Panel_Mode.
 */
using BayatGames.SaveGameFree;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// 前提
// 文字列で始める、の部分でボタンの判定をONfalse、OFFtrueにして
// スタートボタンが押された時にstarttargetmodeによって個別で分別
// TATEまたはYOKOここを同一スクリプトで
public class AssessmentMode : MonoBehaviour
{
    private bool start = false;                     //起動時に判定が入らないようにする為開始フラグ追加

    [SerializeField] private Sprite OnBtnImage;             //assesment=ONの場合のsprite
    [SerializeField] private Sprite OffBtnImage;            //assecement=OFFの場合のsprite
    [SerializeField] private AudioSource SelectSE;          //SEの作動の為の配置(ボタンで操作)
    [SerializeField] private Image ON_OFF_Button;           //セッションで縦横判定があった場合にFalseにして使用不許可処理用。
    [SerializeField] private TextMeshProUGUI depend_text;   //文章Onoffを表示させる為のTMPGUI
    /// <summary>
    /// Shared with other scripts; it is read and written here and is false when no save exists.
    /// </summary>
    public static bool Assessment;
    private Toggle toggle;
    const string key = "AssesmentMode";         //var格納用
    private static string name;                 //名称変更用

    public void CheckedAssessmentMode()
    {
        if (start == true)                      //何もしないで起動した時に1時的に押されたことになって(ON/OFF)取得することを踏みとどまる処理
        {
            if (TitleManager.Shateki_mode == "Panel_Mode")
            {
                //もし、チェック(Assesment)だったら、2D割り当ての画像にする(2D)
                //そうでないなら、AsessmentをFalseにしてsprateをOFFに設定してデバッグに出力。(とりあえずのオフ、なのでUItext)
                if (Assessment)
                {
                    Assessment = false;
                    ON_OFF_Button.sprite = OffBtnImage;
                    depend_text.text = "Assessment : OFF";
                    Debug.Log("Assessment : OFF");
                }
                else if (Assessment == false)
                {
                    Assessment = true;
                    ON_OFF_Button.sprite = OnBtnImage;
                    depend_text.text = "Assessment : ON";
                    Debug.Log("Assessment : ON");
                }
                // The key joins the constant and the player name, so a player named P1 is stored
                // under AssesmentModeP1 and each player keeps a separate setting.
                SaveGame.Save<bool>(key + name, Assessment);
            }

        }
        // This sits outside both checks, so the select sound plays even when the press changes
        // nothing.
        SelectSE.PlayOneShot(SelectSE.clip);        //ボタン押すたびに効果音入らないようにするにはネスト抜けたここで入れて下さい。
    }
    // Start is called before the first frame update
    void Start()
    {
        name = LoadSaveData.PlayerName_str;
        LoadAssesmentMode(name);
        start = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (start == false)                         //最初のupdat起動時(ゲーム起動時同じ場合は読み込んできます)
        {
            start = true;
        }
    }
    /// <summary>
    /// This is public so the current player can be switched, and it also replaces the static name
    /// that later saves use.
    /// </summary>
    public void LoadAssesmentMode(string n)
    {
        name = n;
        // With no saved data this yields false, so a new player starts with assessment OFF.
        Assessment = SaveGame.Load<bool>(key + name, false);
        
        if (Assessment == false)
        {
            ON_OFF_Button.sprite = OffBtnImage;
            depend_text.text = "Assessment : OFF";
            Debug.Log("Assessment : OFF");
        }
        else
        {
            ON_OFF_Button.sprite = OnBtnImage;
            depend_text.text = "Assessment : ON";
            Debug.Log("Assessment : ON");
        }
        
    }
}
