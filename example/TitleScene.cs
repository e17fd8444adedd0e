// Builds TitleScene (build index 0): the objects, components and field values that the scripts
// look up, with names and paths as the scripts use them. Art is blank placeholders.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// Builds the title scene's object tree in code. Build runs the main-canvas setup first, then
/// ImageSelect, then Option. Each widget gets its script, that script's fields, and its listeners.
/// Set returns the component with its own type, so a chain can end in a variable whose methods are
/// then used as listeners.
/// </summary>
public static class TitleScene
{
    /// <summary>
    /// This path matches the chain Ui("BackGround", Ui("Content", Ui("Image", option))) built in
    /// Option. Renaming any of those four objects there breaks lookups that use this constant.
    /// </summary>
    public const string Options = "Option_Canvas/Image/Content/BackGround";
    /// <summary>
    /// This path matches the same Image/Content/BackGround chain that ImageSelect builds under
    /// ImageSelectCanvas. The 1-, 2-, 3-, 4-, 9- and 15-panel pages all sit under that BackGround.
    /// </summary>
    public const string Pages = "ImageSelectCanvas/Image/Content/BackGround";

    /// <summary>The sound mixer with its two exposed channels (an asset shared by both scenes).</summary>
    public static readonly AudioMixer Mixer = new AudioMixer("BGM", "SE") { name = "AudioMixer" };

