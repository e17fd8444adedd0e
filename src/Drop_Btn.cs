/*
 * Decides each frame when a set of dropped panels is finished and opens the gaze review between
 * sets. Update reads drop and set counters from shateki_manege, Create_Panel and Num_Of_Panels. On
 * a finished set it raises StaticVariableField.NextBool. The NextBool block then switches the BGM,
 * sets GazeView_Flag and draws the image through DisplayImage once, and tears all of that down
 * when NextBool falls. Start resets the static flags because static fields keep their values
 * across scene loads. Add_Force_to_panel and Next_Stage only set static flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drop_Btn : MonoBehaviour
{
    public static bool Add_forced = false;
    public static bool next_stage = false;
    public static bool btn_flag = false;
    public static bool set_active_next_btn = false;
    public static float time;
    /// <summary>
    /// Update only tests zero versus nonzero. Zero lets the first finished set raise NextBool,
    /// while a nonzero start value blocks that first one; after that the value is forced to 0.
    /// </summary>
    public static int Panel_Count_for_Next;

    private int variable;

    private GameObject press_Arrow;
    public static bool arrow_Enabled = false;
    /// <summary>
    /// Latches once the final set is reached. After that the non-random branch stops re-firing, and
    /// the random branch takes its end-of-game path.
    /// </summary>
    private bool lastSet = false;
    public static bool SampleBool;

    //Gazeの描画を一度のみ行うための変数
    private bool gazeViewEnabled = false;

    //Heatmapを表示するためのオブジェクト
    public GameObject image_canvas;
    public GameObject line_canvas;
    [SerializeField]
    private GameObject Heatmap_Statusbar;

    [SerializeField]
    private GameObject userName_text_obj;
    [SerializeField]
    private GameObject date_text_obj;
    [SerializeField]
    private GameObject totalDistance_text_obj;

    //視線の移動時間と移動距離を表示するためのオブジェクト
    public GameObject timerObject;
    private Text timerText;

    //Gazeをみるために描画するForm
    private DisplayImage displayImage;

    //ロードしたか
    private bool load;

    //setcounterのint変数を入れるためのもの
    private int setCounter_int = -1;
    /// <summary>
    /// Last Set_Counter seen in random mode, so the drawn image is destroyed once per set change.
    /// </summary>
    private int debug_SetCounter_int;

    //結果背景画像を表示したあのBGMの変更を行うスクリプト
    [SerializeField]
    private BGMOnOff bgmOnOff;

    // Start is called before the first frame update
    void Start()
    {
        //static変数の初期化
        Add_forced = false;
        next_stage = false;
        set_active_next_btn = false;
        btn_flag = false;
        time = 0;

        //最後に残ったオブジェクトをゲージがなくても判定をなくす処理.
        press_Arrow = GameObject.Find("Canvas/Press_Arrow");
        arrow_Enabled = false;
        lastSet = false;
        SampleBool = false;

        //gazeViewを中のスクリプトから直接操作するフラグ
        gazeViewEnabled = false;

        //setcounterの値が変わったかを判断する変数　一意性を保つためにbeginは-1に設定。
        setCounter_int = -1;

        debug_SetCounter_int = setCounter_int;

        //押すたびに表示するBoxタグのものの数が変わるので
        //それに合わせたもの
        if (Option_Manager.Panel_num == 1)
        {
            // With Panel_num 1 or 2 the offset is nonzero, so the first finished set does not
            // raise NextBool. Any other Panel_num leaves variable at its default of 0.
            variable = -2;
        }
        else if (Option_Manager.Panel_num == 2)
        {
            variable = -1;
        }
        else if (Option_Manager.Panel_num == 3 || Option_Manager.Panel_num == 4)
        {
            variable = 0;
        }
        Panel_Count_for_Next = variable;

        //視線の移動時間と移動距離を表示するためのオブジェクト
        timerText = timerObject.GetComponent<Text>();
        displayImage = GetComponent<DisplayImage>();
        load = false;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(next_stage);
        // Add_forced is a two-second pulse. Add_Force_to_panel sets it, and here it clears once
        // time reaches 2 s, about 120 frames at 60 fps.
        if (Add_forced == true)
        {
            time = time + Time.deltaTime;
            if (time >= 2f)
            {
                time = 0;
                Add_forced = false;
            }
        }

        // Keeps time at 0 whenever no pulse is running, so the next pulse counts from zero.
        if (Add_forced == false && time != 0)
        {
            time = 0;
        }

        //配置するモードが７づつじゃないとき
        if (Num_Of_Panels.NOP != 5)
        {
            //もし、ボールのタイプがランダムだったら押せなくする
            if (shateki_manege.Ball_type != 4)
            {
                //設置したモードのパネル数 * パネルの最大数がドロップした回数と同じだったら
                if (shateki_manege.Drop_Counter != 0 && Create_Panel.Panel_Max != 0 && shateki_manege.Bonus_Manege == 0)
                {
                    // A set is complete when drops equal sets times panels per set, e.g.
                    // Set_Counter 2 and Panel_Max 4 need Drop_Counter 8. The zero checks above
                    // stop 0 == 0 from counting as complete before anything has dropped.
                    if (shateki_manege.Set_Counter * Create_Panel.Panel_Max == shateki_manege.Drop_Counter && New_Drop_Arrow.Press_Arrow == false && lastSet == false)
                    {
                        Search_Panel.Search = true;

                        if (Panel_Count_for_Next == 0)
                        {
                            StaticVariableField.NextBool = true;
                            StaticVariableField.ArrowBtnState = true;
                            New_Drop_Arrow.Press_Arrow = true;
                        }
                        else if (Panel_Count_for_Next != 0)
                        {
                            StaticVariableField.NextBool = false;
                            DebugText.DebugString_Check_DropBtn = "getFalse";
                        }

                        Panel_Count_for_Next = 0;

                        // The divisor is ceiling division giving the number of sets: Target_Total
                        // 10 and Panel_Max 4 give (10 + 3) / 4 = 3. Integer division then makes
                        // the test true for Set_Counter 3 through 5.
                        if (shateki_manege.Set_Counter / ((shateki_manege.Target_Total + (Create_Panel.Panel_Max - 1)) / Create_Panel.Panel_Max) == 1)
                        {
                            lastSet = true;
                        }
                    }
                    else if (shateki_manege.Clear_flg == 2 && load == false)
                    {
                        // Once Clear_flg is 2, the result image is drawn a single time; load
                        // blocks repeats.
                        shateki_manege.GazeView_Flag = true;
                        Debug.Log("RespawnImage.");
                        displayImage.RespawnImage();
                        load = true;
                    }
                }


            }//ball_Checher



            //配置するモードがランダムだったとき
            if (shateki_manege.Ball_type == 4)
            {
                if (shateki_manege.DropCounter_for_Circle != 0 && Create_Panel.Panel_Max != 0 && Num_Of_Panels.NOP != 0)
                {
                    // In random mode a set ends on every multiple of Panel_Max drops, or when the
                    // count reaches FileCount. For example, Panel_Max 4 and FileCount 10 end sets
                    // at 4, 8 and 10.
                    if(shateki_manege.DropCounter_for_Circle % Create_Panel.Panel_Max == 0 || shateki_manege.DropCounter_for_Circle == Create_Panel.FileCount)
                    {
                        if (New_Drop_Arrow.Press_Arrow == false && SampleBool == false && StaticVariableField.NextBool == false)
                        {
                            Search_Panel.Search = true;


                            if (shateki_manege.DropCounter_for_Circle % Create_Panel.Panel_Max == 0 || Create_Panel.FileCount == shateki_manege.DropCounter_for_Circle)
                            {
                                if (lastSet == false)
                                {
                                    Debug.Log("個々には来てる？");
                                    // setCounter_int starts at -1, so the first check differs from
                                    // any non-negative Set_Counter. After that, NextBool is raised
                                    // at most once per Set_Counter value.
                                    if (setCounter_int != shateki_manege.Set_Counter)
                                    {
                                        StaticVariableField.NextBool = true;
                                        setCounter_int = shateki_manege.Set_Counter;
                                    }

                                    if (shateki_manege.Drop_Counter != 0)
                                    {
                                        StaticVariableField.ArrowBtnState = true;
                                    }
                                }
                                else if (lastSet == true && Create_Panel.FileCount == shateki_manege.DropCounter_for_Circle && load == false)
                                {
                                    // On the last set, reaching FileCount draws the result image
                                    // once and sets Drop_Counter to Target_Total.
                                    Debug.Log("Here_12321");
                                    Debug.Log("まだ早い");
                                    shateki_manege.GazeView_Flag = true;
                                    displayImage.RespawnImage();
                                    load = true;
                                    shateki_manege.Drop_Counter = shateki_manege.Target_Total;

                                }
                            }


                            // Random mode treats Set_Counter 4 as the last set, whatever
                            // Target_Total is.
                            if (shateki_manege.Set_Counter == 4)
                            {
                                lastSet = true;
                            }


                            Panel_Count_for_Next = 0;
                        }
                    }


                    if (shateki_manege.DropCounter_for_Circle % Create_Panel.Panel_Max != 0)
                    {
                        SampleBool = false;
                    }
                }

                // ここにはImageを消す処理
                if (debug_SetCounter_int != shateki_manege.Set_Counter)
                {
                    // Clears the image left over from the previous set when Set_Counter changes in
                    // random mode.
                    displayImage.DestroyImage();
                    debug_SetCounter_int = shateki_manege.Set_Counter;
                }

            }//ramdomChecker


            // Runs once per rise of NextBool, because gazeViewEnabled stops a redraw every frame.
            // Nothing is drawn while shateki_manege.VideoPlayed is true.
            if (StaticVariableField.NextBool == true)
            {
                if(gazeViewEnabled == false && shateki_manege.VideoPlayed == false)
                {
                    //BGMを変更する
                    bgmOnOff.MainBGMChangeToGazeBGM();

                    //GazeChecker.csでGazeの描画を行うフラグ
                    shateki_manege.GazeView_Flag = true;

                    //１回のみしか生成しないようのフラグ。
                    gazeViewEnabled = true;

                    //GazeViewをみるたびにGazeを描画するメソッド。
                    displayImage.RespawnImage();

                    DebugText.DebugBool_ResultImageCreate = true;
                    Debug.Log("ここにきてますか");
                }
                
            }
            else if (gazeViewEnabled == true && StaticVariableField.NextBool == false)
            {
                //BGMを戻す
                bgmOnOff.GazeBGMChangeToMainBGM();

                //１回のみしか生成しないようのフラグをもとに戻す
                gazeViewEnabled = false;

                //gazeを表示する時間の初期化
                StaticVariableField.TraceTime = 0f;

                //表示するテキストの初期化
                timerText.text = "";

                //画像を表示を消去する。
                displayImage.DestroyImage();

                DebugText.DebugBool_ResultImageDestroy = true;

                // In set 5 the heatmap, line and status canvases stay visible; in earlier sets
                // they are hidden when the review closes.
                if (shateki_manege.Set_Counter != 5)
                {
                    image_canvas.SetActive(false);
                    line_canvas.SetActive(false);
                    Heatmap_Statusbar.SetActive(false);
                }

                

                Debug.Log("こっち来て");

                //shatekiでランダムを選択したとき
                if (shateki_manege.Ball_type == 4)
                {
                    //displayImageに画像を読み直してあげて、Num_Of_の次のRenderer配列に適用させたのを割り当てる
                    displayImage.RespawnImage();
                }
            }


        }//num_check
        else if (Num_Of_Panels.NOP == 5)
        {
            // With NOP 5 there is no set-completion logic here. The canvases are only hidden
            // during Fade_Controller's fade-out, again except in set 5.
            if (Fade_Controller.isFadeout == true)
            {
                if (shateki_manege.Set_Counter != 5)
                {
                    image_canvas.SetActive(false);
                    line_canvas.SetActive(false);
                    Heatmap_Statusbar.SetActive(false);
                }

            }
        }


    }

    /// <summary>
    /// Starts the two-second Add_forced pulse that Update counts down.
    /// </summary>
    public void Add_Force_to_panel()
    {
        Add_forced = true;
        time = 0;
        Debug.Log("True: " + Add_forced.ToString());
    }

    /// <summary>
    /// Fade_Controller clears next_stage at the start of a fade-in unless NOP is 5.
    /// </summary>
    public void Next_Stage()
    {
        next_stage = true;
        set_active_next_btn = false;
    }
}
