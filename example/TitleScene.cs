// Builds TitleScene (build index 0): the objects, components and field values that the scripts
// look up, with names and paths as the scripts use them. Art is blank placeholders.
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static SceneKit;

public static class TitleScene
{
    public static void Build()
    {
        Go("Main Camera", null, typeof(Camera)).Tagged("MainCamera").At(0, 1, -10);
        Go("EventSystem", null, typeof(EventSystem));
        var selectSE = Sound("Select_SE");
        Go("Option_Manager", null, typeof(Option_Manager), typeof(Target_fpscontroller));
        Go("DoubleStandUpBlock", null, typeof(DoubleStandUpBlock));

        // Main title canvas
        var canvas = Canvas("Canvas").gameObject;
        Tmp("Title_Text", canvas).gameObject.AddComponent<Translation>().Set("key", "TITLE");
        var eyeCon = Button("EyeCon_Btn", canvas);
        eyeCon.onClick.AddListener(eyeCon.gameObject.AddComponent<EyeCon_Controll>().Clicked);
        eyeCon.gameObject.AddComponent<Animator>();
        eyeCon.gameObject.AddComponent<OptionBtnControllerForGaze>().Set("gazeCircle", Image("GazeCircle", eyeCon.gameObject))
            .Set("dwellTimeText", Tmp("DwellTime_Text", eyeCon.gameObject)).Set("thisBtn", eyeCon)
            .Set("anim", eyeCon.GetComponent<Animator>());
        var shutter = Image("Shutter_Image", canvas);
        shutter.enabled = false;

        // Update reminder (VersionChecker)
        var remind = Ui("UpdateRemind", canvas).Inactive();
        var verNum = Tmp("VerNum_Text", remind);
        var link = Button("Link_Btn", canvas).gameObject.Inactive();
        var checker = Go("VersionChecker", null, typeof(VersionChecker)).GetComponent<VersionChecker>()
            .Set("updateRemindObject", remind).Set("linkBtn", link).Set("verNumText", verNum).Set("selectSE", selectSE);
        Button("OK_Btn", remind, checker.ClickedOKBtn);
        link.GetComponent<Button>().onClick.AddListener(checker.ClickedLinkBtn);

        var capture = Go("Capture", null, typeof(AudioSource), typeof(Capture));
        capture.GetComponent<Capture>().Set("Camera_Sound", Clip("Camera_Sound")).Set("shutter_Image", shutter);

        // Options
        var option = Canvas("Option_Canvas", false, 1).gameObject;
        var back = Ui("BackGround", Ui("Content", Ui("Image", option)));
        Label("Language_Text", back).gameObject.AddComponent<Translation_Text>().Set("key", "LANGUAGE");
        var language = TmpDropdown("Language_Dropdown", back);
        var gazeBtn = Button("Gaze_Btn", back).gameObject.Tagged("exe_awake");
        gazeBtn.AddComponent<ButtonSlider>().Set("thisSlider", Slider("Slider", gazeBtn, 0, 3, 0));

        Go("Localize", null, typeof(Localize)).GetComponent<Localize>()
            .Set("font_Asset", new TMP_FontAsset { name = "Font" }).Set("dropdown", language);

        Go("Exe_Awake", null, typeof(exe_awake)).GetComponent<exe_awake>().Set("cursorImage", Picture("Cursor"));

        // Licence prompt: drawn over everything until accepted
        var licence = Canvas("LicenceCanvas", true, 10);
        Blocker(licence.gameObject);
        Go("LicenceManager", null, typeof(LicenceAcseptManager)).GetComponent<LicenceAcseptManager>()
            .Set("LicenceCanvas", licence).Set("Y_Btn", Button("Y_Btn", licence.gameObject))
            .Set("N_Btn", Button("N_Btn", licence.gameObject)).Set("selectSE", selectSE);
    }
}