    /// <summary>
    /// Order matters. Option looks up ImageSelectCanvas by name and reads components that
    /// ImageSelect added to it, so ImageSelect must run first. Objects that several scripts share
    /// are created before any script that receives them.
    /// </summary>
    public static void Build()
    {
        // Both cameras carry the MainCamera tag, but the credit camera starts inactive.
        // Credit_Btn, InputT and TitleManager each get references to both cameras and switch
        // between them.
        var mainCamera = Go("Main Camera", null, typeof(Camera)).Tagged("MainCamera").At(0, 1, -10);
        var creditCamera = Go("Credit Camera", null, typeof(Camera), typeof(Animator)).Tagged("MainCamera").Inactive();
        Go("EventSystem", null, typeof(EventSystem));
        // One select-sound source is created once and handed to most scripts below as their click
        // sound.
        var selectSE = Sound("Select_SE");
        Go("Option_Manager", null, typeof(Option_Manager), typeof(Target_fpscontroller));
        Go("DoubleStandUpBlock", null, typeof(DoubleStandUpBlock));
        Go("Earth", null, typeof(Rotate_earth));
        Go("Cloud", null, typeof(CloudRotation));
        var titleBGM = Sound("Title_BGM", null, 60f);
        titleBGM.loop = true;
        titleBGM.gameObject.AddComponent<TitleBGMPlayer>();
        var previewBGM = Sound("Preview_BGM", null, 60f);

        // Main title canvas
        var canvas = Canvas("Canvas").gameObject;
        // Only the translation key is set here. The text itself is left to the Translation
        // component.
        Tmp("Title_Text", canvas).gameObject.AddComponent<Translation>().Set("key", "TITLE");
        // Each start button gets its own AudioSource, a clip named after the button plus _SE, and
        // a 0–3 slider child (see StartButton).
        StartButton<Normal_Button>("Normal_Button", canvas, "IMAGE SHOOTING");
        StartButton<Easy_Button>("Easy_Button", canvas, "SHOOTING GALLERY");
        var normal = Button("Start_Normal_Button", canvas).gameObject;
        normal.AddComponent<AudioSource>();
        // The AudioSource is added before Button_start_normal, so the sound source already exists
        // when that script is attached. The listener is the script's Button_normal method, taken
        // from the chain's return value.
        normal.GetComponent<Button>().onClick.AddListener(normal.AddComponent<Button_start_normal>().Set("SE", Clip("Start_SE")).Button_normal);
        var eyeCon = Button("EyeCon_Btn", canvas);
        eyeCon.onClick.AddListener(eyeCon.gameObject.AddComponent<EyeCon_Controll>().Clicked);
        // Adds gaze dwell on top of the normal click listener. Looking at the button long enough
        // ends in the same click.
        GazeDwell(eyeCon);
        var exitBtn = Button("Exit_Btn", canvas);
        exitBtn.gameObject.AddComponent<AudioSource>();
        exitBtn.onClick.AddListener(exitBtn.gameObject.AddComponent<Button_Exit>().Set("SE", Clip("Exit_SE")).Button_exit);
        // The shutter image exists but starts disabled. Capture receives it below, together with
        // the camera sound clip.
        var shutter = Image("Shutter_Image", canvas);
        shutter.enabled = false;
        var creditImage = Image("Credit_Image", canvas).gameObject.Inactive();
        var explainImage = Image("Explain_Image", canvas).gameObject.Inactive();
        var audioBtn = Button("AudioSetting_Btn", canvas).gameObject;
        var muteBtn = Button("Mute_Btn", canvas);

        // Update reminder (VersionChecker)
        var remind = Ui("UpdateRemind", canvas).Inactive();
        var verNum = Tmp("VerNum_Text", remind);
        var link = Button("Link_Btn", canvas).gameObject.Inactive();
        var checker = Go("VersionChecker", null, typeof(VersionChecker)).GetComponent<VersionChecker>()
            .Set("updateRemindObject", remind).Set("linkBtn", link).Set("verNumText", verNum).Set("selectSE", selectSE);
        // OK_Btn is a child of the inactive reminder panel, so it can only be clicked once that
        // panel is shown.
        Button("OK_Btn", remind, checker.ClickedOKBtn);
        link.GetComponent<Button>().onClick.AddListener(checker.ClickedLinkBtn);

        var capture = Go("Capture", null, typeof(AudioSource), typeof(Capture));
        capture.GetComponent<Capture>().Set("Camera_Sound", Clip("Camera_Sound")).Set("shutter_Image", shutter);

        // Credits
        var creditCanvas = Canvas("CreditCanvas", true, 2).gameObject.Inactive();
        var creditBack = Button("Back_Btn", creditCanvas).gameObject.Inactive();
        var credit = Go("Credit", null, typeof(Credit_Btn)).GetComponent<Credit_Btn>();
        credit.Credit_Image = creditImage; credit.Back_Btn = creditBack; credit.CreditCamera = creditCamera;
        credit.MainCamera = mainCamera; credit.MainCanvas = canvas; credit.CreditCanvas = creditCanvas; credit.Select_SE = selectSE;
        credit.Set("AudioSettingButton", audioBtn);
        Button("Credit_Btn", canvas, credit.Credit_Available);
        creditBack.GetComponent<Button>().onClick.AddListener(credit.Back_Btn_Clicked);
        // InputT gets the same main canvas, select sound, cameras and credit canvas as Credit_Btn,
        // so both scripts act on the same objects.
        var inputT = Go("InputT", null, typeof(InputT)).GetComponent<InputT>();
        inputT.Canvas = canvas; inputT.SE = selectSE; inputT.MainCamera = mainCamera; inputT.CreditCamera = creditCamera; inputT.CreditCanvas = creditCanvas;

        // Shortcut help
        var shortcut = Canvas("Shortcut_Canvas", true, 3);
        var explain = Go("Explain_ShortCutKey", null, typeof(Explain_ShortCutKey)).GetComponent<Explain_ShortCutKey>().Set("ShortcutMenu", shortcut);
        explain.SE = selectSE;
        Button("Shortcut_Btn", canvas, explain.Btn_Clicked);
        // Back_Btn names repeat under the credit, shortcut, audio and option parents. Only the
        // parent path tells them apart.
        Button("Back_Btn", shortcut.gameObject, explain.Back_Btn_Clicked);

        // Audio settings (two mixer channels) and the mute cycle
        var audioCanvas = Canvas("AudioSetting_Canvas", true, 1).gameObject;
        var basePanel = Ui("Base_Panel", audioCanvas);
        var audioBack = Button("Back_Btn", audioCanvas).gameObject.Inactive();
        // Four volume sprites are handed to AudioSetting_Canvas as vol_images, in level order 0 to
        // 3.
        var volumeSprites = new[] { Art("Volume_0"), Art("Volume_1"), Art("Volume_2"), Art("Volume_3") };
        var audioSetting = audioCanvas.AddComponent<AudioSetting_Canvas>();
        var panels = new List<GameObject>();
        // Builds two identical panels. Index 0 is BGM and index 1 is SE, matching mix_name and the
        // mixer channels.
        for (int i = 0; i < 2; i++)
        {
            // The lambdas below capture n, not i. The for-loop variable i is one variable shared
            // across iterations and is 2 after the loop ends. Capturing i would make the BGM
            // panel's Up button call ValueUp_Button(2); with n it calls ValueUp_Button(0).
            int n = i;
            var panel = Ui(i == 0 ? "BGM_Panel" : "SE_Panel", basePanel, typeof(Image));
            Tmp("Name_Text", panel, i == 0 ? "BGM" : "SE");
            // The volume slider ranges from 0 to 100 and starts at 100. Each change calls
            // ValueChange with the panel index and ignores the slider value passed in.
            var slider = Slider("Slider", panel, 0, 100, 100, true);
            slider.onValueChanged.AddListener(v => audioSetting.ValueChange(n));
            Tmp("Value_Text", panel);
            Image("Volume_Image", panel);
            Button("Down_Btn", panel, () => audioSetting.ValueDown_Button(n));
            Button("Up_Btn", panel, () => audioSetting.ValueUp_Button(n));
            Button("Mute_Btn", panel, () => audioSetting.MuteButton(n));
            panels.Add(panel);
        }
        // This Set comes after the loop because volume_panels needs both finished panels. The
        // slider sound source is created under the audio canvas.
        audioSetting.Set("backbutton", audioBack).Set("audiosettingbutton", audioBtn).Set("base_panel", basePanel)
            .Set("volume_panels", panels.ToArray()).Set("aud_mixer", Mixer).Set("vol_images", volumeSprites)
            .Set("mix_name", new[] { "BGM", "SE" }).Set("slider_se_AudioSource", Sound("Slider_SE", audioCanvas));
        // The audio settings button lives on the main canvas, but its handler belongs to the audio
        // settings canvas script.
        audioBtn.GetComponent<Button>().onClick.AddListener(audioSetting.AudioSettingButton_Push);
        audioBack.GetComponent<Button>().onClick.AddListener(audioSetting.BackButton_Push);
        // The four sprites follow the mute cycle order: none, BGM, SE, both. BGM_SE_MuteManagement
        // also receives the button it sits on.
        muteBtn.gameObject.AddComponent<BGM_SE_MuteManagement>().Set("selectSE", selectSE).Set("muteState_Button", muteBtn)
            .Set("muteState_Sprite", new[] { Art("Mute_None"), Art("Mute_BGM"), Art("Mute_SE"), Art("Mute_Both") });

        // Licence prompt: drawn over everything until accepted
        var licence = Canvas("LicenceCanvas", true, 10);
        // Blocker is applied to the licence canvas before the manager receives it.
        Blocker(licence.gameObject);
        // The Y and N buttons are created inline and handed to LicenceAcseptManager. They get no
        // listener here.
        Go("LicenceManager", null, typeof(LicenceAcseptManager)).GetComponent<LicenceAcseptManager>()
            .Set("LicenceCanvas", licence).Set("Y_Btn", Button("Y_Btn", licence.gameObject))
            .Set("N_Btn", Button("N_Btn", licence.gameObject)).Set("selectSE", selectSE);

        // Live gaze cursor (kept across scenes)
        var gazeDisplay = Go("Gaze_Display");
        var gazeCanvas = Canvas("GazeView_Canvas", true, 20, gazeDisplay);
        var icon = Image("Move_Icon", gazeCanvas.gameObject);
        // Turning off raycastTarget keeps the cursor image from catching pointer events meant for
        // the UI beneath it.
        icon.raycastTarget = false;
        // There are two circle sprites, small then large. Gaze_Display also receives the icon
        // object and the canvas it is drawn on.
        gazeDisplay.AddComponent<Gaze_Display>().Set("circle_Icon", new[] { Art("Circle_Small"), Art("Circle_Large") })
            .Set("move_Icon", icon.gameObject).Set("canvas", gazeCanvas);

        // exe_awake receives the cursor picture. The Gaze_Btn built in Option is tagged exe_awake.
        Go("Exe_Awake", null, typeof(exe_awake)).GetComponent<exe_awake>().Set("cursorImage", Picture("Cursor"));

        // The returned dictionary maps keys such as "9Panels" to the page canvases. Option uses it
        // to wire the panel-count buttons.
        var pages = ImageSelect(selectSE);
        Option(canvas, pages, audioBtn, muteBtn.gameObject, selectSE, titleBGM, previewBGM, mainCamera, creditCamera, creditCanvas,
            creditImage, explainImage, creditBack, shortcut);
    }

