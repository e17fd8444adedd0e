/*
 * Runs one shooting round and its optional bonus round. Awake and Start reset the public static
 * fields, which keep their values across scene loads and which other classes read and write. Start
 * then sets up the mode: "Default" has 16 targets and "Panel_Mode" moves the gun and camera. Each
 * frame, Update handles the hotkeys, counts down the 120 s limit and declares a clear once
 * Drop_Counter equals Target_Total. It then shows the result text and buttons. After a clear, the
 * Bonus_Manege switch steps the bonus round through setup, a 3-2-1 countdown, 60 s of play, a
 * finish message and a score tally.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems; //シーン遷移のために追加
using UnityEngine.SceneManagement; //シーン遷移のために追加
using UnityEngine.UI;
using BayatGames.SaveGameFree; //セーブ！
using System;
using System.Xml.Linq;
using UnityEngine.Video; //ビデオ
using TMPro; //TextMeshPro
/// <summary>
/// 射撃訓練（カスタムモード）に対して使用。ゲーム進行もこのクラスが扱う。
/// </summary>
public class shateki_manege : MonoBehaviour
{
    /// <summary>
    /// Timestamp text built once in Start in "MMdd_hhmmss" form. Log uses it in the debug CSV file
    /// name, so every Log call in one scene appends to the same file.
    /// </summary>
    private string start_Up_Time;
    public static List<float> Drop_Time; //落下時間リスト（落下時間の差分取得に使用）
    private List<float> difference_Time; //落下時間差分リスト
    public static float log_Timer; //csvログ用の時間取得
    //　↓的の位置
    public static float Target_x;
    public static float Target_y;
    public static float Target_z;

    public static bool B_launch_flg; //　サブモードの弾丸を発射しているか

    public static bool Gauge_seeflg;

    public static bool SwitchMode;

    public static bool Fire_trigger; //邪魔判定の有効無効を格納する変数

    public static bool add_count; //目線のカメラに追加してるかどうか

    private GameObject[] tageobjects; // 演習場上の的が全て入る配列
    public static int item_cnt; //タグで指定した的の数（Switch_boxが除かれる）

    public static bool GazeView_Flag; //目線描画に関するフラグ

    public static int tage_count; //タグで指定した的オブジェクトを破壊した個数
    public static int Attack_count; //ボールに的が当たった数
    public static int Ball_type; //　射出するボールのタイプ指定

    public static int Mode; //　ゲームのモードを指定

    public static bool Canvas_enabled; //モニタリング中にCanvasが勝手に消えるので、対抗して消えたら出す変数
    public static int Drop_Counter; //（近）本体とスイッチに当たる毎にインクリ
    public static int Target_Total; //指定した的の総数

    public GameObject canvas1; //上キー押下で表示するキャンバス
    public GameObject canvas2; //Rキー押下で表示するキャンバス
    public GameObject canvas3; //sキー押下で表示するキャンバス
    public GameObject canvas4; //kキー押下で表示するキャンバス
    public AudioClip se;
    AudioSource audiosource;

    public static bool Bullet_interval; //　クールタイム

    public static bool Choose_Bullets; //　マニュアルメニュー中かどうか

    /// <summary>
    /// Bonus round state read by the switch in Update: 0 idle, 1 setup, 2 OK button, 3 countdown, 4
    /// play, 5 finish, 6 tally. This class assigns only 0 and 3 to 6; states 1 and 2 begin when the
    /// public static field is set from outside.
    /// </summary>
    public static int Bonus_Manege;

    /// <summary>
    /// Seconds left in the 60 s bonus play, recomputed in state 4 as 60 minus discount.
    /// </summary>
    float limit;
    int rand_num;
    int bonus_count;
    /// <summary>
    /// Seconds played in the main round. It stops advancing while the manual menu is open or once
    /// the round is cleared, and it becomes cleartime at the clear.
    /// </summary>
    float timer;

    public static int Clear_flg; //クリア判定用変数

    public static int Set_Counter; // 何セット目か

    /// <summary>
    /// Set true on the frame of the clear. It stops the main timer and keeps the result block
    /// running each frame; bonus setup sets it back to false.
    /// </summary>
    bool tage_flg;
    float cleartime; //的を何秒で破壊できたか
    float countdown_timer; //ボーナスモードでのカウントダウン
    /// <summary>
    /// Stopwatch shared by bonus states 3 to 6. The moves 3→4, 5→6 and the timeout path of 4→5
    /// reset it, so the next state times from zero.
    /// </summary>
    float discount;

    /// <summary>
    /// Keeps the fireworks trigger one-shot: it goes from 0 to 1 the first time the bonus count
    /// reaches 104.
    /// </summary>
    int fire_Works_Flag;
    public GameObject Canvas; //canvasを格納
    //以下、ゲーム進行に伴うフラグで用いる変数格納
    [SerializeField]
    GameObject cleartxt; //Cleartxtオブジェクトを格納
    [SerializeField]
    GameObject sakura; //桜を格納
    [SerializeField]
    GameObject sakura2; //桜を格納
    [SerializeField]
    GameObject Clearbgm; //クリアbgmを格納
    [SerializeField]
    GameObject playbgm; //playbgmを格納
    [SerializeField]
    GameObject Bonus_BGM; //ボーナスbgmを格納
    [SerializeField]
    GameObject count_down_se; // SEを格納
    [SerializeField]
    GameObject conglaturation_se; // SEを格納
    [SerializeField]
    GameObject crap_SE; // SEを格納
    [SerializeField]
    GameObject Title_btn; // Titleボタンを格納
    [SerializeField]
    GameObject Re_btn; // Reボタンを格納
    [SerializeField]
    GameObject Exit_btn; //　Exitボタンを格納
    [SerializeField]
    GameObject OK_btn; //　OK_btnを格納
    public static GameObject Main_Camera; //　Mainカメラを格納
    [SerializeField]
    GameObject SAR; //　ｃｓｈａｒｅを格納
    public GameObject Bonus_btn; //　ボーナスボタンを格納
    public GameObject Fade_Panel; //　フェードパネルのオブジェクトを格納
    public GameObject Set_txt; //　Set_Counter格納するテキストボックスのオブジェクト

    [SerializeField]
    GameObject Shoot_down_txt; //ボーナスモード時のカウントダウンをするテキストボックスのオブジェクト
    [SerializeField]
    GameObject Count_down_txt; //ボーナスモード時のカウントダウンをするテキストボックスのオブジェクト
    [SerializeField]
    GameObject Bonus_timer; //ボーナスモード時のタイマーテキストオブジェクト
    float limit_timer; //制限時間を格納
    [SerializeField]
    GameObject Reload_Button; //ボーナスモード時のリロードボタンオブジェクト
    [SerializeField]
    GameObject Reload_Button1; //ボーナスモード時のリロードボタンオブジェクト
    [SerializeField]
    GameObject Reload_Button2; //ボーナスモード時のリロードボタンオブジェクト
    [SerializeField]
    GameObject Reload_Button3; //ボーナスモード時のリロードボタンオブジェクト

    [SerializeField]
    private Image slider_color; //スライダーの色を管理する

    [SerializeField]
    GameObject time_slider_obj; //一プレイにおけるタイムリミットをスライダーで表示するUIオブジェクト
    [SerializeField]
    Slider time_slider; //一プレイにおけるタイムリミットをスライダーで表示するUIオブジェクト

    [SerializeField]
    GameObject bonustxt;

    [SerializeField]
    GameObject goodtxt;

    [SerializeField]
    GameObject ohtxt;

    public static bool Switch_onoff;

    public static bool Bonus_Mode;

    [SerializeField]
    GameObject Bubble_Gun; //バブルガンを格納

    GameObject Heat_Map_Image;
    GameObject Line_Image;

    public GameObject GazeView; //ゲームプレイ中の自分の目線を描画するオブジェクト
    GameObject clone_gaze_view; //ゲームプレイ中の自分の目線を描画するオブジェクトのクローン

    public static float debug_time;
    public static float debug_time_2;
    /// <summary>
    /// Makes the first-clear bookkeeping (debug_time, GazeView_Flag) run once per scene instance,
    /// because the clear block repeats every frame.
    /// </summary>
    bool save;
    /// <summary>
    /// Last Drop_Counter value written to the console, so a log line appears only when the counter
    /// changes.
    /// </summary>
    int debug_drop;

    public static int DropCounter_for_Circle;

    public static float ChangeTimeCounter; // ターゲットの色が変わるまでの時間

    public static int HitCounter; // ターゲットに命中した回数

    public static bool HeatMapEnabled; //ヒートマップが表示されたかどうか

    public AudioClip ClearYOURIMAGESBGM; // YOUR_IMAGESクリア画面で流れるBGM
    public GameObject NextBtn;
    public static bool VideoPlayed; // YOURIMAGESでリザルト表示前にビデオが再生されたらtrue
    public static bool RespawnEnabled;

    [SerializeField]
    GameObject timetxt;

    [SerializeField]
    UnityEngine.UI.Text NextText;

    [SerializeField]
    Canvas statusCanvas;//自分の集中状態を表す線の描写はするが、ゲージやラベルなどの表示をしないようにする
    [SerializeField]
    GameObject[] iconObj;//自分の集中状態を表す線のラベルやアイコンを非表示にする
    [SerializeField]
    Image gazeIcon;
    [SerializeField]
    Sprite smallGazeIcon;

    string str_result;  //ローカライズテキスト用(リザルト画面)

    private static bool is_SelectBlock;
    public static bool Is_SelectBlock
    {
        get { return is_SelectBlock; }
        // Every assignment, including the one in Awake, writes the value to SaveGame storage under
        // "Is_SelectBlock" before the static field is updated.
        set
        {
            SaveGame.Save("Is_SelectBlock", value);
            is_SelectBlock = value;
        }
    }

    bool is_Random_TargetPostion;
    [SerializeField] GameObject parent_TargetObjects;

    Canvas EditorCanvas; //編集画面の大カテゴリごとに表示する小さいキャンバス
    /// <summary>
    /// Restores the saved block-selection setting, creates the gaze view clone that bonus setup
    /// later replaces, and applies the status and icon display options. It also picks the localized
    /// "RESULT" label used in the clear text.
    /// </summary>
    void Awake()
    {
        // Loads with a default of true when nothing is saved. Going through the property saves the
        // loaded value back at once.
        Is_SelectBlock = SaveGame.Load<bool>("Is_SelectBlock", true);
        //GazeViewのスタートオーバーが発生した時の応急処置
        clone_gaze_view = Instantiate(GazeView, new Vector3(0, 0, 0), Quaternion.identity); //視線クローンを初期ポジに生成
        // The set counter starts at 1 on each scene load. It is shown as "Set: n/total" in panel
        // mode.
        Set_Counter = 1;
        if (!StaticVariableField.StatusEnabled)
        {
            statusCanvas.enabled = false;
        }
        // With icons disabled, every object in iconObj is hidden and the gaze icon switches to the
        // small sprite, resized to 60 by 20 UI units.
        if (!StaticVariableField.IconEnabled)
        {
            foreach (var o in iconObj)
            {
                o.gameObject.SetActive(false);
            }
            gazeIcon.sprite = smallGazeIcon;
            gazeIcon.GetComponent<RectTransform>().sizeDelta = new Vector2(60, 20);
        }

        //ローカライズテキスト
        var key = "RESULT";
        // Language 0 selects the English entry; any other value falls back to Japanese.
        if (Localize.langage == 0)
        {
            str_result = Localize._localizeData[key][Localize.Key_English];
        }
        else
        {
            str_result = Localize._localizeData[key][Localize.Key_Japanese];
        }
        Debug.Log("翻訳" + str_result);

    }
    /// <summary>
    /// Number of children of parent_TargetObjects that the shuffle uses. The parent needs at least
    /// 15 children, or GetChild throws.
    /// </summary>
    int targetCount = 15;
    // Use this for initialization
    void Start()
    {
        // Caps rendering at 30 frames per second. All Time.deltaTime-based timers below then
        // advance in steps of about 1/30 s.
        Application.targetFrameRate = 30;
        Resources.UnloadUnusedAssets(); //リソース最適化
        //csvログ用
        start_Up_Time = DateTime.Now.ToString("MMdd_hhmmss");
        // These are static, so they outlive the previous scene; new lists here keep an earlier
        // round's drop times from carrying over.
        Drop_Time = new List<float>();
        difference_Time = new List<float>();
        log_Timer = 0;
        // Resets the static flags for the same reason: without this, a reloaded scene would start
        // with the previous round's clear, bonus and launch state.
        Bonus_Mode = true;
        Switch_onoff = false;
        B_launch_flg = false;
        Gauge_seeflg = false;
        tage_flg = false;
        Choose_Bullets = false;
        Fire_trigger = true;
        add_count = false;
        GazeView_Flag = false;
        Canvas_enabled = true;
        VideoPlayed = false;
        RespawnEnabled = StaticVariableField.RespawnEnabled;

        Bonus_Manege = 0;

        Clear_flg = 0;

        Target_x = 0;
        Target_y = 0;
        Target_z = 0;

        Attack_count = 0;

        if (TitleManager.Shateki_mode == "Default") //カスタムモード
        {
            if(is_Random_TargetPostion)
            {
                // Takes the first targetCount children in hierarchy order and swaps their local
                // positions among themselves.
                GameObject[] temp_gArray = new GameObject[this.targetCount];
                for (int i = 0; i < this.targetCount; i++)
                    temp_gArray[i] = this.parent_TargetObjects.transform.GetChild(i).gameObject;

                this.Do_Random_Postion(temp_gArray);
            }
            // Panel_Max is zeroed only in "Default" mode. In panel mode the set-count text divides
            // by it, so it needs a nonzero value there.
            Create_Panel.Panel_Max = 0; //変数の初期化（Panel_Mode）
                                        //（近）本体、または銀以上のスイッチに当たる毎にインクリする変数
            if (Option_Manager.Gun_Se == 0 || Option_Manager.Gun_Se == 2 || Option_Manager.Gun_Se == 3)
            {
                // Starting at 1 with Target_Total = 16 means 15 counted hits reach the clear,
                // which matches the 15 shuffled targets. Gun_Se values outside 0 to 3 leave both
                // counters at whatever they held before.
                Drop_Counter = 1; //インクリメントの都合、初期値を１にする
                DropCounter_for_Circle = 1;
            }
            //（遠）設定で銃声が金属音あるいは電気音の場合の（遠）本体、または（近&遠）スイッチに当たる毎にインクリする変数
            else if (Option_Manager.Gun_Se == 1)
            {
                Drop_Counter = 1; //インクリメントの都合、初期値を１にする
                DropCounter_for_Circle = 1;
            }
        }
        else if (TitleManager.Shateki_mode == "Panel_Mode")
        {
            // Panel mode counts from 0 instead, so a clear there needs exactly Target_Total hits.
            Drop_Counter = 0; //（近）本体、または銀以上のスイッチに当たる毎にインクリする変数
            DropCounter_for_Circle = 0;
            // Panel counts 1 to 4 turn on the "next" text; 0 and 5 leave it as the scene set it.
            if (Num_Of_Panels.NOP == 4 || Num_Of_Panels.NOP == 3 || Num_Of_Panels.NOP == 2 || Num_Of_Panels.NOP == 1)
                NextText.enabled = true;
        }
        countdown_timer = 0; //ボーナスモード（金、プラチナ回）
        discount = 0;
        limit = 0;
        bonus_count = 0; //元の的数を格納
        limit_timer = 0;

        fire_Works_Flag = 0;

        // FindGameObjectsWithTag returns only active objects, so item_cnt is the number of
        // "target"-tagged objects active at start.
        tageobjects = GameObject.FindGameObjectsWithTag("target");
        item_cnt = tageobjects.Length; //シーン上の的の数を格納
        tage_count = 0;
        timer = 0;

        // GameObject.Find locates only active objects, so both heat map images need to be active
        // in the scene when Start runs. They are hidden right after being found.
        Heat_Map_Image = GameObject.Find("HeatMap_Canvas/Image");
        Heat_Map_Image.SetActive(false);
        Line_Image = GameObject.Find("HeatMap_Canvas/LineImage");
        Line_Image.SetActive(false);
        Main_Camera = GameObject.Find("Main Camera"); // メインカメラを格納
        cleartxt.GetComponent<Text>().enabled = false; //cleartxt格納
        // With BGM switched off, the three music AudioSources are disabled, so later Play calls on
        // them produce no sound.
        if (!BGMBtn.BGMPlay)
        {
            Clearbgm.GetComponent<AudioSource>().enabled = false; //クリア音を消す
            playbgm.GetComponent<AudioSource>().enabled = false; //クリア音を消す
            Bonus_BGM.GetComponent<AudioSource>().enabled = false; //ボーナス音楽を消す;
        }
        audiosource = GetComponent<AudioSource>();
        audiosource.clip = se;
        Title_btn.SetActive(false);
        Re_btn.SetActive(false);
        Exit_btn.SetActive(false);
        Bonus_btn.SetActive(false);
        // Cleared for firing at the start; other code sets it true during cool-down.
        Bullet_interval = false; // trueだとクールタイム、falseで発射できる
        Shoot_down_txt.gameObject.SetActive(false); //Shoot_down_txt格納
        this.OK_btn.SetActive(false);//OK_btn格納
        Bonus_timer.gameObject.SetActive(false); //ボーナスボタン格納
        count_down_se.SetActive(false); // SE格納
        conglaturation_se.SetActive(false); // SE格納
        crap_SE.SetActive(false); // SE格納

        time_slider_obj.SetActive(true); //Targetの時間制限ののスライダー

        bonustxt.SetActive(true); //ボーナスモードの説明

        goodtxt.SetActive(true); //ボーナスモードの説明

        ohtxt.SetActive(true); //ボーナスモードの説明
        canvas1.SetActive(false);
        canvas2.SetActive(false);
        canvas3.SetActive(false);
        canvas4.SetActive(false);

        Reload_Button.SetActive(false); //Reloadボタンを非アクティブに
        Reload_Button1.SetActive(false); //Reloadボタンを非アクティブに
        Reload_Button2.SetActive(false); //Reloadボタンを非アクティブに
        Reload_Button3.SetActive(false); //Reloadボタンを非アクティブに

        Bubble_Gun.SetActive(false);

        ChangeTimeCounter = 0;
        HitCounter = 0;
        HeatMapEnabled = false;

        // Seeded with the starting count so the first Update does not log it as a change.
        debug_drop = Drop_Counter;


        //チュートリアル時のみ、バブルガンを表示（後で一般向けに変更あり）
        if (Ball_type == 3 && Bonus_Manege == 0)
        {
            Bubble_Gun.SetActive(true);
            SAR.SetActive(false);
            Debug.Log("Ball_Type: " + Ball_type);
        }
        else if (Ball_type == 4 || Ball_type == 5)
        {
            // Bonus_Manege was set to 0 above, so here only Ball_type decides: 3 swaps the
            // launcher for the bubble gun; 4 and 5 hide the launcher and show nothing in its
            // place.
            if (Bonus_Manege == 0)
            {
                SAR.SetActive(false);
                Debug.Log("Ball_Type: " + Ball_type);
            }
        }

        // Looked up before the mode checks below, which can end Start early.
        if (SceneManager.GetActiveScene().name == "TitleScene")
        {
            EditorCanvas = GameObject.Find("Option_Canvas").GetComponent<Canvas>(); //編集画面内のCanvasコンポーネントを格納
        }

        // "Default" fixes the target total at 16 and hides the set counter. The return skips the
        // panel-mode placement below.
        if (TitleManager.Shateki_mode == "Default")
        {
            //ターゲットの総数
            Target_Total = 16; //遠距離モード

            Set_txt.SetActive(false); //set数を表示するテキストボックスを非アクティブに
            return;
        }
        else if (TitleManager.Shateki_mode == "Panel_Mode")
        {
            // Panel mode moves the launcher, the bubble gun and the camera to fixed world
            // positions.
            SAR.GetComponent<Transform>().position = new Vector3(249.14f, 0.57f, -10.526f);
            Bubble_Gun.GetComponent<Transform>().position = new Vector3(249.14f, 0.57f, -10.526f);
            Main_Camera.GetComponent<Transform>().position = new Vector3(249.12f, 1f, -11.38f);

            // Any image count other than 0, or assessment with 0, keeps the set text and hides the
            // slider. Count 0 outside assessment hides both.
            if (Num_Of_Panels.NOP != 0 || (Num_Of_Panels.NOP == 0 && AssessmentMode.Assessment))
            {
                time_slider_obj.SetActive(false); //time_sliderを非アクティブに
            }
            else if (Num_Of_Panels.NOP == 0)
            {
                Set_txt.SetActive(false); //set数を表示するテキストボックスを非アクティブに
                time_slider_obj.SetActive(false); //time_sliderを非アクティブに
                return;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Reads input, advances the round timer, checks for the clear, and then runs one step of
        // the bonus state machine per frame.
        bool isOpenedCanvas = false; //編集画面がセットアップ時にOn/Offのチェック
        if (SceneManager.GetActiveScene().name == "TitleScene")
        {
            // Outside TitleScene, EditorCanvas is never looked up and the flag stays false.
            isOpenedCanvas = EditorCanvas.enabled;
        }


        // limit_timer is recomputed further down, so the slider shows the value from the previous
        // frame.
        time_slider.value = limit_timer;

        //csvログ記録
        log_Timer += Time.deltaTime;

        //ドロップカウンター
        if (debug_drop != Drop_Counter)
        {
            // Logs Drop_Counter only on the frames where it changes, not every frame.
            debug_drop = Drop_Counter;
            Debug.Log("Drop_count: " + Drop_Counter);
        }


        // Scene-leaving and restart keys are ignored while a recording is being made or the editor
        // canvas is open.
        if (AudioCreateAndMakeMovie.CreateRecord_Flag == false && isOpenedCanvas == false)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Escape and T reset the time scale, play the click sound, restore the remembered
                // gun sound and ball type, and return to TitleScene after 0.5 s.
                Time.timeScale = 1;
                audiosource.PlayOneShot(se);
                Option_Manager.Gun_Se = Restart_Click.Remember_Gun_SE_type;
                Option_Manager.Ball_type = Restart_Click.remember_ball_type;
                // With 5 panels, a running webcam texture is stopped before leaving, so the camera
                // is not left open across the scene change.
                if (Num_Of_Panels.NOP == 5 && Create_Panel.webCamTexture != null)
                {
                    Create_Panel.webCamTexture.Stop();
                }
                StartCoroutine(Delay2()); //リセット
                // Ends this frame's Update, so no timer or clear logic runs while the delayed load
                // is pending.
                return;
            }
            //T押下でタイトルシーンへ移動する
            else if (Input.GetKeyDown(KeyCode.T))
            {
                Time.timeScale = 1;
                audiosource.PlayOneShot(se);
                Option_Manager.Gun_Se = Restart_Click.Remember_Gun_SE_type;
                Option_Manager.Ball_type = Restart_Click.remember_ball_type;
                if (Num_Of_Panels.NOP == 5 && Create_Panel.webCamTexture != null)
                {
                    Create_Panel.webCamTexture.Stop();
                }
                StartCoroutine(Delay2()); //TitleSceneにシーン遷移
                return;
            }
            //h押下でタイトルシーンへ移動する
            else if (Input.GetKeyDown(KeyCode.H))
            {
                // H also returns to the title, but leaves the time scale, click sound and
                // remembered settings as they are.
                if (Num_Of_Panels.NOP == 5 && Create_Panel.webCamTexture != null)
                {
                    Create_Panel.webCamTexture.Stop();
                }
                StartCoroutine(Delay2()); //TitleSceneにシーン遷移
                return;
            }
            //Cキー押下でcanvasの状態を反転させる
            else if (Input.GetKeyDown(KeyCode.C))
            {
                //キャンバスが有効なら
                if (StaticVariableField.CanvasEnabled)
                {
                    // Flips the shared canvas flag. The same C press also reaches the screenshot
                    // check further down when the manual menu is closed.
                    StaticVariableField.CanvasEnabled = false;
                }
                //キャンバスが無効なら
                else if (StaticVariableField.CanvasEnabled == false)
                {
                    StaticVariableField.CanvasEnabled = true;
                }
            }

            // R restarts the round by loading "second" after 0.5 s. It first restores the
            // remembered settings and maps the ball type to a gun sound.
            if (Input.GetKeyDown(KeyCode.R))
            {
                Time.timeScale = 1;
                audiosource.PlayOneShot(se);
                Option_Manager.Gun_Se = Restart_Click.Remember_Gun_SE_type;
                Option_Manager.Ball_type = Restart_Click.remember_ball_type;

                // Ball types 3, 4 and 5 map to gun sound 1, 2 and 3 in both Gun_SE_Num and Gun_Se;
                // type 0 keeps the restored gun sound. Any other type changes neither Ball_type
                // nor the sound.
                if (Option_Manager.Ball_type == 0)
                {
                    Ball_type = 0; //攻撃方法択一
                }
                else if (Option_Manager.Ball_type == 3)
                {
                    Gun_SE_Select.Gun_SE_Num = 1;
                    Ball_type = 3;
                    Option_Manager.Gun_Se = 1;

                }
                else if (Option_Manager.Ball_type == 4)
                {
                    Gun_SE_Select.Gun_SE_Num = 2;
                    Ball_type = 4;
                    Option_Manager.Gun_Se = 2;
                }
                else if (Option_Manager.Ball_type == 5)
                {
                    Gun_SE_Select.Gun_SE_Num = 3;
                    Ball_type = 5;
                    Option_Manager.Gun_Se = 3;
                }
                Debug.Log("Restart_Gun_Se: " + Restart_Click.Remember_Gun_SE_type);
                Debug.Log("Restart_Ball_type: " + Restart_Click.remember_ball_type);
                if (Num_Of_Panels.NOP == 5 && Create_Panel.webCamTexture != null)
                {
                    Create_Panel.webCamTexture.Stop();
                }
                StartCoroutine(Delay()); //再開
                return;
            }
        }
        // debug
        if (Input.GetKeyDown(KeyCode.LeftControl))
        {
            // Appends the clear and heat map timestamps to the debug CSV each time Left Control is
            // pressed.
            Log();
        }

        if (!Canvas_enabled)
        {
            // Deactivating and then reactivating Canvas in the same frame shows it again after it
            // was switched off elsewhere. The flag is then set back so this runs once.
            Canvas.SetActive(false); //点検中に勝手に非アクティブになってるので、それを列挙
            Canvas.SetActive(true);
            Canvas_enabled = true;
        }
        //タイムカウント
        if (Choose_Bullets == false && tage_flg == false)
        {
            // Example: after 40 s, limit_timer = 120 - 40 = 80, which falls in the yellow band
            // below. Past 120 s it turns negative and no color band matches.
            timer += Time.deltaTime;
            limit_timer = 120 - timer;
        }

        //ボーナスボタン出現
        if (Input.GetKeyDown(KeyCode.J) && Bonus_Manege == 0)
        {
            // J shows the bonus button early, before any bonus round has begun, and hides the time
            // text.
            Bonus_btn.gameObject.SetActive(true);
            timetxt.gameObject.SetActive(false);
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            // B toggles the audio mute state through a coroutine owned by another class.
            StartCoroutine(BGM_SE_MuteManagement.MuteStateChange());

            Debug.Log("AudioSetting_Canvas.MixerChange()");
        }

        //視線線の始点Onoff切替
        if (Input.GetKeyDown(KeyCode.G))
        {
            audiosource.PlayOneShot(se);
            // G plays the click sound and resets the gaze link line start through the first
            // GazeLinkLine_Create found in the scene.
            FindObjectOfType<GazeLinkLine_Create>().gazeLinkLineBoolReset();
        }

        // This is an else-if, so on a frame when D is pressed the manual-menu return below is
        // skipped. Everything after the return waits while the menu is open.
        if (Input.GetKeyDown(KeyCode.D))
        {
            Debug.Log("Target_Total: " + Target_Total);
            Debug.Log("Drop_Count: " + Drop_Counter);
        }
        else if (Choose_Bullets == true)
        {
            //マニュアルメニュー中は制限される
            return;
        }

        // Takes a screenshot through the first Capture component found.
        if (Input.GetKeyDown(KeyCode.C))
        {
            //スクショボタン
            FindObjectOfType<Capture>().ScreenShot();
        }

        if (TitleManager.Shateki_mode == "Panel_Mode" && Num_Of_Panels.NOP != 0)
        {
            // Integer ceiling division gives the number of sets. For example, 16 targets with
            // Panel_Max 5 gives (16 + 4) / 5 = 4, so the text reads "…: 1/4".
            Set_txt.GetComponent<Text>().text = Set_txt.GetComponent<Translation_Text>().Get_Text() + ": " + Set_Counter.ToString() + "/" + ((Target_Total + (Create_Panel.Panel_Max - 1)) / Create_Panel.Panel_Max).ToString();
        }

        // The clear test comes first in this chain, so the slider color is not updated on the
        // clearing frame.
        if (Drop_Counter == Target_Total)
        {
            Debug.Log("Drop_Count: " + Drop_Counter + "/" + "Target_Total: " + Target_Total);
            cleartime = timer; //格納
            tage_flg = true;
            Clear_flg = 1;
            tage_count = 100;
            timetxt.GetComponent<Text>().enabled = false;
            // Moving the counter off Target_Total keeps this branch from running again on the next
            // frame.
            Drop_Counter = 50; //隕石ジャンプがクリア時に発生しないようにカウントを止める
            Fade_Panel.SetActive(false); //Fade_panel非表示化
        }
        else if ((limit_timer >= 0) && (limit_timer < 30))
        {
            // Slider bands by seconds left: 0 to under 30 red, 30 to under 85 yellow, 85 to 120
            // cyan.
            slider_color.color = new Color(255, 0, 0);
        }
        else if ((limit_timer >= 30) && (limit_timer < 85))
        {
            slider_color.color = new Color(255, 255, 0);
        }
        else if ((limit_timer >= 85) && (limit_timer <= 120))
        {
            slider_color.color = new Color(0, 255, 255);
        }


        //クリアすると
        if (tage_flg)
        {
            // Runs once per scene at the first clear frame and records Time.time as the clear
            // timestamp for Log.
            if (save == false)
            {
                debug_time = Time.time;
                // && binds tighter than ||, so this reads as (panel mode with 0 images) or
                // "Default" mode.
                if (TitleManager.Shateki_mode == "Panel_Mode" && Num_Of_Panels.NOP == 0 //TWO_HANDS
                    || TitleManager.Shateki_mode == "Default") //TWO_HANDS or カスタム
                {
                    GazeView_Flag = true;
                    Debug.Log("まさかのここちゃん");
                }
                save = true;
            }

            // Clear_flg goes 1 → 2 here, so the clear music starts once instead of restarting
            // every frame.
            if (Clear_flg == 1)
            {
                playbgm.GetComponent<AudioSource>().enabled = false;
                // With a non-zero image count in panel mode, the clear music is swapped for the
                // image-mode track and the Next button is hidden.
                if (Num_Of_Panels.NOP != 0 && TitleManager.Shateki_mode == "Panel_Mode") //YOUR_IMAGE選択時
                {
                    Clearbgm.GetComponent<AudioSource>().clip = ClearYOURIMAGESBGM;
                    NextBtn.SetActive(false);
                }


                Clearbgm.GetComponent<AudioSource>().Play(); //クリア音を鳴らす

                Clear_flg = 2;
            }

            // Cherry blossom particles play only in "Default" or with 0 images. Play is called on
            // every frame of the clear state.
            if (TitleManager.Shateki_mode == "Default" || Num_Of_Panels.NOP == 0)
            {
                sakura.GetComponent<ParticleSystem>().Play(); //桜をならす
                sakura2.GetComponent<ParticleSystem>().Play(); //桜をならす
            }
            cleartxt.GetComponent<Text>().enabled = true;

            //時間に応じてテキストを表示する
            if (cleartime <= 35)
            {
                // Clears within 35 s offer the bonus button in "Default" mode or non-assessment
                // two-hands mode. Example: 34.96 s is under the limit and is shown as "RESULT:
                // 35.0s" because of N1 rounding. Other modes get the end buttons instead.
                if ((Num_Of_Panels.NOP == 0 && !AssessmentMode.Assessment) || TitleManager.Shateki_mode == "Default")
                {
                    cleartxt.GetComponent<Text>().text = str_result + ":  " + cleartime.ToString("N1") + "s";
                    Bonus_btn.SetActive(true);
                    //タイトルメニューの設定に依存するクリア動作
                    Bonus_Mode = true;
                }
                else
                {
                    Title_btn.SetActive(true);
                    Re_btn.SetActive(true);
                    Exit_btn.SetActive(true);
                    //タイトルメニューの設定に依存するクリア動作
                    Bonus_Mode = false;
                }
            }
            else if (cleartime > 35)
            {
                // Slower clears never offer the bonus: they show the time in the same modes and
                // always show the title, retry and exit buttons.
                if ((Num_Of_Panels.NOP == 0 && !AssessmentMode.Assessment) || TitleManager.Shateki_mode == "Default")
                {
                    cleartxt.GetComponent<Text>().text = str_result + ":  " + cleartime.ToString("N1") + "s";
                }
                Title_btn.SetActive(true);
                Re_btn.SetActive(true);
                Exit_btn.SetActive(true);
                //タイトルメニューの設定に依存するクリア動作
                Bonus_Mode = false;
            }
        }
        // Runs every frame. Each case either holds its state or moves to the next by assigning
        // Bonus_Manege.
        switch (Bonus_Manege)
        {
            case 0:
                break;

            // Setup for the bonus round. It replaces the gaze clone, hides the result screen,
            // enables the four reload buttons, loads 20 bullets and moves straight to the
            // countdown, state 3.
            case 1:
                //視線クローンゲームオブジェクトを破棄する
                Destroy(clone_gaze_view);
                GazeView_Flag = false;
                Heat_Map_Image.SetActive(true);
                Line_Image.SetActive(true);

                clone_gaze_view = Instantiate(GazeView, new Vector3(0, 0, 0), Quaternion.identity); //視線クローンを初期ポジに生成
                Heat_Map_Image.SetActive(false);
                Line_Image.SetActive(false);
                playbgm.SetActive(false);
                Title_btn.SetActive(false);
                Re_btn.SetActive(false);
                Exit_btn.SetActive(false);
                Bonus_btn.SetActive(false);
                Clearbgm.GetComponent<AudioSource>().enabled = false; //クリア音を消す
                cleartxt.GetComponent<Text>().enabled = false; //cleartxtオブジェクトを「無効に

                tage_flg = false; //False = ボーナスモード中
                Reload_Button.SetActive(true); //(マシ追加 on)
                Reload_Button1.SetActive(true); //(マシ追加 on)
                Reload_Button2.SetActive(true); //(マシ追加 on)
                Reload_Button3.SetActive(true); //(マシ追加 on)
                BUllet_Manage.Num_of_Bullet = 20;
                Bonus_Manege = 3;

                time_slider_obj.SetActive(false);

                bonustxt.SetActive(false);

                goodtxt.SetActive(false);

                ohtxt.SetActive(false);

                canvas1.SetActive(true);
                canvas2.SetActive(true);
                canvas3.SetActive(true);
                canvas4.SetActive(true);

                break;
            case 2:
                this.OK_btn.gameObject.SetActive(true); //OK_btnオブジェクトを「有効に
                break;
            // Countdown: discount grows by deltaTime and countdown_timer = 4 - discount. For
            // example, discount 1.5 gives 2.5, which shows "3". The first second shows no number.
            case 3:
                Shoot_down_txt.gameObject.SetActive(true); //Shoot_down_txtオブジェクトを「有効に
                discount += Time.deltaTime;
                countdown_timer = 4 - discount;
                Gun_SE_Select.Gun_SE_Num = 0;

                if (countdown_timer > 2 && countdown_timer <= 3)
                {
                    count_down_se.SetActive(true);
                    Count_down_txt.SetActive(true); //Count_down_txtオブジェクトを「有効に
                    Count_down_txt.GetComponent<Text>().text = "3";
                }
                else if (countdown_timer > 1 && countdown_timer <= 2)
                {
                    Count_down_txt.GetComponent<Text>().text = "2";
                }
                else if (countdown_timer > 0 && countdown_timer <= 1)
                {
                    Count_down_txt.GetComponent<Text>().text = "1";
                }
                else if (countdown_timer <= 0)
                {
                    // After 4 s, switches to ball type 1, shows "Start!", starts the bonus music
                    // and enters play with a fresh stopwatch.
                    Shoot_down_txt.gameObject.SetActive(false); //Shoot_down_txtオブジェクトを「無効」に
                    Ball_type = 1;
                    Count_down_txt.GetComponent<Text>().text = "Start!";
                    Bonus_Manege = 4;
                    discount = 0;
                    Bonus_BGM.GetComponent<AudioSource>().Play(); //ボーナス用楽曲再生開始
                }

                break;
            // Bonus play lasts 60 s. It ends on timeout or when the bonus counter reaches 104
            // hits.
            case 4:
                Bonus_timer.gameObject.SetActive(true); //Bonus_timerオブジェクトを「有効に
                // These checks read limit before it is recomputed below, so they use the previous
                // frame's value; 5 or fewer seconds turns the text red.
                if (limit >= 0 && limit <= 5)
                {
                    Bonus_timer.GetComponent<Text>().color = new Color(255, 0, 0);
                    Bonus_timer.GetComponent<Text>().fontSize = 100;
                }
                else if (limit >= 5 && limit <= 61)
                {
                    Bonus_timer.GetComponent<Text>().color = new Color(0, 0, 0, 255);
                    Bonus_timer.GetComponent<Text>().fontSize = 100;
                }
                else
                {
                    Bonus_timer.GetComponent<Text>().text = "";
                }
                discount += Time.deltaTime;
                // "Start!" is cleared half a second into play.
                if (discount >= 0.5)
                {
                    Count_down_txt.GetComponent<Text>().text = "";
                }
                limit = 60 - discount;
                Bonus_timer.GetComponent<Text>().text = limit.ToString("N1") + "s";
                Mouse_on_judge.FreeAIM = 1;

                // Launching is allowed exactly while Fire_trigger is true, and it is re-evaluated
                // every frame.
                if (Fire_trigger)
                {
                    B_launch_flg = true;
                }
                else if (!Fire_trigger)
                {
                    B_launch_flg = false;
                }


                // タイマーが0になった時の動作
                if (limit <= 0)
                {
                    Bonus_Manege = 5;
                    discount = 0;
                }
                // Reaching 104 also ends the round. The fireworks trigger is set only the first
                // time, guarded by fire_Works_Flag.
                if (Bonus_Counter.drop_count == 104)
                {
                    Bonus_Manege = 5;
                    if (fire_Works_Flag == 0)
                    {
                        Particle_Control.Fire_Works_Trigger = true;
                        fire_Works_Flag = 1;
                    }
                }
                break;
            // Finish stage, timed by discount: up to 1 s "Finish!", 1 to 2 s blank text with gaze
            // drawing enabled, after 2 s teardown.
            case 5:
                B_launch_flg = false;
                discount += Time.deltaTime;
                if (discount <= 1)
                {
                    Count_down_txt.GetComponent<Text>().text = "Finish!";
                }
                else if (discount > 1 && discount <= 2)
                {
                    GazeView_Flag = true;

                    Count_down_txt.GetComponent<Text>().text = "";
                }
                else
                {
                    Reload_Button.SetActive(false); //Reloadボタンを非アクティブに
                    Reload_Button1.SetActive(false); //Reloadボタンを非アクティブに
                    Reload_Button2.SetActive(false); //Reloadボタンを非アクティブに
                    Reload_Button3.SetActive(false); //Reloadボタンを非アクティブに
                    Gage_Enable.Gage_fail = true;
                    Bonus_Manege = 6;
                    discount = 0;
                    // Takes a snapshot of the final bonus count, so the tally below is not
                    // affected by later changes to Bonus_Counter.
                    bonus_count = Bonus_Counter.drop_count;
                }
                break;
            // Tally stage. It stays in state 6; after 3 s it shows the title, retry and exit
            // buttons.
            case 6:
                GazeView_Flag = true;
                discount += Time.deltaTime;
                // Random.Range with int bounds excludes the upper one, so the rolling number runs
                // from 10 to 98 and changes each frame.
                rand_num = UnityEngine.Random.Range(10, 99);
                // For counts other than 104, a rolling random number shows for 2 s, then the real
                // count with its sound. A count of 104 shows "Congratulation!" from 1 s onward
                // instead.
                if (discount <= 2 && bonus_count != 104)
                {
                    Count_down_txt.GetComponent<Text>().text = "Counts...  " + rand_num.ToString();
                }
                else if (discount > 2 && bonus_count != 104)
                {
                    crap_SE.SetActive(true); // SE格納 (ボーナスの点数違い時の音)
                    Count_down_txt.GetComponent<Text>().text = "Counts...  " + bonus_count.ToString() + "!";
                }
                else if (discount >= 1 && bonus_count == 104)
                {
                    conglaturation_se.SetActive(true); // SE格納 (ボーナスモードクリア記録取得時の音)
                    Count_down_txt.GetComponent<Text>().text = "Congratulation!";
                }

                if (discount > 3)
                {

                    Bonus_Mode = false;
                    Title_btn.SetActive(true);
                    Re_btn.SetActive(true);
                    Exit_btn.SetActive(true);
                    //タイトルメニューの設定に依存するクリア動作
                    Bonus_Mode = false;
                }
                break;

            default:
                break;
        }

    }

    //デバッグ用
    void Log()
    {
        // Appends three rows to "Debug_data<timestamp>.csv" in the working directory: the clear
        // timestamp, the heat map timestamp and their difference. debug_time_2 is a public static
        // field that this class never assigns.
        StreamWriter sw = new FileInfo("Debug_data" + start_Up_Time + ".csv").AppendText();
        sw.WriteLine("Clear_Time," + debug_time.ToString());
        sw.WriteLine("Show_HeatMap_Time," + debug_time_2.ToString());
        sw.WriteLine("Loss_Time," + (debug_time_2 - debug_time).ToString());
        sw.Flush();
        sw.Close();
    }

    //上記関数用
    private IEnumerator Delay()
    {
        // WaitForSeconds counts scaled time, so the scene load happens only while Time.timeScale
        // is above 0. The R branch sets it to 1 before starting this coroutine.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("second");
    }

    private IEnumerator Delay2()
    {
        // Same 0.5 s scaled wait before returning to TitleScene, which lets the click sound start
        // first.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("TitleScene");
    }

    /// <summary>
    /// Shuffles positions among the given objects. All local positions are collected first, then
    /// each object in turn takes one chosen at random from those left, and that entry is removed.
    /// Example with positions A, B, C: a roll of 2 gives the first object C and leaves A and B for
    /// the other two.
    /// </summary>
    private void Do_Random_Postion(GameObject[] target_objects)
    {
        //randomize position of target object
        List<Vector3> tempList = new List<Vector3>();
        for (int i = 0; i < target_objects.Length; i++)
            tempList.Add(target_objects[i].transform.localPosition);
        for (int i = 0; i < target_objects.Length; i++)
        {
            int rand = UnityEngine.Random.Range(0, tempList.Count);
            target_objects[i].transform.localPosition = tempList[rand];
            // Remove deletes the first equal Vector3, which has the same value as the chosen
            // entry. The result is therefore still a rearrangement of the original positions with
            // none reused.
            tempList.Remove(tempList[rand]);
        }
    }
}
