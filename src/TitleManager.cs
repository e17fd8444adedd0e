/*
 * Runs the title scene. At start it resets the shared static flags, hides the option and
 * image-select canvases, and copies option values into other managers. Half a second later it
 * wires up the option tabs and the reset-to-default dialog. Each frame, Escape quits after a short
 * delay; otherwise keyboard shortcuts switch canvases, quit, start the game, toggle mute, gaze
 * lines or the cursor, and take screenshots. No shortcut works while the option or image-select
 * canvas is shown, and O, T, E and S are also blocked while IsFocused is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// タイトルシーンのマネージャー
/// </summary>
public class TitleManager : MonoBehaviour
{
    /// <summary> サウンド用のソース </summary>
    public AudioClip se = default;
    /// <summary> オーディオスルース </summary>
    AudioSource audiosource = default;
    /// <summary> 画面幅 </summary>
    int Width;
    /// <summary>  画面高さ </summary>
    int Height;
    /// <summary> シャッテキのモード選択 </summary>
    public static string Shateki_mode;
    /// <summary>
    /// 追加リスポーンを動かすか
    /// </summary>
    public static bool Respawn;
    /// <summary>
    /// オプション等のフォーカスを持っているか
    /// </summary>
    public static bool IsFocused;
    /// <summary>
    /// DebugLog表示用変数
    /// </summary>
    private bool debugBool;
    /// <summary>
    /// タイトルシーンの基本Canvas
    /// </summary>
    public GameObject Canvas, Option_Canvas, ImageSelectCanvas;
    /// <summary>
    /// オプション等のCanvasコンポーネント格納用
    /// </summary>
    Canvas option_canvas;

    /// <summary>
     /// イメージセレクトのCanvasコンポーネント格納用
     /// </summary>
    [SerializeField] Canvas imageselect_Canvas;

    GameObject See_Time_manager;

    public AudioSource SE;

    public GameObject Credit_Image, Btn, Explain_Image, MainCamera, CreditCamera, CreditCanvas;

    /// <summary>
    /// ImageSelect用オブジェクト
    /// </summary>
    GameObject onePanel_Texture, onePanel_Movie, onePanel_TexturePath, onePanel_MoviePath;

    bool loadComplete;


    /// <summary>
    /// These arrays are parallel: tab button j selects panel j. TabButton_Init indexes the buttons
    /// by the panel count, so there must be at least as many buttons as panels.
    /// </summary>
    [SerializeField] private Button[] OptionTab_Button;
    [SerializeField] private GameObject[] OptionTab_Panel;

    [SerializeField] private Button defalt_Button;
    [SerializeField] private GameObject defalt_dialog_Panel;


    /// <summary>
    /// ScrollBar_Enable turns these scroll view parts on or off together.
    /// </summary>
    [SerializeField] private ScrollRect sr;
    [SerializeField] private Image sr_image;
    [SerializeField] private Image sr_handle_image;


    [SerializeField] private GazeTraceBtn _GTB;
    [SerializeField] private Canvas Shortcut_Canvas;


    // Use this for initialization
    private void Start()
    {
        // This is fetched first because option_canvas is used just below and by Shortcut on every
        // frame.
        option_canvas = Option_Canvas.GetComponent<Canvas>();
        Application.targetFrameRate = 30;
        // These fields are static, so they keep their values from a previous scene; they are reset
        // here each time the title loads.
        Respawn = false;
        IsFocused = false;
        // Seeds the last-logged value so that Update logs only when IsFocused actually changes.
        this.debugBool = IsFocused;
        this.audiosource = GetComponent<AudioSource>();
        audiosource.clip = this.se;
        Width = Screen.width;
        Height = Screen.height;
        option_canvas.enabled = false;
        ImageSelectCanvas.GetComponent<Canvas>().enabled = false;
        // Copies settings held by Option_Manager into the gaze timer and the shooting manager,
        // which are used in later scenes.
        Mouse_on_judge.eye_time = Option_Manager.See_time;


        Shateki_mode = "Panel_Mode";
        shateki_manege.Ball_type = Option_Manager.Ball_type;

        Cursor.visible = true;

        loadComplete = false;

        // The image-select objects are found by hierarchy path only in TitleScene; in any other
        // scene these fields stay null.
        if (SceneManager.GetActiveScene().name == "TitleScene")
        {
            onePanel_Texture = GameObject.Find("ImageSelectCanvas/Image/Content/BackGround/1PanelBackGround");
            onePanel_TexturePath = GameObject.Find("ImageSelectCanvas/Image/Content/BackGround/1PanelGraph_txt/Address_txt");
            onePanel_Movie = GameObject.Find("ImageSelectCanvas/Image/Content/BackGround/1PanelMovieBackGround");
            onePanel_MoviePath = GameObject.Find("ImageSelectCanvas/Image/Content/BackGround/1PanelGraph_txt/Movie_Address_txt");
        }

        // Tab and reset-button wiring waits 0.5 s inside Delay, so those buttons do nothing during
        // the first half second.
        StartCoroutine(this.Delay());


        Shortcut_Canvas.enabled = false;

    }


    /// <summary>
    /// 起動時処理（ローカル変数読み込み後タブやボタン等の初期化
    /// </summary>
    /// <returns></returns>
    private IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
        TabButton_Init();
        DefaltButton_Init();
    }

    void Update()
    {

        if (this.debugBool != TitleManager.IsFocused)
        {
            Debug.Log("IsFocused: " + TitleManager.IsFocused.ToString());
            this.debugBool = TitleManager.IsFocused;
        }


        // Escape is checked before Shortcut, so it quits even while a canvas is open and the
        // shortcut early returns would apply.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            StartCoroutine(this.Delay2());
        }
        else
        {
            Shortcut();

        }
    }

    // ショートカットの定義
    private void Shortcut()
    {
        // オプションの表示中はここ以下に処理を入れない
        if (option_canvas.enabled)
        {
            return;
        }

        // イメージセレクトの表示中はここ以下に処理を入れない
        if (imageselect_Canvas.enabled)
        {
            return;
        }


        // O hides the other two canvases and shows the options. From then on, the early return
        // above blocks every shortcut until the option canvas is turned off elsewhere.
        if (Input.GetKeyDown(KeyCode.O) && !TitleManager.IsFocused)
        {
            ImageSelectCanvas.GetComponent<Canvas>().enabled = false;
            Canvas.GetComponent<Canvas>().enabled = false;
            option_canvas.enabled = true;
            SE.Play();
        }

        // T returns to the main canvas. It switches back from the credit camera if the main camera
        // is off, hides the credit, button and explanation objects, and sets Time.timeScale back
        // to 1.
        if (Input.GetKeyDown(KeyCode.T) && !TitleManager.IsFocused)
        {
            ImageSelectCanvas.GetComponent<Canvas>().enabled = false;
            option_canvas.enabled = false;
            Canvas.GetComponent<Canvas>().enabled = true;

            if (!MainCamera.activeSelf)
            {
                MainCamera.SetActive(true);
                CreditCamera.SetActive(false);
                CreditCanvas.SetActive(false); ;
            }
            Credit_Image.SetActive(false);
            Btn.SetActive(false);
            Explain_Image.SetActive(false);
            Time.timeScale = 1;
            SE.Play();
        }

        //リスタート
        if (Input.GetKeyDown(KeyCode.E) && !TitleManager.IsFocused)
        {
            // The return stops any later shortcut from firing in the same frame.
            StartCoroutine(this.Delay2());
            return;
        }

        //スタート
        if (Input.GetKeyDown(KeyCode.S) && !TitleManager.IsFocused)
        {
            // Mode 2 is read in later scenes; for example, Mode_Judge enlarges its object in that
            // mode. The scene change waits for the click sound to finish.
            shateki_manege.Mode = 2;
            Shateki_mode = "Default";
            StartCoroutine(this.Move_Scene("Second"));
            return;
        }

        //BGM,SEのミュート状態をトグル
        if (Input.GetKeyDown(KeyCode.B))
        {
            // B, G, M and C work even while IsFocused is set.
            StartCoroutine(BGM_SE_MuteManagement.MuteStateChange());
            Debug.Log("AudioSetting_Canvas.MixerChange()");
        }

        //視線ライン表示切り替え（GazeTrace_Button（タグ）を探してClickedGazeTraceBtn到達
        if (Input.GetKeyDown(KeyCode.G))
        {
            SE.Play();
            Debug.Log(SceneManager.GetActiveScene().buildIndex);
            // In the title scene the serialized gaze-trace button handles the toggle; in other
            // scenes the first GazeLinkLine_Create found is reset instead.
            if (SceneManager.GetActiveScene().name == "TitleScene")
            {
                _GTB.ClickedGazeTraceBtn();
            }
            else
            {
                FindObjectOfType<GazeLinkLine_Create>().gazeLinkLineBoolReset();
            }
        }

        //カーソル表示切替
        if (Input.GetKeyDown(KeyCode.M))
        {
            SE.Play();
            Cursor.visible = !Cursor.visible;
        }

        //スクリーンショット
        if (Input.GetKeyDown(KeyCode.C))
        {
            // Uses the first active Capture component found in the scene.
            FindObjectOfType<Capture>().ScreenShot();
        }

    }

    /// <summary>
    /// TabPanel初期化
    /// </summary>
    private void TabButton_Init()
    {
        // The selected tab's button is tinted black and the others light grey.
        Color on_color = new Color(0f, 0f, 0f);
        Color off_color = new Color(0.75f, 0.75f, 0.75f);
        for (int i = 0; i < OptionTab_Button.Length; i++)
        {
            // A C# for-loop variable is shared by every closure, so capturing i directly would
            // make every listener see the final count; the copy gives each listener its own index.
            int _i = i;
            OptionTab_Button[i].onClick.AddListener(() =>
            {
                // Clicking tab _i activates panel _i and deactivates all the other panels.
                for (int j = 0; j < OptionTab_Panel.Length; j++)
                {
                    if (j == _i)
                    {
                        OptionTab_Button[j].GetComponent<Image>().color = on_color;
                        OptionTab_Panel[j].SetActive(true);
                    }
                    else
                    {
                        OptionTab_Button[j].GetComponent<Image>().color = off_color;
                        OptionTab_Panel[j].SetActive(false);
                    }
                }
                Debug.Log("_k:" + _i.ToString());

                SE.Play(); // SE
            });
        }
        // Tab 0 is the one shown as selected at start.
        int current_panel = 0;
        for (int k = 0; k < OptionTab_Panel.Length; k++)
        {
            if (k == current_panel)
            {
                OptionTab_Button[k].GetComponent<Image>().color = on_color;
                OptionTab_Panel[k].SetActive(true);
            }
            else
            {
                OptionTab_Button[k].GetComponent<Image>().color = off_color;
                OptionTab_Panel[k].SetActive(false);
            }
        }
    }

    // DefaltButton 初期化
    private void DefaltButton_Init()
    {
        // 左下、ディフォルトの設定へ戻すボタンクリック時
        this.defalt_Button.onClick.AddListener(() =>
        {

            // ダイアログを表示して選択を促す
            this.defalt_dialog_Panel.SetActive(true);

            // The listeners are added once here, so opening the dialog again does not stack extra
            // handlers.
            SE.Play(); // SE
        });



        // ディフォルトの設定へ戻す確認ダイアログパネル
        var buttons = this.defalt_dialog_Panel.GetComponentsInChildren<Button>();

        // 「いいえ」がクリックされた時
        buttons[0].onClick.AddListener(() =>
        {

            // パネルを消す
            this.defalt_dialog_Panel.SetActive(false);

            // buttons[0] and buttons[1] follow the dialog's hierarchy order, so the "no" button
            // must come before the "yes" button and both must exist.
            SE.Play(); // SE
        });

        // 「はい」がクリックされた時
        buttons[1].onClick.AddListener(() =>
        {
            // ディフォルト値へ戻す処理
            StartCoroutine(FindObjectOfType<LoadSaveData>().ResetSettingData());

            // 確認ダイアログのパネルを消す
            this.defalt_dialog_Panel.SetActive(false);

            // ResetSettingData runs as a coroutine owned by this manager, so it keeps going after
            // the dialog hides but stops if this object is disabled or destroyed.
            SE.Play(); // SE
        });

    }

    // イメージセレクト画面でスクロールバーを表示する際の倍率補正用
    public void ScrollBar_Enable(bool which)
    {
        // Passing true turns on the scroll rect, both its images and the scale-correction lerp in
        // the first ScrollBarAdjust_for_SelectImageCanvas found; passing false turns them all off.
        FindObjectOfType<ScrollBarAdjust_for_SelectImageCanvas>().lerp_flag = which;
        sr.enabled = which;
        sr_image.enabled = which;
        sr_handle_image.enabled = which;
    }

    /// <summary>
    /// フォーカスのないアプリが終了しないように
    /// </summary>
    /// <returns></returns>
    private IEnumerator Delay2()
    {
        // The 0.5 s wait comes before Application.Quit, which has no effect inside the editor.
        yield return new WaitForSeconds(0.5f);
        Application.Quit();
    }

    /// <summary>
    /// 指定した名前のシーンへ移動する
    /// </summary>
    /// <param name="to_scenen">移動するシーンの名前</param>
    /// <returns></returns>
    private IEnumerator Move_Scene(string to_scenen)
    {
        // Polls once per frame until the sound ends, so the scene load does not cut the sound off.
        SE.Play();
        while (SE.isPlaying)
        {
            yield return null;
        }
        SceneManager.LoadScene(to_scenen);

    }

}