    /// <summary>
    /// T is Normal_Button or Easy_Button. For the name "Easy_Button" the clip looked up is
    /// "Easy_Button_SE". The label gets its text through Translation_Text, using key.
    /// </summary>
    static void StartButton<T>(string name, GameObject parent, string key) where T : MonoBehaviour
    {
        var b = Button(name, parent).gameObject;
        // The AudioSource is added before T, so it is already on the object when T is attached.
        b.AddComponent<AudioSource>();
        b.AddComponent<T>().Set("SE", Clip(name + "_SE")).Set("slider", Slider("Slider", b, 0, 3, 0));
        Label("Text", b).gameObject.AddComponent<Translation_Text>().Set("key", key);
    }

    /// <summary>Gaze dwell on an options button: fills a circle, then clicks.</summary>
    static void GazeDwell(Button b)
    {
        // The Animator is added first because the Set chain below fetches it with GetComponent and
        // passes it as anim.
        b.gameObject.AddComponent<Animator>();
        // The GazeCircle image and the DwellTime_Text label are created as children of the button.
        b.gameObject.AddComponent<OptionBtnControllerForGaze>().Set("gazeCircle", Image("GazeCircle", b.gameObject))
            .Set("dwellTimeText", Tmp("DwellTime_Text", b.gameObject)).Set("thisBtn", b)
            .Set("anim", b.GetComponent<Animator>());
    }

    /// <summary>
    /// Art names are derived from the button name. "StatusBtn" uses "StatusBtn_On" and
    /// "StatusBtn_Off". The button is returned, and the script comes back through out so callers
    /// can wire its specific click method.
    /// </summary>
    static Button OnOff<T>(string name, GameObject parent, AudioSource se, out T script) where T : MonoBehaviour
    {
        var b = Button(name, parent);
        script = b.gameObject.AddComponent<T>();
        script.Set("OnBtnImage", Art(name + "_On")).Set("OffBtnImage", Art(name + "_Off")).Set("SelectSE", se);
        return b;
    }

    /// <summary>Dwell time choices (See_time_Select).</summary>
    static void SeeTime(See_time_Select select)
    {
        // Six buttons, one per dwell time from 1.0 to 2.0 in steps of 0.2. Each button calls its
        // own method on See_time_Select rather than passing a value.
        var seeCanvas = Canvas("See_Time_Canvas", false, 1).gameObject;
        var txt = Ui("See_Time_txt", seeCanvas);
        Button("See_Time_1.0f", txt, select.See_Time_1_0f);
        Button("See_Time_1.2f", txt, select.See_Time_1_2f);
        Button("See_Time_1.4f", txt, select.See_Time_1_4f);
        Button("See_Time_1.6f", txt, select.See_Time_1_6f);
        Button("See_Time_1.8f", txt, select.See_Time_1_8f);
        Button("See_Time_2.0f", txt, select.See_Time_2_0f);
    }

    /// <summary>The picture and question pages for each layout (ImageSelectCanvas).</summary>
    static Dictionary<string, Canvas> ImageSelect(AudioSource selectSE)
    {
        // ScrollRect, MakeSCVForUseImage and ImageSelectCanvasController are added to the canvas
        // object itself. Option and the player dropdown later fetch them from it with
        // GetComponent.
        var canvas = Canvas("ImageSelectCanvas", false, 1).gameObject;
        canvas.AddComponent<InputFieldUpdate>();
        var makeSCV = canvas.AddComponent<MakeSCVForUseImage>();
        var controller = canvas.AddComponent<ImageSelectCanvasController>();
        var back = Ui("BackGround", Ui("Content", Ui("Image", canvas)));
        var bar = Ui("Scrollbar", canvas, typeof(Scrollbar));
        bar.AddComponent<ScrollBarAdjust_for_SelectImageCanvas>();
        canvas.AddComponent<ScrollRect>();

        // The save and load dialogs both start inactive, and each has its own Yes/No pair. The
        // Yes_Btn names repeat, but the parents differ.
        var dialog = Ui("Dialog_Save", canvas).Inactive();
        Button("Yes_Btn", dialog, makeSCV.ClickedYesBtn);
        Button("No_Btn", dialog, makeSCV.ClickedNoBtn);
        var dialogLoad = Ui("Dialog_Load", canvas).Inactive();
        Button("Yes_Btn", dialogLoad, makeSCV.ClickedYesBtn_Load);
        Button("No_Btn", dialogLoad, makeSCV.ClickedNoBtn_Load);
        var finish = Ui("Finish_Text", canvas).Inactive();
        // The finish text gets a TextMeshProUGUI that is created in the same statement and handed
        // to FinishedSaveorLoad as thisText.
        finish.AddComponent<FinishedSaveorLoad>().Set("thisText", finish.AddComponent<TextMeshProUGUI>());
        var videoIcon = Picture("VideoIcon", 64, 64);
        makeSCV.Set("dialogWindow_obj", dialog).Set("dialogWindow_Load_obj", dialogLoad).Set("finishText", finish).Set("selectSE", selectSE);

        var pages = new Dictionary<string, Canvas>();
        // The 1-panel page shares this address label. The movie address label and movie background
        // start inactive, and OnePanelModeBtn switches between them and the texture page.
        var pathTxt = Ui("1PanelGraph_txt", back);
        var addressTxt = Label("Address_txt", pathTxt);
        var movieAddressTxt = Label("Movie_Address_txt", pathTxt).gameObject.Inactive();
        var movieBack = Ui("1PanelMovieBackGround", back).Inactive();
        // The movie background gets five question fields, whose handlers run from
        // Panel1_Movie_Stage1 to Panel1_Movie_Stage5.
        for (int s = 1; s <= 5; s++) Question(movieBack, s, "Panel1_Movie_Stage" + s);
        // Each tuple is (panels, stages, dropdowns per stage). The 9-panel layout gets 5 stages of
        // 9 dropdowns, 45 in all. The 15-panel layout gets a single stage of 15.
        foreach (var (n, stages, perStage) in new[] { (1, 5, 1), (2, 5, 2), (3, 5, 3), (4, 5, 4), (9, 5, 9), (15, 1, 15) })
        {
            // Pages are named like "4PanelCanvas" and keyed like "4Panels". The 1-panel page is
            // renamed "1PanelBackGround", but its key stays "1Panels".
            var page = Canvas(n + "PanelCanvas", false, 0, back.gameObject);
            if (n == 1) page.gameObject.name = "1PanelBackGround";
            pages[n + "Panels"] = page;
            var parent = Ui("Dropdown_Parent", page.gameObject);
            // mode is declared inside the loop body, so each Save and Load lambda keeps its own
            // value, such as "9Panel".
            var mode = n + "Panel";
            // Only the 1-panel page reuses the shared address label. Every other page gets its own
            // Address_txt.
            var load = Page(n, page.gameObject, parent, stages, perStage, selectSE, makeSCV, videoIcon, n == 1 ? addressTxt : Label("Address_txt", page.gameObject));
            Button("Save_Btn", page.gameObject, () => makeSCV.ClickedSaveBtn(mode));
            Button("Load_Btn", page.gameObject, () => makeSCV.ClickedLoadBtn(mode));
            // SendMessage calls ClickedRamdomBtn by name on the page object, which carries the
            // layout's load script.
            Button("Random_Btn", page.gameObject, () => load.SendMessage("ClickedRamdomBtn"));
            // The field name is built from n. For n = 15 it is loadImage_15panel.
            makeSCV.Set("loadImage_" + n + "panel", load);
        }
        var one = Ui("OnePanelMode", back);
        var modeBtn = Ui("OnePanelModeBtn", one).AddComponent<OnePanelModeBtn>();
        modeBtn.TextureModePanel = pages["1Panels"].gameObject; modeBtn.MovieModePanel = movieBack;
        modeBtn.TexturePath_txt = addressTxt.gameObject; modeBtn.MoviePath_txt = movieAddressTxt;
        Button("Texture_Btn", one, modeBtn.ClickedTextureMode);
        Button("Movie_Btn", one, modeBtn.ClickedMovieMode);

        // All six page canvases are looked up by key, so this must run after the loop has filled
        // the dictionary.
        controller.Set("canvas_1Panel", pages["1Panels"]).Set("canvas_2Panel", pages["2Panels"]).Set("canvas_3Panel", pages["3Panels"])
            .Set("canvas_4Panel", pages["4Panels"]).Set("canvas_9Panel", pages["9Panels"]).Set("canvas_15Panel", pages["15Panels"]);
        return pages;
    }

