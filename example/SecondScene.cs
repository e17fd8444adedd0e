// Builds the game scene "second": the shooting gallery (Default mode) and the picture panels
// (Panel_Mode) with their HUD, results, theatre and bonus stage. Names and paths are those the
// scripts use; art is blank placeholders; prefabs are assets the scripts instantiate.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;
using static SceneKit;

public static class SecondScene
{
    public static void Build()
    {
        Go("Main Camera", null, typeof(Camera)).Tagged("MainCamera").At(0, 1, -11.38f);
        Go("EventSystem", null, typeof(EventSystem));
        var selectSE = Sound("Select_SE");
        Sound("On_SE");
        Sound("Correct_SE");
        Sound("CorrectSE_for_Panel");
        Sound("Incorrect_SE");
        var playbgm = Sound("playbgm", null, 60f);
        playbgm.gameObject.AddComponent<SetBGM>();
        playbgm.gameObject.AddComponent<BGMController>().Set("resultBGM", Clip("Result_BGM", 60f));
        var clearbgm = Sound("Clearbgm", null, 5f);
        var bonusBGM = Sound("Bonus_BGM", null, 60f);
        bonusBGM.gameObject.AddComponent<Bonus_Audio>();
        Go("Miyasuku", null, typeof(MiyasukuSwitchBox));
        var lookAt = Go("LookAt_object", null, typeof(LookAt_target));
        Go("Target_fps", null, typeof(Target_fpscontroller));

        // HUD
        var canvas = Canvas("Canvas").gameObject;
        canvas.AddComponent<CanvasStates>();
        var sight = Ui("SightCanvas", null, typeof(SetSight));
        sight.GetComponent<SetSight>().Set("frameImage_transform", Image("Frame", sight).transform);
        var correctCount = Label("Score_Text", canvas).gameObject.AddComponent<CorrectCount>();
        correctCount.GetComponent<Text>().enabled = false;
        var falsehood = Image("FalsehoodImage", canvas);
        falsehood.enabled = false;
        var f = falsehood.gameObject.AddComponent<FalsehoodImageControl>().Set("correctCount", correctCount);
        f.CorrectImageTexture = Art("Correct"); f.IncorrectImageTexture = Art("Incorrect");
        var pressArrow = Button("Press_Arrow", canvas).gameObject;
        var gazeDwell = pressArrow.AddComponent<OptionBtnControllerForGaze>();
        pressArrow.AddComponent<Animator>();
        gazeDwell.Set("gazeCircle", Image("GazeCircle", pressArrow)).Set("dwellTimeText", Tmp("DwellTime_Text", pressArrow))
            .Set("thisBtn", pressArrow.GetComponent<Button>()).Set("anim", pressArrow.GetComponent<Animator>());
        var next = pressArrow.AddComponent<PressNextArrow>().Set("nextImage", Art("Next")).Set("nextHistImage", Art("Next_Hist"));
        pressArrow.GetComponent<Button>().onClick.AddListener(next.Clicked);

        var setTxt = Label("Set_txt", canvas);
        setTxt.gameObject.AddComponent<Translation_Text>().Set("key", "SET");
        var timetxt = Label("Time_txt", canvas, "TIME");
        var nextText = Label("Next_txt", canvas);
        nextText.enabled = false;
        var cleartxt = Label("Clear_txt", canvas);
        var shortcutText = Label("Shortcut_txt", canvas);
        shortcutText.gameObject.AddComponent<Translation_Text>().Set("key", "QUESTION SIZE");
        var question = Tmp("Question_Text", canvas);
        Label("DwellTime_txt", canvas).gameObject.AddComponent<Dwell_Time_Change_txt>();
        var timeSlider = Slider("Time_Slider", canvas, 0, 120, 120);
        var sliderColor = Image("Fill", timeSlider.gameObject);
        var statusCanvas = Canvas("Status_Canvas", true, 1, canvas);
        var icons = new[] { Image("Status_Label", statusCanvas.gameObject).gameObject, Image("Status_Icon", statusCanvas.gameObject).gameObject };
        var gazeIcon = Image("Gaze_Icon", statusCanvas.gameObject);
        var fadePanel = Image("Fade_Panel", canvas);
        fadePanel.color = new Color(0, 0, 0, 0);
        var fade = fadePanel.gameObject.AddComponent<Fade_Controller>();
        Image("Gauge", canvas).gameObject.AddComponent<Gage_Enable>();
        Image("See_Gauge", canvas).gameObject.AddComponent<Gaugecontroll>();
        Label("Reload_txt", canvas).gameObject.AddComponent<Reload_txt_enabled>();
        var flashing = Label("Flashing_txt", canvas);
        flashing.gameObject.AddComponent<Flashing_Text>();
        var assessmentText = Label("Assessment_txt", canvas).gameObject;
        Go("CursorManager", null, typeof(CursorManager)).GetComponent<CursorManager>().Set("AssessmentText", assessmentText).Set("select_se", selectSE);
        var memory = Label("Memory_txt", canvas);
        memory.gameObject.AddComponent<Memory_Debag>();
        var debugBack = Ui("Debug_BackGround", canvas).Inactive();
        Go("DebugText", null, typeof(DebugText)).GetComponent<DebugText>().Set("debugBackground_obj", debugBack).Set("debugText_obj", Tmp("Debug_Text", debugBack).gameObject);
        var xAxis = Image("XAxis_Strip", canvas);
        xAxis.enabled = false;
        xAxis.gameObject.AddComponent<XAxisMove>().Set("thisImage", xAxis).MainCanvas = canvas.GetComponent<Canvas>();

        var bgmBtn = Button("BGM_Btn", canvas);
        var bgmOnOff = bgmBtn.gameObject.AddComponent<BGMOnOff>().Set("gazeTraceMusic", Clip("GazeTrace_BGM", 60f)).Set("mainMusic", Clip("Main_BGM", 60f));
        bgmBtn.onClick.AddListener(bgmOnOff.ClickedBGMBtn);
        var muteBtn = Button("Mute_Btn", canvas);
        muteBtn.gameObject.AddComponent<BGM_SE_MuteManagement>().Set("selectSE", selectSE).Set("muteState_Button", muteBtn)
            .Set("muteState_Sprite", new[] { Art("Mute_None"), Art("Mute_BGM"), Art("Mute_SE"), Art("Mute_Both") });
        var eyeCon = Button("EyeCon_Btn", canvas);
        eyeCon.onClick.AddListener(eyeCon.gameObject.AddComponent<EyeCon_Controll>().Clicked);
        var gazeBtn = Button("Gaze_Btn", canvas).gameObject.Tagged("exe_awake");
        gazeBtn.AddComponent<ButtonSlider>().Set("thisSlider", Slider("Slider", gazeBtn, 0, 3, 0));
        var back = Go("Option_Button2", null, typeof(Option_Button2)).GetComponent<Option_Button2>();
        back.selectSE = selectSE;
        Button("Back_Title_Btn", canvas, back.Back_Button);
        Button("Quit_Btn", canvas, back.ClickedQuitBtn);

        // End of round buttons
        var titleBtn = DwellButton<Button_title>("Title_btn", canvas, "SE");
        var reBtn = DwellButton<Restart_Click>("Re_btn", canvas, "se");
        var exitBtn = DwellButton<Exit_Click>("Exit_btn", canvas, "se");
        var restart = Go("Restart_Button", canvas, typeof(AudioSource), typeof(Button_restart)).GetComponent<Button_restart>();
        restart.SE = Clip("Restart_SE");
        Button("Restart_Btn", canvas, restart.Button_Restart);
        var toTitle = Go("To_title", null, typeof(AudioSource), typeof(Collider), typeof(To_title));
        toTitle.GetComponent<To_title>().se = Clip("Title_SE");
        Image("Seegauge", Ui("Canvas", toTitle));
        var nextBtn = Button("Next_Btn", canvas).gameObject;

        // Results of a set: heat map, gaze path, status panel
        var heatmap = Canvas("HeatMap_Canvas", true, 4).gameObject;
        var hmImage = Image("Image", heatmap).gameObject;
        var lineImage = Image("LineImage", heatmap).gameObject;
        hmImage.GetComponent<Image>().raycastTarget = false;
        lineImage.GetComponent<Image>().raycastTarget = false;
        var status = Ui("Status_BackGround", heatmap);
        var statusParts = new Dictionary<string, GameObject>();
        foreach (var n in new[] { "UserName", "Date", "TotalDistance" })
        {
            statusParts[n] = Image(n + "_Image", status).gameObject;
            var prop = Image(n + "_Propaty_Image", status).gameObject;
            Tmp("Key_Text", prop); Tmp("Value_Text", prop);
        }
        var timer = Label("Timer_txt", canvas);

        // Replay of a single panel's gaze
        var trace = Canvas("EyeTrace_Canvas", true, 5).gameObject;
        var eyeIcon = Image("EyeIcon", trace);
        eyeIcon.enabled = false;
        var trail = Ui("GazeTrail", trace, typeof(TrailRenderer));
        var trailObject = Go("GazeTrail_Object", null, typeof(TrailRenderer), typeof(EyeIconTrace)).Inactive();
        var iconTrace = trailObject.GetComponent<EyeIconTrace>();
        iconTrace.trailRenderer = trailObject.GetComponent<TrailRenderer>();
        iconTrace.MainCam = GameObject.Find("Main Camera").GetComponent<Camera>();
        iconTrace.TargetUI = (RectTransform)eyeIcon.transform;
        var skip = Button("Skip_Btn", trace).gameObject;
        skip.AddComponent<SkipRepeatBtn>().Set("skipButton", true);
        var repeat = Button("Repeat_Btn", trace).gameObject;
        repeat.AddComponent<SkipRepeatBtn>();

        // Video theatre and its error dialog
        var theaterCanvas = Canvas("TheaterCanvas", true, 6).gameObject;
        var theater = Ui("VideoTheater", theaterCanvas, typeof(Animator), typeof(VideoPlayer));
        var stopBtn = Button("Stop_Btn", theater).gameObject.Inactive();
        var theaterBack = Image("Theater_BackGround", theater).gameObject.Inactive();
        var theaterScript = theater.AddComponent<TheaterAnimationController>().Set("stopBtn_obj", stopBtn).Set("background_obj", theaterBack)
            .Set("bgmOnOff", bgmOnOff).Set("delta_txt", Label("Delta_txt", theater));
        stopBtn.GetComponent<Button>().onClick.AddListener(theaterScript.StopBtnClicked);
        // The theatre's animations: opening starts the video and, at its end, the countdown.
        var theaterVideo = theater.GetComponent<VideoPlayer>();
        theater.GetComponent<Animator>().AddEvent("Open", true, 0f, theaterVideo.Play);
        theater.GetComponent<Animator>().AddEvent("Open", true, 1f, () => { theaterScript.BackGroundEnabled(); theaterScript.OpenTheater(); });
        var error = Canvas("ErrorDialog", true, 7).gameObject;
        error.AddComponent<ErrorDialog>().Set("text_Message", Tmp("Message", error));

        // The single-panel view's cameras
        var webCam = Canvas("WebCamCanvas", true, 2).gameObject;

        // The manager of the round
        var all = Go("Allmanege", null, typeof(AudioSource), typeof(shateki_manege), typeof(DisplayImage), typeof(Drop_Btn),
            typeof(New_Drop_Arrow), typeof(NextSetMigrationManager), typeof(EyeTrace), typeof(SnapScreenShot), typeof(InsightMode),
            typeof(AudioCreateAndMakeMovie));
        var createPanel = Go("Create_panel", null, typeof(Create_Panel)).GetComponent<Create_Panel>();
        for (int i = 1; i <= 3; i++)
        {
            var b = Button("WebCam_Btn" + i, webCam);
            Label("Text", b.gameObject);
            var w = b.gameObject.AddComponent<WebCamBtn>().Set("create_Panel", createPanel);
            b.onClick.AddListener(i == 1 ? w.WebCam_1 : i == 2 ? w.WebCam_2 : (UnityEngine.Events.UnityAction)w.WebCam_3);
        }
        fade.create_Panel = createPanel;
        question.gameObject.AddComponent<QuestionTextController>().Set("create_Panel", createPanel).Set("shortcutText", shortcutText);

        var display = all.GetComponent<DisplayImage>();
        display.ResultImageObject = ResultImage();
        display.rt = new RenderTexture(256, 256, 0);
        display.Set("parentCanvas", heatmap).Set("DwellTimeText", ResultText("DwellTime_Text")).Set("GazeDistanceText", ResultText("GazeDistance_Text"));
        var dropBtn = all.GetComponent<Drop_Btn>();
        dropBtn.image_canvas = hmImage; dropBtn.line_canvas = lineImage; dropBtn.timerObject = timer.gameObject;
        dropBtn.Set("Heatmap_Statusbar", status).Set("userName_text_obj", statusParts["UserName"]).Set("date_text_obj", statusParts["Date"])
            .Set("totalDistance_text_obj", statusParts["TotalDistance"]).Set("bgmOnOff", bgmOnOff);
        var arrow = all.GetComponent<New_Drop_Arrow>().Set("press_Arrow", pressArrow).Set("bgmOnOff", bgmOnOff);
        arrow.WebCamCanvas = webCam;
        var eyeTrace = all.GetComponent<EyeTrace>().Set("bgmOnOff", bgmOnOff);
        eyeTrace.TraceCanvas = (RectTransform)trace.transform; eyeTrace.TrailCanvas = (RectTransform)trace.transform;
        eyeTrace.gazeTrail_Transform = (RectTransform)trail.transform; eyeTrace.EyeIcon = eyeIcon.gameObject;
        eyeTrace.image_canvas = hmImage; eyeTrace.line_canvas = lineImage; eyeTrace.GazeTrailObject = trailObject;
        eyeTrace.SkipBtn = skip; eyeTrace.RepeatBtn = repeat; eyeTrace.PressArrow = pressArrow; eyeTrace.WebCamCanvas = webCam;
        repeat.GetComponent<Button>().onClick.AddListener(eyeTrace.RepeatEyeTrace);

        // The gun, its projectiles and the aim
        var sar = Go("SAR", null, typeof(AudioSource), typeof(Balllaunch), typeof(Rotate_Gun), typeof(Animation), typeof(Fire_Motion), typeof(Reload_Motion)).At(0, 0.57f, -10.526f);
        var aim = Go("AIM", null, typeof(AIM));
        sar.GetComponent<Rotate_Gun>().AIM = aim.transform;
        var launch = sar.GetComponent<Balllaunch>();
        launch.Muzzle = Go("Muzzle", sar).At(0, 0.1f, 0.5f).transform;
        var explosion = Asset(Go("Explosion_Effect", null, typeof(ParticleSystem), typeof(Effect_Destroy)));
        launch.Ballpre = Ball("Ball", explosion); launch.Waterpre = Ball("Water", explosion); launch.Normalpre = Ball("Normal", explosion);
        launch.Bubblepre = Ball("Bubble", explosion); launch.Burner = Ball("Burner", explosion);
        launch.Muzzle_Flush = Asset(Go("Muzzle_Flush", null, typeof(ParticleSystem), typeof(Muzzle_Flush)));
        launch.Gunse = Clip("Gun_SE"); launch.ShotGunse = Clip("ShotGun_SE"); launch.PONse = Clip("PON_SE");
        // The bubble gun (shoot gun) fires bubbles the same way, from its own muzzle.
        var bubbleGun = Go("Bubble_Gun", null, typeof(AudioSource), typeof(Balllaunch), typeof(Rotate_Gun)).At(0, 0.57f, -10.526f);
        bubbleGun.GetComponent<Rotate_Gun>().AIM = aim.transform;
        var bubbleLaunch = bubbleGun.GetComponent<Balllaunch>();
        bubbleLaunch.Muzzle = Go("Muzzle", bubbleGun).At(0, 0.1f, 0.5f).transform;
        bubbleLaunch.Bubblepre = launch.Bubblepre; bubbleLaunch.Muzzle_Flush = launch.Muzzle_Flush;
        bubbleLaunch.Gunse = launch.Gunse; bubbleLaunch.ShotGunse = launch.ShotGunse; bubbleLaunch.PONse = launch.PONse;

        // Background of both layouts (Back_Ground_edit)
        var yatai = Go("Yatai"); var yataiImages = Go("Yatai_YOURIMAGES");
        var bgCanvas = Canvas("BackGround_Canvas", true, -1).gameObject;
        var bg = Ui("BackGround", bgCanvas).Inactive(); var bgImages = Ui("BackGround_YOURIMAGES", bgCanvas).Inactive();
        var edit = Go("Back_Ground_edit", null, typeof(Back_Ground_edit)).GetComponent<Back_Ground_edit>()
            .Set("yataiObj", yatai).Set("backgroundObj", bg).Set("backgroundImage_obj", Image("Image", bg).gameObject)
            .Set("yataiObj_YOURIMAGES", yataiImages).Set("backgroundObj_YOURIMAGES", bgImages)
            .Set("backgroundImage_YOURIMAGES_obj", Image("Image", bgImages).gameObject);
        edit.Back0 = Art("Back_RedAndWhite"); edit.Back1 = Art("Back_Black"); edit.Back2 = Art("Back_White"); edit.Back3 = Art("Back_Gray");

        // Shooting gallery targets (Default mode) and the checker they fall through
        var targets = Go("Targets");
        for (int i = 0; i < 15; i++) Target(i, targets);
        var checker = Go("Checker", null, typeof(Collider)).Tagged("Checker").At(0, -2, 0);
        checker.GetComponent<Collider>().isTrigger = true;
        Go("Destroybase", null, typeof(Collider), typeof(Destroybase)).At(0, -6, 0);

        // Panels (Panel_Mode): prefabs per layout, the floor they land on, the single panel
        var floor = Asset(Go("Floor", null, typeof(Collider), typeof(Drop_Counter)).Tagged("floor"));
        floor.GetComponent<Drop_Counter>().Set("respawnSE", Sound("Respawn_SE"));
        var panelEx = Go("Prefab_Panel_Ex", null, typeof(MeshRenderer), typeof(VideoPlayer), typeof(Cloth), typeof(Collider)).Tagged("Cloth").At(249.12f, 1f, 0).Inactive();
        createPanel.prefab_Panel = Panel("Target_Panel"); createPanel.Prefab_Panel_M = Panel("Target_Panel_M");
        createPanel.Prefab_Panel_L = Panel("Target_Panel_L"); createPanel.Prefab_Panel_LL = Panel("Target_Panel_LL");
        createPanel.Prefab_Panel_Ex = panelEx; createPanel.Floor = floor; createPanel.Roof = Go("Roof").Inactive();
        createPanel.Set("rt", new RenderTexture(256, 256, 0)).Set("panelMaterial", new Material { name = "Panel" })
            .Set("sample_Image", Ui("Sample_Image", webCam, typeof(RawImage)).GetComponent<RawImage>());
        Go("Search_Panel", null, typeof(Search_Panel)).At(249.12f, -4.6f, 0);

        // Bonus stage: 104 targets, the full score shateki_manege checks for
        var bonus = Go("Bonus_Stage").At(125.25f, 0, 0);
        for (int i = 0; i < 104; i++)
            Go("Bonus_Target (" + i + ")", bonus, typeof(Rigidbody), typeof(Collider)).Tagged("bonus_target").At(i % 13 - 6, i / 13 * 0.6f, 5);
        Go("Bonus_Counter", bonus, typeof(Collider), typeof(Bonus_Counter)).At(0, -3, 5);
        Go("Fireworks", bonus, typeof(ParticleSystem), typeof(Particle_Control));
        var bonusBtn = Button("Bonus_btn", canvas).gameObject.Inactive();
        bonusBtn.AddComponent<AudioSource>();
        bonusBtn.AddComponent<Bonus_Scene>().Set("SAR", sar).Set("Bubble_gun", bubbleGun).SE = Clip("Bonus_SE");
        bonusBtn.GetComponent<Bonus_Scene>().slider = Slider("Slider", bonusBtn, 0, 1.2f, 0);
        var okBtn = Button("OK_btn", canvas).gameObject;
        okBtn.AddComponent<AudioSource>();
        okBtn.AddComponent<OK_btn>().SE = Clip("OK_SE");
        var shootDown = Label("shoot down", canvas).gameObject;
        var countDown = Label("Count_down_txt", canvas).gameObject;
        var bonusTimer = Label("Bonus_timer", canvas).gameObject;
        var bulletNum = Label("Bullet_num", canvas).gameObject.Inactive();
        var ammo = Slider("Bullet_Slider", canvas, 0, 20, 20);
        ammo.gameObject.SetActive(false);
        Go("BUllet_Manage", null, typeof(BUllet_Manage)).GetComponent<BUllet_Manage>().Set("slider", ammo).Set("Bullet_num", bulletNum);
        var reloads = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            var r = Button("Reload_Button" + (i == 0 ? "" : i.ToString()), canvas).gameObject;
            r.AddComponent<AudioSource>();
            var rs = r.AddComponent<Bullet_Reload>();
            rs.SE = Clip("Reload_SE"); rs.Reload_Effect = explosion; rs.SAR = sar.transform; rs.Gage = Image("Gage", r);
            reloads.Add(r);
        }
        var menu = Ui("Choose_Bullets", canvas);
        var spark = Button("Spark_Button", menu).gameObject;
        var explosionBtn = Button("Explosion_Button", menu).gameObject;
        var normalBtn = Button("Normal_Button", menu).gameObject;
        var change = Button("Bullet_Change_Button", canvas).gameObject;
        change.AddComponent<AudioSource>();
        var cs = change.AddComponent<Bullet_Change_Button>();
        cs.SE = Clip("Menu_SE"); cs.Spark_Button = spark; cs.Explosion_Button = explosionBtn; cs.Normal_Button = normalBtn; cs.Choose_Bullets = menu;
        spark.AddComponent<AudioSource>();
        var sp = spark.AddComponent<Spark_Bullet>(); sp.SE = Clip("Spark_SE"); sp.Explosion_Button = explosionBtn; sp.Normal_Button = normalBtn; sp.Choose_Bullets = menu;
        explosionBtn.AddComponent<AudioSource>();
        var ex = explosionBtn.AddComponent<Explosion_Bullet>(); ex.SE = Clip("Explosion_SE"); ex.Spark_Button = spark; ex.Normal_Button = normalBtn; ex.Choose_bullets = menu;
        normalBtn.AddComponent<AudioSource>();
        var nb = normalBtn.AddComponent<Normal_Bullet>(); nb.SE = Clip("Normal_SE"); nb.Explosion_Button = explosionBtn; nb.Spark_Button = spark; nb.Choose_Bullets = menu;

