/*
 * Records the mouse position once per physics step as a gaze sample during a play. When the
 * shooting manager raises its end flag, it writes the samples and play settings to a CSV file,
 * builds heat map images on background tasks, and shows them with a status panel of user, date and
 * total path length. Start sets up the sample lists and file names and schedules a screenshot one
 * second in. FixedUpdate takes samples, runs the end-of-run work once, and then polls heatmap_flag
 * until CreateHeatMap has finished. Setting the static Reset_Data flag makes the next FixedUpdate
 * rerun Start and hide the shown results.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Drawing;
using System.Threading;
using UnityEngine.UI;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Profiling;
using TMPro;
using System.IO;
using System.Text;

public class GazeView : MonoBehaviour
{
    /// <summary>
    /// Static so other code can request a reset without a reference to this component; Awake clears
    /// it so a value left over from an earlier instance does not trigger a reset.
    /// </summary>
    public static bool Reset_Data = false;

    string filename;
    string fileDate;
    int time = 0;
    bool read_flag = false;
    Thread thread;

    /// <summary>
    /// Elapsed sampling time for each sample, in seconds; its index matches Eyepos_x and Eyepos_y,
    /// so CSV row j takes one entry from each of the three lists.
    /// </summary>
    List<float> GameTime = new List<float>();

    public GameObject Canvas;
    /// <summary>
    /// Mouse x and y for each sample in screen pixels; Start replaces both lists with new empty
    /// ones, and FixedUpdate appends to both in the same step.
    /// </summary>
    public static List<float> Eyepos_x;
    public static List<float> Eyepos_y;
    /// <summary>
    /// count is the number of samples taken, countend freezes that number when the run ends, and
    /// countstop becomes 1 at that moment so sampling and the end-of-run work stop until Start sets
    /// it back to 0.
    /// </summary>
    int count;
    int countend;
    int countstop;
    public Texture2D pointTexture;
    public GameObject image_canvas;
    public GameObject line_canvas;
    private GameObject userName_text_obj;
    private GameObject date_text_obj;
    private GameObject totalDistance_text_obj;
    private GameObject propaty_userName_Obj;
    private GameObject propaty_Date_Obj;
    private GameObject propaty_Distance_Obj;

    //初回モード
    bool is_FirstQuestion = true;

    private string playDate;
    private string playDate_Display;
    private string playTime;
    private SnapScreenShot snapScreenShot;
    private EyeTrace eyeTrace;
    /// <summary>
    /// Static sampling clock summed from Time.deltaTime; Start sets it to 0 and GetGazeTime exposes
    /// it.
    /// </summary>
    static float timer = 0;

    /// <summary>
    /// Keeps the movie recorder from being started more than once per run; Start clears it.
    /// </summary>
    static bool MOVIE_START = false;

    bool debugBool = false;

    public bool createPrimitive;
    string panelNum;

    [SerializeField] public Camera camera;
    Vector3[] positionArray;

    /// <summary>
    /// Whole-pixel copy of the samples handed to the heat map calculation, one row per sample with
    /// x in column 0 and y in column 1; resolution holds screen width and height, datacount the
    /// sample count.
    /// </summary>
    int[,] pos_calc;
    int[] resolution;
    int datacount;

    private bool displayGazedata = false;
    private bool resetExecution = false;

    /// <summary>
    /// Per-panel dwell time and gaze distance values written to the CSV in Panel_Mode; Awake sizes
    /// them by panel setting and zeroes them.
    /// </summary>
    public static float[] DwellTime_flo_Log;
    public static float[] GazeDistance_flo_Log;

    AudioCreateAndMakeMovie ACAMM;

    string log_name;

    private const string Keyword_User = "USER";
    private const string Keyword_Date = "DATE";
    private const string Keyword_Distance = "TOTAL DISTANCE";

    GameObject Status_Background;

    /// <summary>
    /// Set to 1 when CreateHeatMap is done, which tells FixedUpdate to load and show the images;
    /// set back to 0 there and in Start.
    /// </summary>
    int heatmap_flag;

    /// <summary>
    /// Because this is async void, the caller gets control back at the first await, so FixedUpdate
    /// goes on to EyeLog while the work runs and learns of the end only through heatmap_flag.
    /// </summary>
    async void CreateHeatMap()
    {
        datacount = Eyepos_x.Count;

        pos_calc = new int[Eyepos_x.Count, 2];
        resolution = new int[2];
        resolution[0] = UnityEngine.Screen.width;
        resolution[1] = UnityEngine.Screen.height;
        // With no samples there is nothing to draw, so the flag is raised at once and FixedUpdate
        // loads whatever image files it finds; ReadPng returns an empty texture for a missing
        // file.
        if (Eyepos_x.Count == 0) { heatmap_flag = 1; return; }

        // Truncates each float coordinate to int off the main thread, e.g. 512.8 becomes 512.
        await Task.Run(() => {
            for (int i = 0; i < datacount; i++)
            {
                pos_calc[i, 0] = (int)Eyepos_x[i];
                pos_calc[i, 1] = (int)Eyepos_y[i];
            }
        });

        // Starts only after the copy task has finished, since the calculation reads pos_calc.
        await Task.Run(() => {
            HeatMap_Calc_Method_Async();
        });
        // Raised only after both tasks have completed; the combine step then runs in the same
        // continuation.
        heatmap_flag = 1;
        ConbineSSAndHM_Method();
    }

    /// <summary>
    /// Runs the heat map calculation twice on the same samples, play date and user name, differing
    /// only in which of the three flags is true: first the first one, then the second.
    /// </summary>
    private void HeatMap_Calc_Method_Async()
    {
        if (pos_calc.Length == 0) return;
        HeatMap_Calc.Calc_Class HeatMap = new HeatMap_Calc.Calc_Class();
        HeatMap.Calc(pos_calc, resolution, datacount, 30, true, false, false, playDate, LoadSaveData.PlayerName_str);
        HeatMap.Calc(pos_calc, resolution, datacount, 30, false, true, false, playDate, LoadSaveData.PlayerName_str);
    }

    /// <summary>
    /// Loads a PNG from disk into a new texture, or returns a 0×0 texture when the file is missing,
    /// so FixedUpdate still gets a texture to build a sprite from.
    /// </summary>
    private static Texture2D ReadPng(string path)
    {
        if (!File.Exists(path)) return new Texture2D(0, 0);

        byte[] readBinary = ReadPngFile(path);
        // A PNG starts with the 8-byte signature and the IHDR chunk's length and type fields, so
        // width begins at byte 16 and height at byte 20, each a 4-byte big-endian integer; e.g.
        // bytes 00 00 07 80 give 1920.
        int pos = 16; //16バイトから開始

        int width = 0;
        for (int i = 0; i < 4; i++)
            width = width * 256 + readBinary[pos++];

        int height = 0;
        for (int i = 0; i < 4; i++)
            height = height * 256 + readBinary[pos++];

        // The header size only sets the initial texture; LoadImage then fills it from the full
        // file bytes.
        Texture2D texture2D = new Texture2D(width, height);
        ImageConversion.LoadImage(texture2D, readBinary);
        return texture2D;
    }

    /// <summary>
    /// Reads the whole file into memory in one call; the stream length is cast to int.
    /// </summary>
    private static byte[] ReadPngFile(string path)
    {
        FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
        BinaryReader bin = new BinaryReader(fileStream);
        byte[] values = bin.ReadBytes((int)bin.BaseStream.Length);
        bin.Close();

        return values;
    }

    // Use this for initialization
    private void Awake()
    {
        Reset_Data = false;
        resetExecution = false;
        displayGazedata = false;
        // In GazeTestScene these lookups are skipped and image_canvas and line_canvas keep their
        // inspector values; elsewhere the status panel starts hidden until results are shown.
        if (SceneManager.GetActiveScene().name != "GazeTestScene")
        {
            image_canvas = GameObject.Find("HeatMap_Canvas/Image");
            line_canvas = GameObject.Find("HeatMap_Canvas/LineImage");
            Status_Background = GameObject.Find("HeatMap_Canvas/Status_BackGround");
            userName_text_obj = GameObject.Find("HeatMap_Canvas/Status_BackGround/UserName_Image");
            propaty_userName_Obj = GameObject.Find("HeatMap_Canvas/Status_BackGround/UserName_Propaty_Image");
            date_text_obj = GameObject.Find("HeatMap_Canvas/Status_BackGround/Date_Image");
            propaty_Date_Obj = GameObject.Find("HeatMap_Canvas/Status_BackGround/Date_Propaty_Image");
            totalDistance_text_obj = GameObject.Find("HeatMap_Canvas/Status_BackGround/TotalDistance_Image");
            propaty_Distance_Obj = GameObject.Find("HeatMap_Canvas/Status_BackGround/TotalDistance_Propaty_Image");
            Status_Background.SetActive(false);
        }
        camera = GameObject.Find("Main Camera").GetComponent<Camera>();

        // Timestamp in yyyyMMdd_HHmmss form used in every output file name; Start overwrites it
        // with a fresh one.
        playDate = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");
        playTime = System.DateTime.Now.ToString("");

        if (SceneManager.GetActiveScene().name != "GazeTestScene")
        {
            snapScreenShot = GameObject.Find("Allmanege").GetComponent<SnapScreenShot>();
        }

        // Per-user output folder next to the data folder, created here so later writes find it.
        string DataSaveOut_str = Application.dataPath + "/../YOUR_RECORD/" + LoadSaveData.PlayerName_str + "/";
        if (!Directory.Exists(DataSaveOut_str))
        {
            Directory.CreateDirectory(DataSaveOut_str);
        }

        // Array length per panel setting: Six gives 1, Five 2, Four 3, Three 4, Two 9 and One 15,
        // the same counts panelNum encodes in Start and EyeLog writes as NumberOfPanels.
        switch (Num_Of_Panels.NOP)
        {
            case (int)Num_Of_Panels.Num_Panels.Six:
                DwellTime_flo_Log = new float[1];
                GazeDistance_flo_Log = new float[1];
                break;
            case (int)Num_Of_Panels.Num_Panels.Five:
                DwellTime_flo_Log = new float[2];
                GazeDistance_flo_Log = new float[2];
                break;
            case (int)Num_Of_Panels.Num_Panels.Four:
                DwellTime_flo_Log = new float[3];
                GazeDistance_flo_Log = new float[3];
                break;
            case (int)Num_Of_Panels.Num_Panels.Three:
                DwellTime_flo_Log = new float[4];
                GazeDistance_flo_Log = new float[4];
                break;
            case (int)Num_Of_Panels.Num_Panels.Two:
                DwellTime_flo_Log = new float[9];
                GazeDistance_flo_Log = new float[9];
                break;
            case (int)Num_Of_Panels.Num_Panels.One:
                DwellTime_flo_Log = new float[15];
                GazeDistance_flo_Log = new float[15];
                break;
        }
        for (int i = 0; i < DwellTime_flo_Log.Length; i++)
        {
            DwellTime_flo_Log[i] = 0f;
            GazeDistance_flo_Log[i] = 0f;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Start is also rerun by the reset path in FixedUpdate, so each run gets a new timestamp
        // and therefore new output file names.
        playDate = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");
        playDate_Display = System.DateTime.Now.ToString("MM/dd HH:mm");
        debugBool = false;

        if (SceneManager.GetActiveScene().name != "GazeTestScene")
        {
            eyeTrace = GameObject.Find("Allmanege").GetComponent<EyeTrace>();
        }
        // Sizes both result images to their parent's rect so the two overlays cover the same area.
        RectTransform baseRectTransform = image_canvas.transform.parent.GetComponent<RectTransform>();
        Debug.Log(baseRectTransform.gameObject.name);
        image_canvas.GetComponent<RectTransform>().sizeDelta = baseRectTransform.sizeDelta;
        line_canvas.GetComponent<RectTransform>().sizeDelta = baseRectTransform.sizeDelta;

        // Clears all sampling state so a rerun starts from zero; the lists are replaced rather
        // than cleared, so a reference taken earlier keeps the old samples.
        heatmap_flag = 0;
        count = 0;
        timer = 0;
        MOVIE_START = false;
        countstop = 0;
        Eyepos_x = new List<float>();
        Eyepos_y = new List<float>();
        GameTime = new List<float>();
        read_flag = false;

        // Two-digit panel count for file names.
        switch (Num_Of_Panels.NOP)
        {
            case (int)Num_Of_Panels.Num_Panels.One:
                panelNum = "15";
                break;
            case (int)Num_Of_Panels.Num_Panels.Two:
                panelNum = "09";
                break;
            case (int)Num_Of_Panels.Num_Panels.Three:
                panelNum = "04";
                break;
            case (int)Num_Of_Panels.Num_Panels.Four:
                panelNum = "03";
                break;
            case (int)Num_Of_Panels.Num_Panels.Five:
                panelNum = "02";
                break;
            case (int)Num_Of_Panels.Num_Panels.Six:
                panelNum = "01";
                break;
        }
        // In Panel_Mode for any setting but One, the name gains the panel count and set number:
        // setting Two on set 3 gives playDate_09-03, and set 12 gives playDate_09-012.
        if (TitleManager.Shateki_mode == "Panel_Mode" && Num_Of_Panels.NOP != (int)Num_Of_Panels.Num_Panels.One)
        {
            log_name = LoadSaveData.PlayerName_str + "/" + playDate + "_" + panelNum + "-0" + shateki_manege.Set_Counter.ToString();
        }
        else
        {
            log_name = LoadSaveData.PlayerName_str + "/" + playDate;
        }
        // Found once here; FixedUpdate starts it on the first sample and ends it when the run
        // ends.
        ACAMM = GameObject.FindObjectOfType<AudioCreateAndMakeMovie>();
        StartCoroutine(startsnapshot());
    }

    /// <summary>
    /// Waits one frame, then asks SnapScreenShot for a capture named like the log files; Panel_Mode
    /// with setting One or Six uses the plain timestamp. In GazeTestScene no capture is requested,
    /// but the one-second screenshot still starts.
    /// </summary>
    IEnumerator startsnapshot()
    {
        yield return null;
        if (TitleManager.Shateki_mode == "Panel_Mode"
            && (Num_Of_Panels.NOP != (int)Num_Of_Panels.Num_Panels.One && Num_Of_Panels.NOP != (int)Num_Of_Panels.Num_Panels.Six)
            && SceneManager.GetActiveScene().name != "GazeTestScene")
        {
            snapScreenShot.CaptureScreen(playDate + "_" + panelNum + "-0" + shateki_manege.Set_Counter.ToString());
        }
        else if (SceneManager.GetActiveScene().name != "GazeTestScene")
        {
            snapScreenShot.CaptureScreen(playDate);
        }

        StartCoroutine(TakeScreenShot_Coroutine());
    }

    /// <summary>
    /// Runs on the fixed timestep, so samples are evenly spaced in game time, and Time.deltaTime
    /// here returns the fixed step length.
    /// </summary>
    void FixedUpdate()
    {
        DebugText.DebugBool_displayGazedata = displayGazedata;
        DebugText.DebugBool_resetExecution = resetExecution;

        //ゲームを開始してマウスの座標データ取得を開始する
        if (countstop == 0 && StaticVariableField.GazeEnabled_bool)
        {
            // The first sample of a run starts the movie recorder under log_name with the current
            // screen size.
            if (MOVIE_START == false)
            {
                MOVIE_START = true;
                ACAMM.StartManager(log_name, Screen.width, Screen.height);
                is_FirstQuestion = false;
            }

            // With a 0.02 s step, the third sample is stamped 0.06.
            timer += Time.deltaTime;
            GameTime.Add(timer);
            Eyepos_x.Add(Input.mousePosition.x);
            Eyepos_y.Add(Input.mousePosition.y);
            count++;
            if (Create_Panel.PanelVideoPlayer != null && Num_Of_Panels.NOP == (int)Num_Of_Panels.Num_Panels.Six && Create_Panel.PanelVideoPlayer.isPlaying && debugBool == false)
            {
                Debug.Log("動画が始まってから" + timer.ToString() + "秒でした。");
                debugBool = true;
            }
        }

        // End of run is signalled by shateki_manege; this block stays active across steps until
        // the images are shown and GazeView_Flag is cleared.
        if (shateki_manege.GazeView_Flag == true && shateki_manege.VideoPlayed == false)
        {
            // Runs once per run, because setting countstop to 1 also stops the sampling above.
            if (countstop == 0)
            {
                // Freezes the number of rows EyeLog writes; it equals the current list sizes.
                countend = count;
                // Must come before EyeLog, which reads resolution and datacount; CreateHeatMap
                // sets those before its first await.
                CreateHeatMap();
                EyeLog();
                ACAMM.EndManager();
                StartCoroutine(ACAMM.ReStart_ExeAwake());
                read_flag = true;
                StaticVariableField.TraceTimeCountBool = true;
                countstop = 1;
                Debug.Log("Call!");
            }

            // Polled each step until CreateHeatMap finishes; the file names must match the
            // playDate that Start set.
            if (heatmap_flag == 1)
            {
                Texture2D image_texture = ReadPng(Application.dataPath + "/../YOUR_RECORD/" + LoadSaveData.PlayerName_str + "/" + playDate + "_HM.png");
                Texture2D line_texture = ReadPng(Application.dataPath + "/../YOUR_RECORD/" + LoadSaveData.PlayerName_str + "/" + playDate + "_Line.png");

                // In Panel_Mode with setting Six outside GazeTestScene, the samples go to EyeTrace
                // instead of turning on the heat map canvases; both inner branches do the same.
                if (Num_Of_Panels.NOP == (int)Num_Of_Panels.Num_Panels.Six && TitleManager.Shateki_mode == "Panel_Mode"
                    && SceneManager.GetActiveScene().name != "GazeTestScene")
                {
                    eyeTrace.TraceStart(Eyepos_x, Eyepos_y, playDate);
                }
                else
                {
                    if (SceneManager.GetActiveScene().name == "GazeTestScene")
                    {
                        image_canvas.SetActive(true);
                        line_canvas.SetActive(true);
                        shateki_manege.HeatMapEnabled = true;
                    }
                    else
                    {
                        image_canvas.SetActive(true);
                        line_canvas.SetActive(true);
                        shateki_manege.HeatMapEnabled = true;
                    }
                }

                // Sprites span the whole texture with their pivot at the bottom-left corner.
                Sprite image_sprite = Sprite.Create(image_texture, new Rect(0, 0, image_texture.width, image_texture.height), Vector2.zero);
                Sprite line_sprite = Sprite.Create(line_texture, new Rect(0, 0, line_texture.width, line_texture.height), Vector2.zero);

                image_canvas.GetComponent<UnityEngine.UI.Image>().sprite = image_sprite;
                line_canvas.GetComponent<UnityEngine.UI.Image>().sprite = line_sprite;

                // GazeTestScene has no status panel (Awake skips its lookups), so it is filled in only
                // in the other scenes.
                if (SceneManager.GetActiveScene().name != "GazeTestScene")
                {
                    Status_Background.SetActive(true);

                    string lang = Localize.langage == Langage.English ?
                                Localize.Key_English : Localize.Key_Japanese;
                    string userName_key = Localize._localizeData[Keyword_User][lang];
                    string date_key = Localize._localizeData[Keyword_Date][lang];
                    string totalDistance_key = Localize._localizeData[Keyword_Distance][lang];

                    propaty_userName_Obj.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = userName_key;
                    propaty_userName_Obj.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = LoadSaveData.PlayerName_str;

                    propaty_Date_Obj.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = date_key;
                    propaty_Date_Obj.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = playDate_Display;

                    // Sums the straight-line steps between consecutive samples, each truncated to
                    // whole pixels before adding: (0,0) to (3,4) to (3,5.9) gives 5 + 1 = 6 px.
                    // Fewer than two samples give 0.
                    int TotalDistance = 0;
                    for (int i = 0; i < Eyepos_x.Count - 1; i++)
                    {
                        TotalDistance += (int)Mathf.Sqrt(Mathf.Pow((Eyepos_x[i + 1] - Eyepos_x[i]), 2) + Mathf.Pow((Eyepos_y[i + 1] - Eyepos_y[i]), 2));
                    }
                    propaty_Distance_Obj.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = totalDistance_key;
                    propaty_Distance_Obj.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = TotalDistance.ToString() + " px";
                }

                shateki_manege.debug_time_2 = Time.time;
                heatmap_flag = 0;
                displayGazedata = true;

                // Clearing the flag ends the end-of-run block; countstop stays 1, so sampling
                // stays stopped until a reset.
                shateki_manege.GazeView_Flag = false;
            }
        }
        
        // Rerunning Start begins a fresh run with new lists, a new timestamp and a new snapshot
        // coroutine; resetExecution then hides the results in the same step.
        if(Reset_Data)
        {
            Start();
            StaticVariableField.TraceTime = 0;
            StaticVariableField.TraceTimeCountBool = false;
            resetExecution = true;
            Reset_Data = false;
        }

        // Checks only image_canvas and hides all three result objects together.
        if (resetExecution == true)
        {
            if (displayGazedata == true)
            {
                Debug.Log("Line消去");
                if (image_canvas.activeSelf)
                {
                    image_canvas.SetActive(false);
                    line_canvas.SetActive(false);
                    Status_Background.SetActive(false);
                }
            }
            displayGazedata = false;
            resetExecution = false;
        }
    }

    public void Restart()
    {
        SceneManager.LoadScene("EasyScene");
    }

    public void Title()
    {
        SceneManager.LoadScene("TitleScene");
    }

    public void End()
    {
        Application.Quit();
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// Appends one record to the run's CSV: a date and total-distance pair, a settings header and
    /// row, the screen size and sample count, then one row per sample. Returns without writing when
    /// there are no samples.
    /// </summary>
    void EyeLog()
    {
        if (Eyepos_x.Count == 0) return;

        int TotalDistance = 0;
        // Same truncated step sum as the status panel uses.
        for (int i = 0; i < Eyepos_x.Count - 1; i++)
        {
            TotalDistance += (int)Mathf.Sqrt(Mathf.Pow((Eyepos_x[i + 1] - Eyepos_x[i]), 2) + Mathf.Pow((Eyepos_y[i + 1] - Eyepos_y[i]), 2));
        }

        string DataSaveOut_str = Application.dataPath + "/../YOUR_RECORD/" + LoadSaveData.PlayerName_str + "/";

        if (!Directory.Exists(DataSaveOut_str))
        {
            Directory.CreateDirectory(DataSaveOut_str);
        }

        Encoding enc = Encoding.GetEncoding("UTF-8");
        StreamWriter sw;

        // The file name follows the same rule as log_name in Start; the second StreamWriter
        // argument means append, so an existing file with that name gets a further record.
        if (TitleManager.Shateki_mode == "Panel_Mode" && Num_Of_Panels.NOP != (int)Num_Of_Panels.Num_Panels.One)
        {
            sw = new StreamWriter(Application.dataPath + "/../YOUR_RECORD/" + LoadSaveData.PlayerName_str + "/" + playDate + "_" + panelNum + "-0" + shateki_manege.Set_Counter.ToString() + ".csv", true, enc);
        }
        else
        {
            sw = new StreamWriter(Application.dataPath + "/../YOUR_RECORD/" + LoadSaveData.PlayerName_str + "/" + playDate + ".csv", true, enc);
        }

        sw.WriteLine("#Date,TotalDistance");
        sw.WriteLine(playDate + "," + TotalDistance.ToString());
        sw.Write("#Mode,Background,Guns,DwellTime,Status,Icons,YOURBGM,NumberOfPanels");
        sw.Write(",");
        // Panel_Mode adds a Dwelltime_n and GazeDistance_n header pair for each entry of
        // DwellTime_flo_Log.
        if (TitleManager.Shateki_mode == "Panel_Mode")
        {
            for (int i = 0; i < DwellTime_flo_Log.Length; i++)
            {
                sw.Write("Dwelltime_" + (i + 1).ToString() + ",GazeDistance_" + (i + 1).ToString() + ",");
            }
        }
        sw.WriteLine("AssessmentMode, UniAxialMode, Respawn, RespawnTime");

        if (TitleManager.Shateki_mode == "Default")
        {
            sw.Write("Shateki");
        }
        else
        {
            sw.Write("YOUR_RESOURCES");
        }
        sw.Write(",");
        switch (Option_Manager.Back_Ground_num)
        {
            case (int)Background.Red_and_White:
                sw.Write("RedAndWhite");
                break;
            case (int)Background.Black:
                sw.Write("Black");
                break;
            case (int)Background.White:
                sw.Write("White");
                break;
            case (int)Background.Gray:
                sw.Write("Gray");
                break;
        }
        sw.Write(",");
        switch (Option_Manager.Ball_type)
        {
            case (int)Type.Normal:
                sw.Write("Gun");
                break;
            case (int)Type.Color:
                sw.Write("Gun");
                break;
            case (int)Type.Concentration:
                sw.Write("Gun");
                break;
            case (int)Type.Bubble:
                sw.Write("Bubble");
                break;
            case (int)Type.Crown:
                sw.Write("Crown");
                break;
            case (int)Type.None:
                sw.Write("None");
                break;
        }
        sw.Write(",");
        // N1 gives one decimal, e.g. 2.5.
        sw.Write(Option_Manager.See_time.ToString("N1"));
        sw.Write(",");
        if (StaticVariableField.StatusEnabled)
        {
            sw.Write("On");
        }
        else
        {
            sw.Write("Off");
        }
        sw.Write(",");
        if (StaticVariableField.IconEnabled)
        {
            sw.Write("On");
        }
        else
        {
            sw.Write("Off");
        }
        sw.Write(",");
        // The BGM column is the file name at index PlayBGMNum_int in Create_wavFileName_list.
        sw.Write(Option_Manager.Create_wavFileName_list[Option_Manager.PlayBGMNum_int]);
        sw.Write(",");
        // In Default mode the panel column is left empty and the row ends there; other modes go on
        // with the panel count, Panel_Mode's dwell and distance pairs, and the On/Off flags.
        if (TitleManager.Shateki_mode == "Default")
        {
            sw.Write("");
        }
        else
        {
            switch (Num_Of_Panels.NOP)
            {
                case (int)Num_Of_Panels.Num_Panels.One:
                    sw.Write("15");
                    break;
                case (int)Num_Of_Panels.Num_Panels.Two:
                    sw.Write("9");
                    break;
                case (int)Num_Of_Panels.Num_Panels.Three:
                    sw.Write("4");
                    break;
                case (int)Num_Of_Panels.Num_Panels.Four:
                    sw.Write("3");
                    break;
                case (int)Num_Of_Panels.Num_Panels.Five:
                    sw.Write("2");
                    break;
                case (int)Num_Of_Panels.Num_Panels.Six:
                    sw.Write("1");
                    break;
            }
            sw.Write(",");
            if (TitleManager.Shateki_mode == "Panel_Mode")
            {
                for (int i = 0; i < DwellTime_flo_Log.Length; i++)
                {
                    sw.Write(DwellTime_flo_Log[i].ToString("N1") + "," + GazeDistance_flo_Log[i].ToString("N0") + ",");
                }
            }
            if (AssessmentMode.Assessment)
            {
                sw.Write("On");
            }
            else
            {
                sw.Write("Off");
            }
            sw.Write(",");
            if (XAxisBtn.XAxisMode)
            {
                sw.Write("On");
            }
            else
            {
                sw.Write("Off");
            }
            sw.Write(",");
            // RespawnTime gets a value only when respawn is on; otherwise the row ends after Off.
            if (StaticVariableField.RespawnEnabled)
            {
                sw.Write("On");
                sw.Write(",");
                sw.Write(StaticVariableField.RespawnTime_flo.ToString("N1"));
            }
            else
            {
                sw.Write("Off");
            }
        }
        sw.WriteLine("");

        sw.WriteLine("#Screen_X[px],Screen_Y[px],GazeDataCount");
        // datacount was set by CreateHeatMap, which ran just before this method.
        sw.WriteLine(resolution[0].ToString() + "," + resolution[1].ToString() + "," + datacount.ToString());
        sw.WriteLine("#GameTime[s],Gaze_X[px],Gaze_Y[px]");
        // Writes countend rows, one for each sample taken.
        for (int j = 0; j < countend; j++)
        {
            // f3 keeps milliseconds of game time; coordinates are written as whole pixels with F0,
            // e.g. 512.8 as 513.
            sw.Write(GameTime[j].ToString("f3"));
            sw.Write(",");
            sw.Write(Eyepos_x[j].ToString("F0"));
            sw.Write(",");
            sw.Write(Eyepos_y[j].ToString("F0"));
            sw.WriteLine("");
        }
        sw.Flush();
        sw.Close();
    }

    public static class PNC
    {
        public static string PathNameConverter(string tg) => string.Format("{0}" + tg + "{1}", "", "");

        /// <summary>
        /// Seconds since midnight on the local clock, built from the hour, minute, second and
        /// millisecond fields: 13:05:07.250 gives 13*3600 + 5*60 + 7 + 0.25 = 47107.25.
        /// </summary>
        public static float NowTimeToInt()
        {
            string[] t = DateTime.Now.ToString("yyyyMMdd_HH:mm:ss:fff").Split('_')[1].Split(':');
            return float.Parse(t[0]) * 3600 + float.Parse(t[1]) * 60 + float.Parse(t[2]) + float.Parse(t[3]) / 1000f;
        }
    }

    /// <summary>
    /// Static, so other classes can read the current run's sampling clock.
    /// </summary>
    public static float GetGazeTime()
    {
        return timer;
    }



    /// <summary>
    /// One second after startsnapshot starts it, saves a full screenshot as Screenshot_ plus
    /// playDate plus .png in the user's record folder and keeps its path for ConbineSSAndHM_Method.
    /// </summary>
    private IEnumerator TakeScreenShot_Coroutine()
    {
        yield return new WaitForSeconds(1.0f);

        string Path = "./YOUR_RECORD/" + LoadSaveData.PlayerName_str;
        if (!Directory.Exists(Path))
        {
            Directory.CreateDirectory(Path);
        }
        gazeViewSceenShot_1Second = Application.dataPath + "/../YOUR_RECORD/" + LoadSaveData.PlayerName_str + "/Screenshot_" + playDate + ".png";
        ScreenCapture.CaptureScreenshot(gazeViewSceenShot_1Second);
    }

    const string gazeViewSceenShot_1SecondPath = "./YOUR_RECORD/";
    string gazeViewSceenShot_1Second;
    const string conbineSSAndHMPath = "./YOUR_RECORD/";

    /// <summary>
    /// Draws the heat map PNG over the one-second screenshot at the top-left corner at its own
    /// pixel size, and saves the result as playDate plus _SS_HM.png under ./YOUR_RECORD relative to
    /// the working directory. Returns early if the heat map file does not exist.
    /// </summary>
    void ConbineSSAndHM_Method()
    {
        if (!File.Exists(Application.dataPath + "/../YOUR_RECORD/" + LoadSaveData.PlayerName_str + "/" + playDate + "_HM.png")) return;
        Bitmap bmp1 = new Bitmap(gazeViewSceenShot_1Second);
        Bitmap bmp2 = new Bitmap(Application.dataPath + "/../YOUR_RECORD/" + LoadSaveData.PlayerName_str + "/" + playDate + "_HM.png");

        System.Drawing.Graphics text = System.Drawing.Graphics.FromImage(bmp1);
        Debug.Log("bmp1::" + bmp1.Width + ",," + bmp1.Height);
        Debug.Log("bmp2::" + bmp2.Width + ",," + bmp2.Height);
        text.DrawImage(bmp2, 0, 0, bmp2.Width, bmp2.Height);
        text.Dispose();
        bmp1.Save(conbineSSAndHMPath + LoadSaveData.PlayerName_str + "/" + playDate + "_SS_HM.png", System.Drawing.Imaging.ImageFormat.Png);
        bmp1.Dispose();
        bmp2.Dispose();
    }
}