    /// <summary>One layout's page: per stage a dropdown (and an answer toggle) per panel, and a question field.</summary>
    static MonoBehaviour Page(int n, GameObject page, GameObject parent, int stages, int perStage, AudioSource se, MakeSCVForUseImage makeSCV, Texture2D videoIcon, Text address)
    {
        // The discard arm covers 15. The tuple list passes no other value to this method.
        MonoBehaviour load = n switch
        {
            1 => page.AddComponent<LoadImage_1panel>(),
            2 => page.AddComponent<LoadImage_2panel>(),
            3 => page.AddComponent<LoadImage_3panel>(),
            4 => page.AddComponent<LoadImage_4panel>(),
            9 => page.AddComponent<LoadImage_9panel>(),
            _ => page.AddComponent<LoadImage_15panel>(),
        };
        var selecting = Ui("Selecting_BackGround", page).Inactive();
        load.Set("selectingBackground", selecting).Set("progressBarImage", Image("ProgressBar", selecting)).Set("selectSE", se)
            .Set("Address_txt", address).Set("makeSCV", makeSCV).Set("VideoIcon", videoIcon);
        // The 15-panel script is not given Dropdown_Parent. Its dropdowns are still created under
        // that parent.
        if (n != 15) load.Set("Dropdown_Parent", parent);
        // sides is read only for the 2- and 3-panel layouts. Index p - 1 stays within its two or
        // three entries there.
        string[] sides = n == 2 ? new[] { "Left", "Right" } : new[] { "Left", "Center", "Right" };
        for (int s = 1; s <= stages; s++)
        {
            var stage = Ui("Stage" + s, parent);
            for (int p = 1; p <= perStage; p++)
            {
                var d = Ui("Dropdown" + p, stage, typeof(Image), typeof(Dropdown)).GetComponent<Dropdown>();
                // Each dropdown gets a caption label and caption image created as its own
                // children.
                d.captionText = Label("Label", d.gameObject);
                d.captionImage = Image("Caption_Image", d.gameObject);
                // Example suffixes. n = 1, s = 3 gives "3". n = 3, s = 2, p = 1 gives "2_Left". n
                // = 4, s = 2, p = 3 gives "2_3".
                string suffix = n switch
                {
                    1 => s.ToString(),
                    2 => s + "_" + sides[p - 1] + "",
                    3 => s + "_" + sides[p - 1],
                    _ => s + "_" + p,
                };
                // The 2-panel handler names put the side before the stage. s = 2, p = 1 wires
                // "ValueChangedStage1_Left2" instead of using the suffix.
                if (n == 2) { Wire(d, load, "ValueChangedStage1_" + sides[p - 1] + s); }
                else Wire(d, load, "ValueChangedStage" + suffix);
                // The 1-panel layout has no answer toggles.
                if (n == 1) continue;
                var t = Ui("Toggle" + p, stage, typeof(Toggle)).GetComponent<Toggle>();
                // For n = 2 the toggle handler is like "ToggleChanged_Right3". Other layouts use
                // the suffix, for example "ToggleChangedStage2_3". The toggle value is not passed
                // on.
                string toggleHandler = n == 2 ? "ToggleChanged_" + sides[p - 1] + s : "ToggleChangedStage" + suffix;
                t.onValueChanged.AddListener(v => load.SendMessage(toggleHandler));
            }
            // Each stage gets one question field, named with the layout and stage, for example
            // "Panel4_Stage2".
            Question(stage, s, "Panel" + n + "_Stage" + s);
        }
        return load;
    }

    /// <summary>A stage's question field; the end of an edit calls its handler.</summary>
    static void Question(GameObject parent, int stage, string handler)
    {
        // The edited text is not forwarded. The handler is called by name with no argument on the
        // field's object, where QuestionEditManager_Pro sits.
        var field = Ui("Question" + stage, parent, typeof(TMP_InputField)).GetComponent<TMP_InputField>();
        var edit = field.gameObject.AddComponent<QuestionEditManager_Pro>();
        field.onEndEdit.AddListener(text => edit.SendMessage(handler));
    }

    /// <summary>
    /// The selected index is dropped. The handler name is sent to the object holding the load
    /// script.
    /// </summary>
    static void Wire(Dropdown d, MonoBehaviour load, string handler) => d.onValueChanged.AddListener(v => load.SendMessage(handler));