        var gazeView = Asset(Go("GazeView", null, typeof(GazeView)));
        var s = all.GetComponent<shateki_manege>();
        s.canvas1 = Ui("Bonus_Canvas1", canvas); s.canvas2 = Ui("Bonus_Canvas2", canvas); s.canvas3 = Ui("Bonus_Canvas3", canvas); s.canvas4 = Ui("Bonus_Canvas4", canvas);
        s.se = Clip("Manager_SE"); s.Bonus_btn = bonusBtn; s.Fade_Panel = fadePanel.gameObject; s.Set_txt = setTxt.gameObject; s.Canvas = canvas;
        s.GazeView = gazeView; s.ClearYOURIMAGESBGM = Clip("Clear_YOURIMAGES_BGM", 5f); s.NextBtn = nextBtn;
        s.Set("cleartxt", cleartxt.gameObject).Set("sakura", Go("Sakura", null, typeof(ParticleSystem))).Set("sakura2", Go("Sakura2", null, typeof(ParticleSystem)))
            .Set("Clearbgm", clearbgm.gameObject).Set("playbgm", playbgm.gameObject).Set("Bonus_BGM", bonusBGM.gameObject)
            .Set("count_down_se", Sound("CountDown_SE").gameObject).Set("conglaturation_se", Sound("Congratulation_SE").gameObject)
            .Set("crap_SE", Sound("Crap_SE").gameObject).Set("Title_btn", titleBtn).Set("Re_btn", reBtn).Set("Exit_btn", exitBtn)
            .Set("OK_btn", okBtn).Set("SAR", sar).Set("Shoot_down_txt", shootDown).Set("Count_down_txt", countDown).Set("Bonus_timer", bonusTimer)
            .Set("Reload_Button", reloads[0]).Set("Reload_Button1", reloads[1]).Set("Reload_Button2", reloads[2]).Set("Reload_Button3", reloads[3])
            .Set("slider_color", sliderColor).Set("time_slider_obj", timeSlider.gameObject).Set("time_slider", timeSlider)
            .Set("bonustxt", Label("Bonus_txt", canvas).gameObject).Set("goodtxt", Label("Good_txt", canvas).gameObject).Set("ohtxt", Label("Oh_txt", canvas).gameObject)
            .Set("Bubble_Gun", bubbleGun).Set("timetxt", timetxt.gameObject).Set("NextText", nextText).Set("statusCanvas", statusCanvas)
            .Set("iconObj", icons).Set("gazeIcon", gazeIcon).Set("smallGazeIcon", Art("Gaze_Icon_Small")).Set("parent_TargetObjects", targets);

