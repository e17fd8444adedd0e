/*
 * Starts an external gaze-mouse helper process once per run, exchanges line commands with it and
 * links it to buttons tagged "exe_awake" and to the X key. The first instance to wake starts the
 * helper with redirected input and output, persists across scene loads and destroys later copies;
 * each active-scene change re-collects the tagged buttons. A click toggles gaze mode by writing
 * "mouse_on" or "mouse_off" and tinting the buttons. Lines from the helper arrive on a background
 * thread, update the shared gaze flags, refocus the game window or carry '#'- and '@'-separated
 * records whose EyeToScreen values become Eyes_X and Eyes_Y. On quit the helper is told to exit
 * and is killed if it is still running after 1.5 seconds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

public class exe_awake : MonoBehaviour
{
    /// <summary>
    /// Matched against a whole trimmed helper line: MOUSE_ON sets the gaze flags on, and MOUSE_OFF
    /// sets them off and refocuses the game window.
    /// </summary>
    const string MOUSE_ON = "0";

    const string MOUSE_OFF = "1";

    //Block区切り文字
    const char blockSepChar = '#';
    
    //Word区切り文字
    const char wordSepChar = '@';


    /// <summary>
    /// Last trimmed helper line; written on the output-reading thread.
    /// </summary>
    string s;

    [SerializeField]
    Texture2D cursorImage;

    /// <summary>
    /// Parallel lists built from the tagged objects. They stay null until the first search, and
    /// Update uses that to know the search has not run yet.
    /// </summary>
    List<Image> eye_image;
    List<Button> eye_button;

    /// <summary>
    /// One helper per run; it goes back to null only in OnApplicationQuit, so scene changes never
    /// start a second one.
    /// </summary>
    public static System.Diagnostics.Process cmdprocess;
    protected delegate bool EnumThreadDelegate(IntPtr hWnd, IntPtr lParam);

    /// <summary>
    /// Win32 imports: GetWindowHandle walks this thread's windows with EnumThreadWindows and
    /// GetCurrentThreadId, and SetUnityWindowHandle focuses the stored window with
    /// SetForegroundWindow.
    /// </summary>
    [DllImport("user32.dll")]
    static extern bool EnumThreadWindows(int dwThreadId, EnumThreadDelegate lpfn, IntPtr lParam);
    [DllImport("Kernel32.dll", EntryPoint = "GetCurrentThreadId")]
    static extern Int32 GetCurrentThreadId();

    [DllImport("user32.dll")]
    static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32.dll")]
    public static extern IntPtr SetWindowPos(IntPtr hWnd, Int32 hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);

    [DllImport("user32.dll")]
    public static extern bool SetWindowText(IntPtr hwnd, String lpString);

    /// <summary>
    /// Static, so it outlives the destroyed duplicates; together with process_flag it lets only the
    /// first instance start the helper.
    /// </summary>
    static GameObject exe_Awake;
    static bool process_flag = false;
    /// <summary>
    /// Read in Awake on the main thread and used later from the output thread to refocus the
    /// window.
    /// </summary>
    static IntPtr unityWindowHandle;

    /// <summary>
    /// Gaze mode as this instance last set it. Only ClickedGazeBtn flips it; helper reports change
    /// the shared flags but not this value, so the next click toggles from X_Push.
    /// </summary>
    bool X_Push = false;

    /// <summary>
    /// Latest gaze point after the Y flip, written on the output thread and read as plain statics
    /// by other scripts.
    /// </summary>
    public static float Eyes_X;
    public static float Eyes_Y;

    /// <summary>
    /// Screen.height as read on the main thread, for the helper's output handler, which runs on
    /// another thread.
    /// </summary>
    static int screenHeight;

    /// <summary>
    /// Looked up only in TitleScene; while it is enabled there, Update ignores the X key.
    /// </summary>
    public Canvas option_Canvas;

    /// <summary>
    /// Unity may give the previous scene no name, so a placeholder is logged; the tagged buttons of
    /// the new scene are then collected again.
    /// </summary>
    private void ChangedActiveScene(Scene current, Scene next)
    {
        string currentName = current.name;
        if (currentName == null)
        {
            currentName = "Replaced";
        }

        Debug.Log("Scenes: " + currentName + ", " + next.name);

        SerchEyeMoTButtonImage();
    }

    /// <summary>
    /// Rebuilds both lists from every object tagged "exe_awake", adds a listener that toggles gaze
    /// only while that Button component is enabled, and tints each image to the current mode: white
    /// when X_Push is true, grey at 0.3 when it is false.
    /// </summary>
    void SerchEyeMoTButtonImage()
    {
        GameObject[] eyeObject = GameObject.FindGameObjectsWithTag("exe_awake");

        eye_image = new List<Image>();
        eye_button = new List<Button>();

        foreach (var eyeObj in eyeObject)
        {
            eye_image.Add(eyeObj.GetComponent<Image>());
            eye_button.Add(eyeObj.GetComponent<Button>());
        }

        foreach (var eye_o in eye_button)
        {
            // Each lambda captures its own button, because foreach gives a fresh loop variable on
            // each pass.
            eye_o.onClick.AddListener(() =>
            {
                if (eye_o.enabled)
                {
                    ClickedGazeBtn();
                }
            });
        }

        foreach (var eyeI in eye_image)
        {
            if (X_Push)
            {
                eyeI.color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                eyeI.color = new Color(0.3f, 0.3f, 0.3f, 1f);
            }
        }
    }

    void Awake()
    {
        // The output handler cannot read Screen.height off the main thread, so the value is cached
        // here first.
        screenHeight = Screen.height;
        if (SceneManager.GetActiveScene().name == "TitleScene"){
            option_Canvas = GameObject.Find("Option_Canvas").GetComponent<Canvas>();
        }

		// These steps run on every instance, including copies that destroy themselves below.
		GetUnityWindowHandle();
		
		Vector2 cursor_Pos = new Vector2(64, 64);
		// The hotspot (64, 64) is the pixel in the cursor texture that marks the click point.
		Cursor.SetCursor(cursorImage, cursor_Pos, CursorMode.ForceSoftware);
		
        if (exe_Awake == null)
        {
            // If the kept object has been destroyed, exe_Awake compares equal to null under
            // Unity's operator while process_flag stays true, so a new copy still destroys itself
            // instead of starting another helper.
            if (!process_flag)
            {
                Process_Start();
                process_flag = true;
                exe_Awake = gameObject;
            
                DontDestroyOnLoad(this.gameObject);

                // Registered once, on the kept instance only, so each scene load and each change
                // of active scene is handled once.
                SceneManager.sceneLoaded += this.OnSceneloaded;
                SceneManager.activeSceneChanged += ChangedActiveScene;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            Destroy(this.gameObject);
        }

    }

    /// <summary>
    /// Creates and starts the helper only when none exists, with the given argument. Reading output
    /// with BeginOutputReadLine needs UseShellExecute false and RedirectStandardOutput. Every call
    /// then sends "mouse_off" and clears the flags, so play starts with gaze mode off.
    /// </summary>
    void Process_Start()
    {
        DontDestroyOnLoad(this.gameObject);

        if (cmdprocess == null)
        {
            cmdprocess = new Process();
            cmdprocess.StartInfo.FileName = Application.dataPath + "/../EyeMoTMouse/EyeMoTMouse.exe";
            cmdprocess.StartInfo.Arguments = "30";
            cmdprocess.Exited += new EventHandler(cmdprocess_Exited);
            // Exited is raised only when EnableRaisingEvents is true.
            cmdprocess.EnableRaisingEvents = true;
            cmdprocess.StartInfo.UseShellExecute = false;
            cmdprocess.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
            cmdprocess.StartInfo.RedirectStandardOutput = true;
            cmdprocess.StartInfo.RedirectStandardInput = true;
            cmdprocess.OutputDataReceived += new DataReceivedEventHandler(OutputHandler);
            cmdprocess.Start();
            cmdprocess.BeginOutputReadLine();
        }

        EyeCon_Controll.Gazemouse_is_running = false;
        cmdprocess.StandardInput.WriteLine("mouse_off");
        X_Push = false;
        StaticVariableField.GazeEnabled_bool = X_Push;
    }

    void Update()
    {
        // Refreshed every frame so the Y flip uses the current height after a window resize.
        screenHeight = Screen.height;
        // Before any active-scene change the button lists are not made yet, so the instance that
        // stays looks up the first scene's buttons here.
        if (eye_button == null && exe_Awake == gameObject)
        {
            SerchEyeMoTButtonImage();
        }

        // Assumes option_Canvas was found when the title scene loaded.
        if (SceneManager.GetActiveScene().name == "TitleScene")
        {
            if (option_Canvas.enabled)
            {
                return;
            }
        }

        // X presses every enabled tagged button, whose listener toggles gaze mode.
        if (Input.GetKeyDown(KeyCode.X))
        {
            foreach (var item in eye_button)
            {
                if (item.enabled)
                {
                    item.onClick.Invoke();
                }
            }

            Debug.Log("X_Push");
        }
    }

    //外部から受け取ったメッセージを表示
    void OutputHandler(object sender, DataReceivedEventArgs args)
    {
        // Runs on a thread-pool thread, not Unity's main thread, which is why it uses the cached
        // screenHeight and the stored window handle. The exact matches are checked first, and
        // anything containing "EyeMoTMouse" is treated as a data record.
        if (!string.IsNullOrEmpty(args.Data))
        {
            s = args.Data.Trim();
            if (s == MOUSE_ON)
            {
                EyeCon_Controll.Gazemouse_is_running = true;
                StaticVariableField.GazeEnabled_bool = true;
                Debug.Log("Yes!");
            }

            else if (s == MOUSE_OFF)
            {
                EyeCon_Controll.Gazemouse_is_running = false;
                StaticVariableField.GazeEnabled_bool = false;
                Debug.Log("No!");

                SetUnityWindowHandle();
            }

            else if (s == "StartUp")
            {
                // When the helper reports "StartUp", it is told to turn the gaze mouse off and the
                // game window is brought forward.
                cmdprocess.StandardInput.WriteLine("mouse_off");
                SetUnityWindowHandle();
            }

            else if (s.Contains("EyeMoTMouse"))
            {
                TobiiDataSepManage(s);
            }
        }
    }

    void cmdprocess_Exited(object sender, EventArgs e)
    {
 
    }

    //終了処理
    void OnApplicationQuit()
    {
        //cmdを終了
        if (cmdprocess != null)
        {
            // Asks the helper to exit and waits up to 1500 ms; if it is still running, it is
            // killed. The handle is then disposed and the static cleared.
            cmdprocess.StandardInput.WriteLine("exit");
            cmdprocess.WaitForExit(1500);
            if (!cmdprocess.HasExited)
            {
                cmdprocess.Kill();
            }
            cmdprocess.Dispose();
            cmdprocess = null;
        }
    }

    /// <summary>
    /// Flips X_Push and sends the matching command. Gazemouse_is_running is set at once, before any
    /// reply; a later MOUSE_ON or MOUSE_OFF line from the helper sets it again. Unlike the search,
    /// only images whose component is enabled are tinted here.
    /// </summary>
    public void ClickedGazeBtn()
    {
        if (!X_Push)
        {
            foreach (var eyeI in eye_image)
            {
                if (eyeI.enabled)
                {
                    eyeI.color = new Color(1f, 1f, 1f, 1f);
                }
            }
            cmdprocess.StandardInput.WriteLine("mouse_on");
            X_Push = true;
            EyeCon_Controll.Gazemouse_is_running = true;
        }

        else if (X_Push)
        {
            foreach (var eyeI in eye_image)
            {
                if (eyeI.enabled)
                {
                    eyeI.color = new Color(0.3f, 0.3f, 0.3f, 1f);
                }
            }

            cmdprocess.StandardInput.WriteLine("mouse_off");
            X_Push = false;
            EyeCon_Controll.Gazemouse_is_running = false;
        }

        StaticVariableField.GazeEnabled_bool = X_Push;
    }

	void OnSceneloaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "TitleScene")
        {
            // The old canvas goes away with its scene, so the reference is looked up again each
            // time the title scene loads.
            option_Canvas = GameObject.Find("Option_Canvas").GetComponent<Canvas>();
        }
    }

	public void TobiiDataSepManage(string msg)
    {
        string[] wordSplitDatas = msg.Split(blockSepChar);

        foreach (string data in wordSplitDatas)
        {
            if (data.Length != 0)
            {
                TobiiDataManage(data);
            }
        }
    }

	void TobiiDataManage(string msg)
    {
        // Field 1 is the record kind; for EyeToScreen, fields 2 and 3 are X and Y. Other kinds are
        // ignored.
        string[] tobiiDatas = msg.Split(wordSepChar); //指定の文字で区切り最新データ取得
        string tobiiDataKey = tobiiDatas[1];
        
        switch (tobiiDataKey)
        {
            case "EyeToScreen":
				EyeToScreen eyeToScreen = 
                    new EyeToScreen("", tobiiDatas[2], tobiiDatas[3]);
                    Eyes_X = eyeToScreen.eyeX;
                    Eyes_Y = eyeToScreen.eyeY;
                    break;
            default:
                break;
        }
    }

    /// <summary>
    /// Holds both eyes' validity strings and XYZ positions; float.Parse follows the current culture
    /// and throws in the constructor on a malformed field.
    /// </summary>
    class EyePosData
    {
        public string timeStamp { get; private set; }
        public string eyeValidityLeft { get; private set; }
        public string eyeValidityRight { get; private set; }
        public float leftEyePosX { get; private set; }
        public float leftEyePosY { get; private set; }
        public float leftEyePosZ { get; private set; }
        public float rightEyePosX { get; private set; }
        public float rightEyePosY { get; private set; }
        public float rightEyePosZ { get; private set; }

        public EyePosData(string timeStamp, 
                            string lv, string rv,
                            string lx, string ly, string lz,
                            string rx, string ry, string rz)
        {
            this.timeStamp = timeStamp;

            eyeValidityLeft = lv;
            eyeValidityRight = rv;

            leftEyePosX = float.Parse(lx);
            leftEyePosY = float.Parse(ly);
            leftEyePosZ = float.Parse(lz);

            rightEyePosX = float.Parse(rx);
            rightEyePosY = float.Parse(ry);
            rightEyePosZ = float.Parse(rz);
        }   
    }

    /// <summary>
    /// Head position with its validity string; parses like EyePosData.
    /// </summary>
    class HeadPosData
    {
        public string timeStamp { get; private set; }
        public string headValidity { get; private set; }
        public float headPosX { get; private set; }
        public float headPosY { get; private set; }
        public float headPosZ { get; private set; }

        public HeadPosData(string timeStamp, string hv,
                            string x, string y, string z)
        {
            this.timeStamp = timeStamp;
            headValidity = hv;
            headPosX = float.Parse(x);
            headPosY = float.Parse(y);
            headPosZ = float.Parse(z);
        }
    }

    /// <summary>
    /// Head rotation with a validity string per axis; parses like EyePosData.
    /// </summary>
    class HeadRotData
    {
        public string timeStamp { get; private set; }
        public string headValidityX { get; private set; }
        public string headValidityY { get; private set; }
        public string headValidityZ { get; private set; }
        public float headRotX { get; private set; }
        public float headRotY { get; private set; }
        public float headRotZ { get; private set; }

        public HeadRotData(string timeStamp,
                            string hvx, string hvy, string hvz,
                            string x, string y, string z)
        {
            this.timeStamp = timeStamp;
            headValidityX = hvx;
            headValidityY = hvy;
            headValidityZ = hvz;
            headRotX = float.Parse(x);
            headRotY = float.Parse(y);
            headRotZ = float.Parse(z);
        }
    }

    /// <summary>
    /// Truncates the helper's coordinates to whole pixels and flips Y against screenHeight.
    /// Example: "640.5" and "300" with a height of 1080 give eyeX 640 and eyeY 780.
    /// </summary>
    class EyeToScreen
    {
        public string smoothingTimeStamp { get; private set; }
        public float eyeX { get; private set; }
        public float eyeY { get; private set; }

        public EyeToScreen(string smoothingTimeStamp, string x, string y)
        {
            this.smoothingTimeStamp = smoothingTimeStamp;
            eyeX = (int)float.Parse(x);
            eyeY = screenHeight-(int)float.Parse(y);      //Unityだけ座標の基準がちがうので画面座標を良い感じに調整してます、
        }

        public Vector2 EyeToV2()
        {
            return new Vector2(eyeX, eyeY);
        }
    }

    /// <summary>
    /// Enumerates the windows owned by the calling thread and keeps the first one. The callback
    /// returns true, so enumeration continues, but later windows are ignored. The result is
    /// IntPtr.Zero if the thread owns no window.
    /// </summary>
    private static IntPtr GetWindowHandle()
    {
        var returnHwnd = IntPtr.Zero;

        EnumThreadWindows(GetCurrentThreadId(), (hWnd, lParam) =>
        {
            if (returnHwnd == IntPtr.Zero) returnHwnd = hWnd;
            return true;
        }, IntPtr.Zero);

        return returnHwnd;
    }

    private void GetUnityWindowHandle()
    {
        unityWindowHandle = GetWindowHandle();
    }

    /// <summary>
    /// Called from the output thread; it focuses the handle that Awake stored.
    /// </summary>
    private void SetUnityWindowHandle()
    {
        SetForegroundWindow(unityWindowHandle);
    }

}
