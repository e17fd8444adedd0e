/*
 * Replays a recorded gaze path over the shown panel, then restores the heat map views and saves
 * one screenshot. TraceStart takes the raw screen-space samples and keeps about 60% of them. It
 * converts each kept sample into two coordinate sets: one centred on TraceCanvas for the eye icon
 * and one centred on TrailCanvas for the trail object. It then starts the Go coroutine, which
 * steps both objects through the points until they run out or a skip is flagged, and then resets
 * the UI and buttons. RepeatEyeTrace reruns Go on the points from the last TraceStart, so
 * TraceStart must have run first.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class EyeTrace : MonoBehaviour
{
    [SerializeField]
    private BGMOnOff bgmOnOff;

    //ポジションx軸
    private List<float> eyePosX;

    //ポジションy軸
    private List<float> eyePosY;

    //Profile use Trail
    private List<float> eyePosX_Trail;

    //Profile use Trail
    private List<float> eyePosY_Trail;

    //eyetraceUIのRectTransform
    private RectTransform eyeIcon_Transform;

    /// <summary>
    /// Enabled only while Go runs, so the icon is hidden between replays.
    /// </summary>
    private Image eyeIconImage;

    //画像サイズ変更用にcreate_panelを取ってくる
    private Create_Panel create_Panel;

    //モルターの視線が読み込んだパネルに相対して縮小する定数(元々、キャリブレーターに合わせてあったため)
    private const float REDUCTION = 0.6f;

    //canvas_Xの値格納
    private float canvas_X;

    //canvas_Yの値格納
    private float canvas_Y;

    //trailcanvas_Xの値格納
    private float trailCanvas_X;

    //trailcanvas_Yの値格納
    private float trailCanvas_Y;

    //canvas_X / 2の値格納
    private float canvas_X_Half;

    //canvas_Y / 2の値格納
    private float canvas_Y_Half;

    //trailcanvas_X / 2の値格納
    private float trailCanvas_X_Half;

    //trailcanvas_Y / 2の値格納
    private float trailCanvas_Y_Half;

    //モニターの高さ
    private float height;

    //モニターの幅
    private float width;

    //モニターの高さ/canvasの高さ
    private float multiHeight;

    //モニターの幅 / canvasの幅
    private float multiWidth;

    //Trailキャンバスのバージョン(モニターの高さ / trailcanvasの高さ)
    private float multiTrailHeight;

    //Trailキャンバスのバージョン(モニターの幅 / trailcanvasの幅)
    private float multiTrailWidth;

    //視線の描画のディレイの際に用いる
    private float debugTime;

    //視線挙動の経過時間計測
    private bool countTime;

    //動画フラグ
    private bool movieFlag;

    //キャプチャー済みかどうか
    private bool snapSS;

    //画像データの番号
    int panelCount;

    //シーン内のスナップ処理のスクリプトを取得
    private SnapScreenShot snapScreenShot;

    //ハッシュ => ファイル名描画に用いるファイル情報の一つ
    private string panelNum;

    //被験者ID
    private string playDate;

    //パネルを表示する際に触った、Canvas
    public RectTransform TraceCanvas;

    //Trailを表示する際に触った、Canvas
    public RectTransform TrailCanvas;

    //gazeTrailのオブジェクト座標に関する情報を保持
    public RectTransform gazeTrail_Transform;

    //Canvasの下に入っているEyeIconキューブ　GazeTrailと合わせて視線挙動を描画
    public GameObject EyeIcon;

    //canvasを切り離して入るのでミニマップ(今回はヒートマップ)で使用しています。
    public GameObject image_canvas;

    //canvasを切り離して入るので視線挙動で使用しています。
    public GameObject line_canvas;

    //Trailのオブジェクトを保持
    public GameObject GazeTrailObject;

    public GameObject SkipBtn;

    public GameObject RepeatBtn;

    public GameObject PressArrow;

    //webカメラがチラついてしまう状況を回避する(撮影データにシーンで映るため) +表示のし忘れ防止のため視線終了時(go内)で表示 = Webcam.cs
    public GameObject WebCamCanvas;

    void Start()
    {
        //イベントパネルで起動したモードがパネル画面かどうか
        if (Num_Of_Panels.NOP == 5 && TitleManager.Shateki_mode == "Panel_Mode")
        {
            //Create_Panelスクリプトの参照
            create_Panel = GameObject.Find("Create_panel").GetComponent<Create_Panel>();
        }
        else
        {
            // With no Create_Panel, every movie stop, play and pause call in TraceStart and Go is
            // skipped, so movie panels get playback control only in this mode.
            create_Panel = null;
        }

        //初期化
        eyeIcon_Transform = EyeIcon.GetComponent<RectTransform>();

        //画像を描画するためにEyeIconのImageを取ってくる
        eyeIconImage = EyeIcon.GetComponent<Image>();

        //canvasの縦のサイズを格納
        canvas_X = TraceCanvas.sizeDelta.x;

        //canvasの横のサイズを格納
        canvas_Y = TraceCanvas.sizeDelta.y;

        //視線挙動描画に使用するcanvasの縦のサイズを格納
        trailCanvas_X = TrailCanvas.sizeDelta.x;

        //視線挙動描画に使用するcanvasの横のサイズを格納
        trailCanvas_Y = TrailCanvas.sizeDelta.y;

        //canvas_X / 2を格納(canvas単位の中心点)
        canvas_X_Half = canvas_X / 2;

        //canvas_Y / 2を格納(canvas単位の中心点)
        canvas_Y_Half = canvas_Y / 2;

        //canvasを使用して視線挙動を描画する際の中心座標
        trailCanvas_X_Half = trailCanvas_X / 2;

        //canvasを使用して視線挙動を描画する際の中心座標
        trailCanvas_Y_Half = trailCanvas_Y / 2;

        //モニターの縦サイズを取得
        height = Screen.height;

        //モニターの横サイズを取得
        width = Screen.width;

        //cnavasの倍率を計算し取得
        multiHeight = canvas_Y / height * 1f;

        //cnavasの倍率を計算し取得
        multiWidth = canvas_X / width * 1f;

        //cnavas_Trailの倍率を計算し取得
        multiTrailHeight = trailCanvas_Y / height * 1f;

        //cnavas_Trailの倍率を計算し取得
        multiTrailWidth = trailCanvas_X / width * 1f;

        //debug内で使用
        countTime = false;

        //debug
        debugTime = 0;

        // Stays false until TraceStart reads a movie extension, and then keeps its value for
        // RepeatEyeTrace.
        movieFlag = false;

        //一回で複数画像のスナップを撮ってしまうのを防ぐ
        snapSS = false;

        //一つ目のファイルを読み込む際に使うため
        panelCount = 0;

        //盾きゲームオブジェクトにResultSaveを張り付けているのでGameObject.Findのアクセスに.SnapScrennShotを足す
        snapScreenShot = GameObject.Find("Allmanege").GetComponent<SnapScreenShot>();

        // Only NOP values 0 to 5 map to a file number; any other value leaves panelNum null in the
        // screenshot name.
        switch (Num_Of_Panels.NOP)
        {
            // NOP 5 gives "01" and NOP 0 gives "15". The value is fixed in Start, so every
            // screenshot name in the scene uses it.
            case 0:
                panelNum = "15"; //15
                break;
            case 1:
                panelNum = "09"; //09
                break;
            case 2:
                panelNum = "04"; //04
                break;
            case 3:
                panelNum = "03"; //03
                break;
            case 4:
                panelNum = "02"; //02
                break;
            case 5:
                panelNum = "01"; //01
                break;
            default:
                break;
        }
    }

    void Update()
    {
    }

    //視線の情報を渡して視線を描画するスタートの関数　////////////////////////////////////////////////////////////////////////////////////////////////////
    public void TraceStart(List<float> eyeX, List<float> eyeY, string date)
    {
        //振り分け用画像ファイルのパス
        string filetype = UseImageSelectManager.UseImageURL_OnePanels[panelCount];

        //振り分け用
        string extension = Path.GetExtension(filetype);

        // The match is exact and case-sensitive. Only the listed spellings change the flag; any
        // other extension, for example ".Mp4" or ".tiff", leaves movieFlag as the previous panel
        // set it.
        switch (extension)
        {
            case ".mp4":
                movieFlag = true;
                break;
            case ".MP4":
                movieFlag = true;
                break;
            case ".mov":
                movieFlag = true;
                break;
            case ".MOV":
                movieFlag = true;
                break;
            case ".avi":
                movieFlag = true;
                break;
            case ".AVI":
                movieFlag = true;
                break;
            case ".m4v":
                movieFlag = true;
                break;
            case ".M4V":
                movieFlag = true;
                break;
            case ".wmv":
                movieFlag = true;
                break;
            case ".WMV":
                movieFlag = true;
                break;

            // Still-image extensions clear the flag, so a movie panel before this one does not
            // carry its playback handling into it.
            case ".png":
                movieFlag = false;
                break;
            case ".jpg":
                movieFlag = false;
                break;
            case ".jpeg":
                movieFlag = false;
                break;
            case ".bmp":
                movieFlag = false;
                break;
            case ".gif":
                movieFlag = false;
                break;
        }

        if (create_Panel != null)
        {
            // The movie is stopped before the points are rebuilt. Go calls MovieStop then
            // MoviePlay on each run, repeats included, and calls MoviePause after the loop.
            if (movieFlag)
                create_Panel.MovieStop();
        }

        //視線の情報とフラグを初期化
        //ポジションx軸
        eyePosX = new List<float>();
        //ポジションy軸
        eyePosY = new List<float>();
        //Profile use Trail
        eyePosX_Trail = new List<float>();
        //Profile use Trail
        eyePosY_Trail = new List<float>();

        //視線の情報分繰り返し(視線の情報は1あったらそのうち60%の情報のみ使用)
        float Calc = eyeX.Count * REDUCTION;
        // Calc is truncated to an int count, and i / REDUCTION spreads the kept indices over the
        // whole recording. For 10 samples, Calc is 6 and i = 0..5 reads indices 0, 1, 3, 5, 6 and
        // 8. Because i < Count * 0.6, i / 0.6 stays below Count, so no read passes the end of
        // eyeX; eyeY needs at least as many samples. Each value is scaled from screen pixels to
        // canvas units, then shifted by half the canvas so that 0 is the centre. With a 1920-pixel
        // screen and a 1280-unit canvas, x = 960 gives 960 * 0.667 - 640 = 0. The ratios come from
        // Screen size read in Start.
        for (int i = 0; i < (int)Calc; i++)
        {
            //変換過程　eyePosX.Add = (視線情報 / 0.6) * モニターの横幅の倍数 - 半分(中心座標)
            eyePosX.Add(eyeX[(int)(i / REDUCTION)] * multiWidth - canvas_X_Half);

            //変換過程　eyePosY.Add = (視線情報 / 0.6) * モニターの縦幅の倍数 - 半分(中心座標)
            eyePosY.Add(eyeY[(int)(i / REDUCTION)] * multiHeight - canvas_Y_Half);

            //変換過程　eyePosX.Add = (視線情報 / 0.6) * モニターの横幅の倍数 - 半分(中心座標)
            eyePosX_Trail.Add(eyeX[(int)(i / REDUCTION)] * multiTrailWidth - trailCanvas_X_Half);

            //変換過程　eyePosY.Add = (視線情報 / 0.6) * モニターの縦幅の倍数 - 半分(中心座標)
            eyePosY_Trail.Add(eyeY[(int)(i / REDUCTION)] * multiTrailHeight - trailCanvas_Y_Half);
        }

        // Kept for the screenshot name that Go builds after the replay.
        playDate = date;

        // Each TraceStart moves on to the next entry of UseImageURL_OnePanels, so the list needs
        // one path per call. RepeatEyeTrace does not advance the count.
        panelCount += 1;

        // Reset for each new trace, so its first finished replay saves one screenshot and repeats
        // of the same trace save none.
        snapSS = false;

        SkipBtn.GetComponent<SkipRepeatBtn>().DisplayBtn();
        RepeatBtn.GetComponent<SkipRepeatBtn>().DisplayBtn();

        StaticVariableField.ArrowBtnState = true;

        //視線情報が更新される前にAudioがリセットされるのを防ぐ
        WebCamCanvas.SetActive(false);

        //bgm
        bgmOnOff.MainBGMChangeToGazeBGM();

        // Go reads the lists and flags just filled, so they must be complete before this call.
        StartCoroutine("Go");
    }

    /// <summary>
    /// Replays the points from the last TraceStart without rebuilding them. It hides the heat map
    /// canvases and arrow, which Go shows again when it finishes, and re-enables the skip button.
    /// </summary>
    public void RepeatEyeTrace()
    {
        image_canvas.SetActive(false);
        line_canvas.SetActive(false);
        shateki_manege.HeatMapEnabled = false;

        PressArrow.SetActive(false);
        SkipBtn.GetComponent<SkipRepeatBtn>().EnabledBtn();

        

        StartCoroutine("Go");
    }

    //時間差を加えるために行動処理をコルーチン化
    //コルーチン => プログラムの途中で一旦停止し、設定した数値だけ待ってから処理を再開できる
    IEnumerator Go()
    {
        // One index serves all four point lists, which have equal length because TraceStart fills
        // them together.
        int i = 0;

        countTime = true;
        eyeIconImage.enabled = true;
        // Raised for the whole replay and lowered at either exit from the loop below.
        StaticVariableField.GazeTraceRunning = true;
        GazeTrailObject.SetActive(true);

        if (create_Panel != null)
        {
            if (movieFlag)
            {
                Debug.Log("入るとまずい");
                Debug.Log("movieFlag : " + movieFlag);
                create_Panel.MovieStop();
                create_Panel.MoviePlay();
            }
        }

        // Points are read one per frame. An empty list (fewer than two samples once 60% is taken)
        // has no point to show, so the replay ends at once.
        while (true)
        {
            if (eyePosX.Count == 0)
            {
                countTime = false;
                StaticVariableField.GazeTraceRunning = false;
                break;
            }

            //シーン内に描画している視線オブジェクトをずらすことにより、視線を表示
            eyeIcon_Transform.localPosition = new Vector3(eyePosX[i], eyePosY[i], 0);
            //シーン内に描画している視線オブジェクトをずらすことにより、視線を表示
            gazeTrail_Transform.localPosition = new Vector3(eyePosX_Trail[i], eyePosY_Trail[i], 0);

            // The trail is switched on only after the first point is placed, and EyeIconTrace
            // waits a further 0.1 s. This way the jump from the trail object's previous position
            // leaves no streak.
            if (i == 0)
            {
                GazeTrailObject.GetComponent<EyeIconTrace>().TrailRendererOn();
            }

            i++;

            // The skip flag is read after each point, so a skip still shows the first point. The
            // flag is cleared below so that the next replay is not cut short.
            if (eyePosX.Count == i || StaticVariableField.SkipEyeTrace)
            {
                countTime = false;
                StaticVariableField.GazeTraceRunning = false;
                break;
            }

            //コルーチンで用いる関数 => 待ち時間を表す(現在は0で待ち時間を少なくしている)
            yield return new WaitForSeconds(0);
        }

        // These steps run after both a normal end and a skip: hide the icon and trail, show the
        // heat map canvases, then swap the button states.
        shateki_manege.HeatMapEnabled = true;

        eyeIconImage.enabled = false;
        GazeTrailObject.GetComponent<EyeIconTrace>().TrailRendererOff();

        image_canvas.SetActive(true);
        line_canvas.SetActive(true);

        StaticVariableField.SkipEyeTrace = false;

        RepeatBtn.GetComponent<SkipRepeatBtn>().EnabledBtn();
        SkipBtn.GetComponent<SkipRepeatBtn>().DisEnabledBtn();

        if (shateki_manege.Clear_flg == 0)
        {
            PressArrow.SetActive(true);
        }

        if (create_Panel != null)
        {
            if (movieFlag)
                create_Panel.MoviePause();
        }

        //一度だけ撮りたいのでsnapSSを使用
        if (!snapSS)
        {
            //スナップショットのスクリプト内に用意した関数に被験者ID + "_" + PanelNum + 画像のハッシュを渡す(スクリーンショットを撮る)
            snapScreenShot.CaptureScreen(playDate + "_" + panelNum + "-0" + shateki_manege.Set_Counter);
            // Name example: playDate "ID", panelNum "09" and Set_Counter 2 give "ID_09-02". The
            // "-0" prefix yields two digits only while Set_Counter is below 10.
            snapSS = true;
        }

        //コルーチンで用いる関数 => 待ち時間を表す(現在は0で待ち時間を少なくしている)
        yield return new WaitForSeconds(0);
    }
}