        // Live gaze trace lines, as in the title
        TitleScene.GazeLines(null, Canvas("GazeLine_Canvas", true, 3).gameObject, null, null);
    }

    static GameObject Asset(GameObject go) => Engine.MakeAsset(go);

    static GameObject DwellButton<T>(string name, GameObject parent, string seField) where T : MonoBehaviour
    {
        var b = Button(name, parent).gameObject;
        b.AddComponent<AudioSource>();
        b.AddComponent<T>().Set(seField, Clip(name + "_SE")).Set("slider", Slider("Slider", b, 0, 3, 0));
        return b;
    }

    /// <summary>A projectile: tagged "Player", so a target it hits counts the hit.</summary>
    static GameObject Ball(string name, GameObject explosion)
    {
        var b = Go(name, null, typeof(Rigidbody), typeof(Collider), typeof(MeshRenderer), typeof(AudioSource), typeof(Ballfire), typeof(BulletController)).Tagged("Player");
        var fire = b.GetComponent<Ballfire>();
        fire.Explosion_Effect = explosion; fire.Explosion_SE = Clip("Explosion_SE");
        return Asset(b);
    }

    /// <summary>The gauge, frame and crown a target shows under its own canvas.</summary>
    static void TargetCanvas(GameObject target)
    {
        var c = Ui("Canvas", target);
        var gauge = Image("Seegauge", c);
        gauge.enabled = false;
        Image("tagewaku256", c);
        Image("Crawn", c);
    }

    static void Target(int i, GameObject parent)
    {
        var t = Go("Target (" + i + ")", parent, typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(Mouse_on_judge),
            typeof(Mode_Judge), typeof(Respawn_object), typeof(Respawn_Mode_Judge), typeof(Drop_Checker)).Tagged("target")
            .At(i % 5 * 1.5f - 3f, i / 5 * 2f, 0);
        TargetCanvas(t);
        var m = t.GetComponent<Mouse_on_judge>();
        m.col_se = Clip("Hit_SE"); m.Bubble_burst = Clip("Bubble_SE");
    }

    /// <summary>A picture panel prefab: its picture or video, the dwell gauge, and what judges a hit.</summary>
    static GameObject Panel(string name)
    {
        var p = Go(name, null, typeof(MeshRenderer), typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(PanelObjectContorol),
            typeof(Mouse_on_judge), typeof(RespawnObjectManager), typeof(PanelManager), typeof(Panel_Color_Change), typeof(Respawn_object),
            typeof(OnlyAssessment)).Tagged("target");
        p.GetComponent<Collider>().size = new Vector3(3, 3, 0.2f);
        TargetCanvas(p);
        var mask = Ui("Mask", p.transform.Find("Canvas").gameObject);
        Image("Image", mask);
        var video = Ui("VideoImage", mask, typeof(RawImage), typeof(VideoPlayer), typeof(CheckLoadVideoPlayer));
        video.GetComponent<VideoPlayer>().enabled = true;
        var m = p.GetComponent<Mouse_on_judge>().Set("panelManager", p.GetComponent<PanelManager>());
        m.col_se = Clip("Hit_SE"); m.Bubble_burst = Clip("Bubble_SE");
        return Asset(p);
    }

    /// <summary>The result picture shown over a panel after a set.</summary>
    static GameObject ResultImage()
    {
        var r = Go("ResultImage");
        var mask = Ui("Mask", Ui("Canvas", r));
        Image("Image", mask);
        Ui("VideoImage", mask, typeof(RawImage), typeof(VideoPlayer));
        return Asset(r);
    }

    static GameObject ResultText(string name)
    {
        var t = Tmp(name, null).gameObject;
        t.AddComponent<DwellTimeAndGazeDistance>().Set("thisRect", t.transform);
        return Asset(t);
    }
}