    static void Option(GameObject canvas, Dictionary<string, Canvas> pages, GameObject audioBtn, GameObject muteBtn, AudioSource selectSE,
        AudioSource titleBGM, AudioSource previewBGM, GameObject mainCamera, GameObject creditCamera, GameObject creditCanvas,
        GameObject creditImage, GameObject explainImage, GameObject creditBack, Canvas shortcut)
    {
        // Builds Option_Canvas/Image/Content/BackGround, the path in the Options constant.
        var option = Canvas("Option_Canvas", false, 1).gameObject;
        var back = Ui("BackGround", Ui("Content", Ui("Image", option)));
        Ui("Scrollbar", option, typeof(Scrollbar)).AddComponent<ScrollBarAdjust>();
        var loadSaveData = Go("LoadSaveData", null, typeof(LoadSaveData)).GetComponent<LoadSaveData>();
        // This finds the canvas that ImageSelect created earlier. It returns null if ImageSelect
        // has not run, and the component lookups below would then throw.
        var imageSelect = GameObject.Find("ImageSelectCanvas");

        // Tabs
        var tabs = new List<Button>();
        var tabPanels = new List<GameObject>();
        // Tabs and panels are added in pairs, so index 0, 1 and 2 match General, Display and Gaze
        // in both lists. TitleManager receives both arrays.
        foreach (var name in new[] { "General", "Display", "Gaze" })
        {
            tabs.Add(Button(name + "_Tab", back));
            tabPanels.Add(Ui(name + "_Panel", back));
        }
        var general = tabPanels[0]; var display = tabPanels[1]; var gaze = tabPanels[2];

        // Language
        Label("Language_Text", general).gameObject.AddComponent<Translation_Text>().Set("key", "LANGUAGE");
        var language = TmpDropdown("Language_Dropdown", general);
        // Localize receives a font asset created here, named Font, and the language dropdown.
        Go("Localize", null, typeof(Localize)).GetComponent<Localize>()
            .Set("font_Asset", new TMP_FontAsset { name = "Font" }).Set("dropdown", language);

        // Dwell time
        var dwell = Slider("DwellTime_Slider", general, 0.2f, 10f, 1f);
        var dwellText = Label("DwellTime_Text", general);
        var dwellScript = dwell.gameObject.AddComponent<Dwell_Time_Slider>().Set("loadSaveData", loadSaveData).Set("dwellTime_txt", dwellText).Set("selectSE", selectSE);
        dwellScript.Dwell_time_Slider = dwell; dwellScript.Dwell_Time = dwellText.gameObject;
        // The dwell slider passes two callbacks to OnDrag. The respawn slider passes null for the
        // first, and the playback slider passes only one.
        GameHost.OnDrag(dwell.gameObject, dwellScript.ValueChanged, dwellScript.ValueChangedMouseUp);
        Button("DwellTime_Down", general, dwellScript.Dwell_Time_Down);
        Button("DwellTime_Up", general, dwellScript.Dwell_TIme_Up);
        // The key-entry object starts inactive. It receives the same slider, select sound and
        // label as Dwell_Time_Slider, so both edit one value.
        var seeKey = Ui("Dwell_time_key", general).Inactive();
        seeKey.AddComponent<Dwell_time_key>().Set("Dwell_time_Slider", dwell).Set("selectSE", selectSE).Set("Dwell_Time", dwellText.gameObject);
        var see = Button("See_Time_Btn", general).gameObject;
        see.AddComponent<AudioSource>();
        var seeSelect = see.AddComponent<See_time_Select>();
        seeSelect.See_Time_key = seeKey; seeSelect.SE = Clip("See_SE");
        see.GetComponent<Button>().onClick.AddListener(seeSelect.Press_See_time_btn);
        // The six dwell-time buttons are built on a separate canvas and call See_time_Select
        // methods.
        SeeTime(seeSelect);

        // Shot sound and projectile, with the gun picture
        var gunNames = new[] { "Sound_Default_btn", "Sound_shootgun_btn", "Sound_Pon_btn", "None_btn" };
        var guns = new List<Button>();
        foreach (var g in gunNames) guns.Add(Button(g, general));
        var sounds = new[] { Clip("Default_SE"), Clip("ShootGun_SE"), Clip("Pon_SE"), Clip("None_SE") };
        // Each of the four buttons gets its own Gun_SE_Select, holding all four clips and all four
        // buttons. The switch picks this button's handler by index: 0 Default_Sound, 1
        // Shoot_Gun_Sound, 2 Pon_Sound, 3 None. i is read right away here, so no per-iteration
        // copy is needed.
        for (int i = 0; i < 4; i++)
        {
            guns[i].gameObject.AddComponent<AudioSource>();
            var s = guns[i].gameObject.AddComponent<Gun_SE_Select>().Set("loadSaveData", loadSaveData);
            s.Default_SE = sounds[0]; s.ShootGun_SE = sounds[1]; s.Pon_SE = sounds[2]; s.None_SE = sounds[3];
            s.Sound_Default_btn = guns[0].gameObject; s.Sound_shootgun_btn = guns[1].gameObject; s.Sound_Pon_btn = guns[2].gameObject; s.None_btn = guns[3].gameObject;
            // The cast gives the switch arms a common delegate type, so the method groups can be
            // mixed in one expression.
            guns[i].onClick.AddListener(i switch { 0 => (UnityEngine.Events.UnityAction)s.Default_Sound, 1 => s.Shoot_Gun_Sound, 2 => s.Pon_Sound, _ => s.None });
        }
        // The gun pictures follow the same order as gunNames.
        Image("Gun_Image", general).gameObject.AddComponent<GunImageDisplay>().GunsImage = new[] { Art("Gun_Default"), Art("Gun_ShootGun"), Art("Gun_Pon"), Art("Gun_None") };

        // Lock-on sound, background, BGM
        var lockOn = Button("LockOnSE_Btn", general);
        var lockScript = lockOn.gameObject.AddComponent<LockOnSE_Btn>().Set("loadSaveData", loadSaveData);
        lockScript.SE = selectSE;
        lockOn.onClick.AddListener(lockScript.Btn_Clicked);
        // The AudioSource is fetched from the same object and given the background click clip. The
        // four colour buttons are created with Press_ handlers and stored back on the script.
        var bg = Go("Back_Ground_Color", back, typeof(AudioSource), typeof(Back_Ground_Color_Drop)).GetComponent<Back_Ground_Color_Drop>().Set("loadSaveData", loadSaveData);
        bg.AudioSourece = bg.GetComponent<AudioSource>();
        bg.AudioSourece.clip = Clip("Background_SE");
        bg.Default_btn = Button("Default_btn", general, bg.Press_Default).gameObject;
        bg.Black_btn = Button("Black_btn", general, bg.Press_Black).gameObject;
        bg.White_btn = Button("White_btn", general, bg.Press_White).gameObject;
        bg.Gray_btn = Button("Gray_btn", general, bg.Press_Gray).gameObject;
        var bgmBtn = Button("BGM_Btn", general);
        bgmBtn.onClick.AddListener(bgmBtn.gameObject.AddComponent<BGMBtn>().Set("loadSaveData", loadSaveData).ClickedBGMBtn);
        var bgmDropdown = TmpDropdown("BGM_Dropdown", general);
        // GetPlayerBGM fills the BGM dropdown and receives a default BGM clip.
        bgmDropdown.gameObject.AddComponent<GetPlayerBGM>().Set("BGM_dropdown", bgmDropdown).Set("defaultBGM", Clip("EyeMoT_DefaultBGM", 60f));
        var selectBGM = bgmDropdown.gameObject.AddComponent<SelectDropdownBGM>().Set("loadSaveData", loadSaveData);
        bgmDropdown.onValueChanged.AddListener(v => selectBGM.ValueChanged());
        var entryParent = Ui("BGM_Entries", general);
        // The entry template has no parent and becomes an asset. Selected_BGM receives it and the
        // BGM_Entries transform to place copies under.
        var entryPrefab = Ui("BGM_Entry", null);
        Tmp("Scene_Text", entryPrefab);
        TmpDropdown("Dropdown", entryPrefab);
        Engine.MakeAsset(entryPrefab);
        // The scene names, default clips and order all line up: Title, Shooting Gallery, Your
        // Images. The preview and title sources are passed separately.
        var selectedBGM = general.AddComponent<Selected_BGM>().Set("sceneBGMEntry", new[] { "Title", "Shooting Gallery", "Your Images" })
            .Set("bgmDefaltClip", new[] { Clip("Title_BGM", 60f), Clip("Shooting_BGM", 60f), Clip("YourImages_BGM", 60f) })
            .Set("bgmDropdownObj", entryPrefab).Set("bgmDropdownObj_Parent", entryParent.transform)
            .Set("defaltbgm_audiosource", previewBGM).Set("titlebgm_audiosource", titleBGM)
            .Set("audio_image", Image("Audio_Image", general)).Set("audio_sprite", new[] { Art("Audio_On"), Art("Audio_Off") });

        // Display and flow options
        var status = OnOff<UIStatusBtn>("StatusBtn", display, selectSE, out var statusScript);
        statusScript.Set("loadSaveData", loadSaveData);
        status.onClick.AddListener(statusScript.ClickedStatusBtn);
        var iconBtn = OnOff<UIStatusBtn>("IconBtn", display, selectSE, out var iconScript);
        iconScript.Set("loadSaveData", loadSaveData);
        iconBtn.onClick.AddListener(iconScript.ClickedIconBtn);

        var respawn = OnOff<RespawnBtn>("RespawnBtn", display, selectSE, out var respawnScript);
        respawnScript.Set("loadSaveData", loadSaveData);
        // Respawn_Count is shared with RespawnTimeSlider and RespawnModeEnabled, so all three
        // update the same label.
        respawnScript.Count = Label("Respawn_Count", display);
        respawnScript.Up = Image("Respawn_Up_Cover", display).gameObject;
        respawnScript.Down = Image("Respawn_Down_Cover", display).gameObject;
        respawnScript.piyo = Image("Respawn_Piyo", display);
        respawn.onClick.AddListener(respawnScript.ClickedRespawnBtn);
        // The respawn slider runs from 1 to 10 and starts at 5.5.
        var respawnSlider = Slider("RespawnTime_Slider", display, 1f, 10f, 5.5f);
        var respawnTime = respawnSlider.gameObject.AddComponent<RespawnTimeSlider>().Set("respawnTime_slider", respawnSlider)
            .Set("respawnTime_txt", respawnScript.Count).Set("selectSE", selectSE).Set("loadSaveData", loadSaveData);
        respawnSlider.onValueChanged.AddListener(v => respawnTime.ValueChanged());
        GameHost.OnDrag(respawnSlider.gameObject, null, respawnTime.ValueChangedMouseUp);
        var respawnUp = Button("RespawnTime_Up", display, respawnTime.Update_RespawnTime_Up);
        var respawnDown = Button("RespawnTime_Down", display, respawnTime.Update_RespawnTime_Down);
        // RespawnModeEnabled receives the up and down buttons, the slider, a new Handle image and
        // two grayout objects that it switches.
        Ui("RespawnModeEnabled", display, typeof(RespawnModeEnabled)).GetComponent<RespawnModeEnabled>()
            .Set("respawnTimeText", respawnScript.Count).Set("respawnTimeUpBtn", respawnUp).Set("respawnTimeDownBtn", respawnDown)
            .Set("respawnTimeSlider", respawnSlider).Set("respawnTimeSliderHandleImage", Image("Handle", respawnSlider.gameObject))
            .Set("respawnTimeUpBtn_Grayout_obj", Ui("Up_Grayout", display)).Set("respawnTimeDownBtn_Grayout_obj", Ui("Down_Grayout", display));

        var playback = OnOff<PlaybackBtn>("PlaybackBtn", display, selectSE, out var playbackScript);
        var playbackText = Label("Playback_Time_Text", display);
        // The playback slider runs from 3 to 180 and starts at 30. Its label and up/down buttons
        // go to Playback_Time_Slider, and PlaybackBtn gets the same label as Time_Count.
        var playbackSlider = Slider("Playback_Slider", display, 3f, 180f, 30f);
        var playbackTime = playbackSlider.gameObject.AddComponent<Playback_Time_Slider>().Set("playbackTime_txt", playbackText).Set("selectSE", selectSE);
        Button("Playback_Up", display, playbackTime.Playback_Time_Up);
        Button("Playback_Down", display, playbackTime.Playback_Time_Down);
        playbackTime.Playback_time_Slider = playbackSlider; playbackTime.Playback_Time = playbackText.gameObject;
        GameHost.OnDrag(playbackSlider.gameObject, playbackTime.ValueChanged);
        playbackScript.Set("loadSaveData", loadSaveData).Set("Time_Count", playbackText)
            .Set("Up", Image("Playback_Up_Cover", display).gameObject).Set("Down", Image("Playback_Down_Cover", display).gameObject)
            .Set("piyo", Image("Playback_Piyo", display));
        playback.onClick.AddListener(playbackScript.ClickedPlaybackBtn);

        // Neither next-stage button gets a listener here. Their scripts are handed to LoadSaveData
        // under the names nseb and nsdb.
        OnOff<NextStageEnableBtn>("NextStageEnableBtn", display, selectSE, out var enableScript);
        enableScript.Set("NextStageIcon_Image_Batu", Image("NextStage_Batu", display)).Set("NextStageDwellImage_FillImage", Image("NextStage_Fill", display));
        OnOff<NextStageDwellBtn>("NextStageDwellBtn", display, selectSE, out var dwellBtnScript);
        loadSaveData.Set("nseb", enableScript).Set("nsdb", dwellBtnScript);

        var assessment = Button("Assessment_Btn", display);
        // AssessmentMode lives on its own object under the background. It reads the button's Image
        // and a text child created on the button.
        var assessmentScript = Go("AssessmentMode", back).AddComponent<AssessmentMode>().Set("OnBtnImage", Art("Assessment_On"))
            .Set("OffBtnImage", Art("Assessment_Off")).Set("SelectSE", selectSE).Set("ON_OFF_Button", assessment.GetComponent<Image>())
            .Set("depend_text", Tmp("Assessment_Text", assessment.gameObject));
        assessment.onClick.AddListener(assessmentScript.CheckedAssessmentMode);

        var thumbs = new List<Button>();
        // The thumbnail buttons are ordered 1, 2, 3, 4, 9, 15, the same order as the page
        // canvases.
        foreach (var t in new[] { "1", "2", "3", "4", "9", "15" }) thumbs.Add(Button("Thumbnail_" + t + "_Btn", display));
        display.AddComponent<Thumbnail_Manager>().Set("thumbnail_buttons", thumbs.ToArray()).Set("on_image", Art("Thumbnail_On")).Set("off_image", Art("Thumbnail_Off"));

        var sw = Ui("Switch_Toggle", display, typeof(Toggle));
        Image("Background", sw);
        var swScript = sw.AddComponent<Switch_toggle>();
        sw.GetComponent<Toggle>().onValueChanged.AddListener(v => swScript.ChangeToggle());

        // Each checkbox gets a Check image child. EyeTrackingController receives both checkboxes
        // and its sound clip.
        var tracker = Go("EyeTracking", display, typeof(AudioSource), typeof(EyeTrackingController)).GetComponent<EyeTrackingController>();
        var eyeMoT = Button("CheckBox_EyeMoTMouse", display); Image("Check", eyeMoT.gameObject);
        var external = Button("CheckBox_External", display); Image("Check", external.gameObject);
        tracker.Set("CheckBox_EyeMotMouce", eyeMoT).Set("CheckBox_Extarnal", external).Set("SE", Clip("Check_SE"));

        var xAxis = OnOff<XAxisBtn>("XAxisBtn", display, selectSE, out var xAxisScript);
        xAxis.onClick.AddListener(xAxisScript.ClickedXAxisBtn);
        // Gaze_Btn is tagged exe_awake. Its child slider runs from 0 to 3 and starts at 0, like
        // the start buttons' sliders.
        var gazeBtn = Button("Gaze_Btn", display).gameObject.Tagged("exe_awake");
        gazeBtn.AddComponent<ButtonSlider>().Set("thisSlider", Slider("Slider", gazeBtn, 0, 3, 0));

        // Gaze trace (GeneralSetting.xml) and the live gaze cursor
        var traceLines = Canvas("GazeLine_Canvas", true, 5);
        var colorDropdown = TmpDropdown("GazeTrace_Color_Dropdown", gaze);
        colorDropdown.gameObject.AddComponent<GazeTrace_Color_DropDown>().Set("dropdown", colorDropdown).Set("spriteImage", Art("Color_Item"));
        // The item object is the parent of the dropdown's itemText. TmpDropdown must already have
        // set itemText, or this line throws.
        var colorItem = colorDropdown.itemText.transform.parent.gameObject;
        colorItem.AddComponent<GazeTraceDropdownITem>();
        Image("Item Color", colorItem);
        // The cover image goes to both the trace button script and GazeLinkLine_Create.
        var cover = Image("GazeTrace_Cover", gaze).gameObject;
        var traceBtn = OnOff<GazeTraceBtn>("GazeTrace_Btn", gaze, selectSE, out var traceScript);
        traceScript.Set("dropdown", colorDropdown).Set("coverImage_Obj", cover);
        traceBtn.onClick.AddListener(traceScript.ClickedGazeTraceBtn);
        // The trace time slider runs from 1 to 10 and starts at 3. The width slider runs from 1 to
        // 20 and starts at 5. Each change calls ValueChanged and ignores the value passed in.
        var timeSlider = Slider("GazeTrace_Time_Slider", gaze, 1, 10, 3, true);
        var timeText = Label("GazeTrace_Time_Text", gaze);
        var timeScript = timeSlider.gameObject.AddComponent<GazeTrace_Time_Slider>().Set("gazeTraceTime_txt", timeText).Set("selectSE", selectSE);
        timeScript.gazeTrace_time_Slider = timeSlider; timeScript.gazeTracce_Time = timeText.gameObject;
        timeSlider.onValueChanged.AddListener(v => timeScript.ValueChanged());
        Button("GazeTrace_Time_Down", gaze, timeScript.gazeTrace_Time_Down);
        Button("GazeTrace_Time_Up", gaze, timeScript.gazeTrace_Time_Up);
        var widthSlider = Slider("GazeTrace_Width_Slider", gaze, 1, 20, 5, true);
        var widthText = Label("GazeTrace_Width_Text", gaze);
        var widthScript = widthSlider.gameObject.AddComponent<GazeTrace_Width_Slider>().Set("gazeTraceWidth_txt", widthText).Set("selectSE", selectSE);
        widthScript.gazeTrace_width_Slider = widthSlider; widthScript.gazeTracce_Width = widthText.gameObject;
        widthSlider.onValueChanged.AddListener(v => widthScript.ValueChanged());
        Button("GazeTrace_Width_Down", gaze, widthScript.gazeTrace_Width_Down);
        Button("GazeTrace_Width_Up", gaze, widthScript.gazeTrace_Width_Up);
        // A null parent places the trace objects at the root of the scene.
        GazeLines(null, traceLines.gameObject, Ui("GazeTrace_Toggle", gaze, typeof(Toggle)).GetComponent<Toggle>(), cover);

        var viewSwitch = Slider("GazeView_Switch", gaze, 0, 1, 0, true);
        var iconButtons = new[] { Button("Icon_Small_Btn", gaze), Button("Icon_Large_Btn", gaze) };
        gaze.AddComponent<GazeViewPropaty>().Set("Enable_Swich", viewSwitch).Set("enable_Text", Tmp("GazeView_Text", gaze))
            .Set("backGround", Image("GazeView_BackGround", gaze)).Set("IconButton", iconButtons);

        // Number of panels (opens the picture page for the layout) and its preview
        var nop = Go("N_Of_Panels", back, typeof(AudioSource), typeof(Num_Of_Panels), typeof(SelectImageBtn));
        var nopScript = nop.GetComponent<Num_Of_Panels>();
        nopScript.SE = Clip("Panels_SE");
        nopScript.num_1 = Button("Num_1", back, nopScript.Press_Num1).gameObject;
        nopScript.num_2 = Button("Num_2", back, nopScript.Press_Num2).gameObject;
        nopScript.num_3 = Button("Num_3", back, nopScript.Press_Num3).gameObject;
        nopScript.num_4 = Button("Num_4", back, nopScript.Press_Num4).gameObject;
        nopScript.num_9 = Button("Num_9", back, nopScript.Press_Num9).gameObject;
        nopScript.num_15 = Button("Num_15", back, nopScript.Press_Num15).gameObject;
        // SelectImageBtn receives the option canvas and the image-select canvas with its
        // controller. It also gets the six page canvases in 1, 2, 3, 4, 9, 15 order.
        var selectImage = nop.GetComponent<SelectImageBtn>().Set("optionCanvas", option.GetComponent<Canvas>())
            .Set("imageSelectCanvas", imageSelect.GetComponent<Canvas>())
            .Set("imageSelectCanvasController", imageSelect.GetComponent<ImageSelectCanvasController>())
            .Set("panelCanvases", new[] { pages["1Panels"], pages["2Panels"], pages["3Panels"], pages["4Panels"], pages["9Panels"], pages["15Panels"] });
        // This sprite order differs from the page order: 2, 3, 4, 9, 15, then 1.
        Image("PanelMode_Image", back).gameObject.AddComponent<PanelModeImage>().PanelsImage =
            new[] { Art("Panels_2"), Art("Panels_3"), Art("Panels_4"), Art("Panels_9"), Art("Panels_15"), Art("Panels_1") };

        // Buttons between the canvases
        var optionButton = Go("Option_Button", null, typeof(Option_Button)).GetComponent<Option_Button>().Set("audio_btn", audioBtn)
            .Set("bgm_se_btn", muteBtn).Set("selectImage", selectImage);
        optionButton.Canvas = canvas; optionButton.Option_Canvas = option; optionButton.ImageSelectCanvas = imageSelect; optionButton.selectSE = selectSE;
        Button("Option_Btn", canvas, optionButton.Option_Btn);
        // This Back button has two listeners, so one click also stops the BGM preview.
        Button("Back_Btn", back, optionButton.Back_Button).onClick.AddListener(selectedBGM.TestBGM_Stop);
        Button("Back_Option_Btn", imageSelect, optionButton.Back_Option_Btn);
        Button("Quit_Btn", back, optionButton.ClickedQuitBtn);

        // The title manager: shortcuts, tabs and the reset-to-defaults dialog
        var dialog = Ui("Default_Dialog", back);
        Button("No_Btn", dialog);
        Button("Yes_Btn", dialog);
        var title = Go("TitleManager", null, typeof(AudioSource), typeof(TitleManager)).GetComponent<TitleManager>();
        title.se = Clip("Title_SE"); title.Canvas = canvas; title.Option_Canvas = option; title.ImageSelectCanvas = imageSelect;
        title.SE = selectSE; title.Credit_Image = creditImage; title.Btn = creditBack; title.Explain_Image = explainImage;
        title.MainCamera = mainCamera; title.CreditCamera = creditCamera; title.CreditCanvas = creditCanvas;
        // The scroll rect and two new images come from ImageSelectCanvas. The gaze trace script is
        // passed as _GTB.
        title.Set("imageselect_Canvas", imageSelect.GetComponent<Canvas>()).Set("OptionTab_Button", tabs.ToArray())
            .Set("OptionTab_Panel", tabPanels.ToArray()).Set("defalt_Button", Button("Default_Btn", back)).Set("defalt_dialog_Panel", dialog)
            .Set("sr", imageSelect.GetComponent<ScrollRect>()).Set("sr_image", Image("ScrollRect_Image", imageSelect))
            .Set("sr_handle_image", Image("Handle_Image", imageSelect)).Set("_GTB", traceScript).Set("Shortcut_Canvas", shortcut);

        // Player profiles: made last, as their loading reaches into everything above
        var playerText = Tmp("Player_Text", back);
        // LoadSaveData receives the settings widgets built above, so the profile must come after
        // all of them.
        var player = TmpDropdown("Player_Dropdown", back).gameObject;
        loadSaveData.Set("guns_btn_arr", guns.ToArray()).Set("dwellTime_slider", dwell).Set("bgm_btn", bgmBtn).Set("lockOnSE_btn", lockOn)
            .Set("iconBtn", iconBtn).Set("statusBtn", status).Set("respawnBtn", respawn).Set("respawnTimeSlider", respawnTime)
            .Set("BGM_dropdown", bgmDropdown).Set("pbb", playbackScript).Set("pbts", playbackTime);
        // PlayerDropDown shows the player name in two places, one label on the option canvas and
        // one on the image-select canvas.
        player.AddComponent<PlayerDropDown>().Set("makeSCVForUseImage", imageSelect.GetComponent<MakeSCVForUseImage>())
            .Set("loadSaveData", loadSaveData).Set("playerNameTextOptionCanvas_txt", playerText)
            .Set("playerNameTextImageSelectCanvas_txt", Tmp("Player_Text", imageSelect));
        Go("SettingRepository", null, typeof(SettingRepository));
    }

    /// <summary>The live gaze trace: segments drawn on a canvas behind the pointer.</summary>
    public static void GazeLines(GameObject parent, GameObject lineCanvas, Toggle toggle, GameObject cover)
    {
        // The segment and pointer are made into assets and act as templates for
        // GazeLinkLine_Create. Nothing else here keeps them.
        var segment = Ui("GazeLinkLine", null, typeof(Image));
        Engine.MakeAsset(segment);
        var pointer = Go("GazePointer", null, typeof(SpriteRenderer));
        Engine.MakeAsset(pointer);
        var lines = Go("GazeLinkLine_Create", parent, typeof(GazeLinkLine_Create)).GetComponent<GazeLinkLine_Create>()
            .Set("gazeLinkLineCanvas_Transform", lineCanvas.transform).Set("gazeLinkLine_Obj", segment).Set("gazePointer_Obj", pointer)
            .Set("gazeTrace_Toggle", toggle).Set("gazeTraceValueChangeCover_Obj", cover);
        // GazePointObjControler's target object is created under the same parent.
        Go("GazePointObjControler", parent, typeof(GazePointObjControler)).GetComponent<GazePointObjControler>()
            .Set("controlTarget_Obj", Go("GazePoint", parent));
    }
}
