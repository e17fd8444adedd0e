/*
 * Stores, per player and per panel layout, the question text and image file names for each quiz
 * stage in text files under YOUR_RESOURCES/Settings, and keeps them in step with static lists and
 * the LoadImage components. Loading first writes a default file if none exists, then splits the
 * file into Question records with Get_Questions and unpacks them through a Set_*PanelData method.
 * Saving rebuilds Question records from the lists in MakeCSV and rewrites the whole file with
 * WriteFile. A file is a header of column names, then records ended by "@", with fields separated
 * by commas. The lists are static and set up once by Awake, and each settings path uses
 * UseImageSelectManager.PlayerName as it is at call time.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class MakeSCVForUseImage : MonoBehaviour
{
    /// <summary>
    /// One stage's record as read from or written to a settings file. The static helpers map a
    /// PanelNumber to that layout's image folder, header, stage count and panel count by indexing
    /// six-element arrays with the enum value, so PanelNumber.No (value 6) is outside their range.
    /// </summary>
    public struct Question
    {
        private int stage_Number;
        private string question_Text;
        /// <summary>
        /// Image file names in header column order; for the three-panel layout these come from the
        /// Fig.0 to Fig.2 columns.
        /// </summary>
        private string[] imageFilePath;
        /// <summary>
        /// Answer image names. The one-panel layout has no answer columns, so MakeCSV gives it an
        /// empty array and WriteFile then writes one empty trailing field.
        /// </summary>
        private string[] answerImageFilePath;

        /// <summary>
        /// Each header ends with "@" so that splitting a file on "@" leaves the column names alone
        /// in the first piece. Get_Questions finds columns by substring ("Fig", "Answer."), so the
        /// spaces inside the nine- and fifteen-panel headers do not stop a match.
        /// </summary>
        private const string Hedder_1Panel = "Stage,Question.,Fig.1@";
        private const string Hedder_2Panel = "Stage,Question.,Fig.1,Fig.2,Answer.1,Answer.2@";
        /// <summary>
        /// The image columns here are named Fig.0 to Fig.2; matching on "Fig" still finds exactly
        /// three, and they come before the three answer columns.
        /// </summary>
        private const string Hedder_3Panel = "Stage,Question.,Fig.0,Fig.1,Fig.2,Answer.1,Answer.2,Answer.3@";
        private const string Hedder_4Panel = "Stage,Question.,Fig.1,Fig.2,Fig.3,Fig.4,Answer.1,Answer.2,Answer.3,Answer.4@";
        private const string Hedder_9Panel = "Stage,Question.,Fig.1,Fig.2,Fig.3,Fig.4,Fig.5,Fig.6,Fig.7,Fig.8,Fig.9,Answer.1, Answer.2, Answer.3, Answer.4, Answer.5,Answer.6, Answer.7, Answer.8, Answer.9 @";
        private const string Hedder_15Panel = "Stage,Question.,Fig.1,Fig.2,Fig.3,Fig.4,Fig.5,Fig.6,Fig.7,Fig.8,Fig.9,Fig.10,Fig.11,Fig.12,Fig.13,Fig.14,Fig.15,Answer.1, Answer.2, Answer.3, Answer.4, Answer.5, Answer.6, Answer.7, Answer.8, Answer.9,Answer.10, Answer.11, Answer.12, Answer.13, Answer.14, Answer.15@";

        /// <summary>
        /// Stages per file. CreateFile and WriteFile compare each stage number with this value to
        /// find the last record, which gets no "@".
        /// </summary>
        private const int MaxStage_1Panel = 5;
        private const int MaxStage_2panel = 5;
        private const int MaxStage_3Panel = 5;
        private const int MaxStage_4Panel = 5;
        private const int MaxStage_9Panel = 5;
        /// <summary>
        /// The fifteen-panel file holds a single stage, so its lists have one row.
        /// </summary>
        private const int MaxStage_15Panel = 1;

        /// <summary>
        /// Images per stage. Answers have the same count in each layout except the one-panel one,
        /// whose header has no answer columns.
        /// </summary>
        private const int PanelCount_Panel01 = 1;
        private const int PanelCount_Panel02 = 2;
        private const int PanelCount_Panel03 = 3;
        private const int PanelCount_Panel04 = 4;
        private const int PanelCount_Panel09 = 9;
        private const int PanelCount_Panel15 = 15;

        /// <summary>
        /// The arrays are stored as given, not copied, so later changes to them show through the
        /// properties.
        /// </summary>
        public Question(int stage_number, string question_text, string[] imagefile_path, string[] answerimagefilepath)
        {
            stage_Number = stage_number;
            question_Text = question_text;
            this.imageFilePath = imagefile_path;
            this.answerImageFilePath = answerimagefilepath;
        }
        public int Stage_Number
        {
            get { return stage_Number; }
        }
        public string Question_Text
        {
            get { return question_Text; }
        }
        public string[] ImageFilePath
        {
            get { return imageFilePath; }
        }
        public string[] AnswerImageFilePath
        {
            get { return answerImageFilePath; }
        }

        /// <summary>
        /// Builds a multi-line log text; both arrays must be non-null because their Length is read.
        /// </summary>
        public string Get_DebugText()
        {
            string str = "";
            str += string.Format("stage: {0}\n", stage_Number);
            str += "question text: " + question_Text + "\n";
            str += string.Format("panel path: {0}, {1}個\n", string.Join(",", imageFilePath), imageFilePath.Length);
            str += string.Format("answer: {0}, {1}個\n", string.Join(",", answerImageFilePath), answerImageFilePath.Length);
            return str;
        }

        /// <summary>
        /// Lists the layout's image folder and returns bare file names, the form the settings files
        /// store and Is_Contain compares against. The folder must exist, since Directory.GetFiles
        /// throws otherwise.
        /// </summary>
        public static string[] Get_FileNamesinFolder(PanelNumber panel_number)
        {
            List<string> filenames = new List<string>();
            string[] files = Directory.GetFiles(Get_RsoucesFolder(panel_number));
            foreach (string file in files)
            {
                filenames.Add(Path.GetFileName(file));
            }
            return filenames.ToArray();
        }

        /// <summary>
        /// Image folders sit in YOUR_RESOURCES one level above Application.dataPath, one folder per
        /// layout, ordered to match PanelNumber values 0 to 5.
        /// </summary>
        private static string Get_RsoucesFolder(PanelNumber panel_number)
        {
            string[] folders = new string[6] { "1Panels", "2Panels", "3Panels", "4Panels", "9Panels", "15Panels" };
            return Application.dataPath + "/../YOUR_RESOURCES/" + folders[(int)panel_number];
        }
        /// <summary>
        /// The default image for a layout is the first name Directory.GetFiles returns. An empty
        /// folder yields "", which CreateFile then writes into every image field. When the folder
        /// has files, it is listed twice.
        /// </summary>
        public static string Get_BaseImageFile(PanelNumber number)
        {
            return (Get_FileNamesinFolder(number).Length == 0) ? "" : Get_FileNamesinFolder(number)[0];
        }
        public static string Get_Hedder(PanelNumber number)
        {
            return new string[6] { Hedder_1Panel, Hedder_2Panel, Hedder_3Panel, Hedder_4Panel, Hedder_9Panel, Hedder_15Panel }[(int)number];
        }
        public static int Get_MaxStage(PanelNumber number)
        {
            return new int[6] { MaxStage_1Panel, MaxStage_2panel, MaxStage_3Panel, MaxStage_4Panel, MaxStage_9Panel, MaxStage_15Panel }[(int)number];
        }
        public static int Get_PanelCount(PanelNumber number)
        {
            return new int[6] { PanelCount_Panel01, PanelCount_Panel02, PanelCount_Panel03, PanelCount_Panel04, PanelCount_Panel09, PanelCount_Panel15 }[(int)number];
        }
    }
    /// <summary>
    /// The first six values double as indexes into the layout tables, 0 for one panel up to 5 for
    /// fifteen. No is what Trance_StringToPanelNumber returns for an unrecognised mode string.
    /// </summary>
    public enum PanelNumber
    {
        Panel01,
        Panel02,
        Panel03,
        Panel04,
        Panel09,
        Panel15,
        No
    }

    [SerializeField] private GameObject dialogWindow_obj;
    [SerializeField] private GameObject dialogWindow_Load_obj;
    [SerializeField] private GameObject finishText;
    [SerializeField] private AudioSource selectSE;

    [SerializeField] private LoadImage_1panel loadImage_1panel;
    [SerializeField] private LoadImage_2panel loadImage_2panel;
    [SerializeField] private LoadImage_3panel loadImage_3panel;
    [SerializeField] private LoadImage_4panel loadImage_4panel;
    [SerializeField] private LoadImage_9panel loadImage_9panel;
    [SerializeField] private LoadImage_15panel loadImage_15panel;



    /// <summary>
    /// Root YOUR_RESOURCES folder, set in AwakeSetting. Each settings path is built from it as
    /// path/Settings/&lt;player&gt;/&lt;player&gt;_NNPanels.inf.
    /// </summary>
    private static string path;
    private StreamWriter sw;
    /// <summary>
    /// UTF-8 encoding passed to some of the readers; ResetDateList sets it again.
    /// </summary>
    private static Encoding utf8Enc;
    /// <summary>
    /// One image name per stage, indexed by stage 0 to 4, filled by Set_1PanelData and read by
    /// MakeCSV with the same index.
    /// </summary>
    private static List<string> infData_OnePanel;
    private static List<string> infData_OnePanel_Movie;
    /// <summary>
    /// Flat list of four names per stage, two images then two answers, so stage i uses entries i*4
    /// to i*4+3. For stage index 2 that is entries 8 and 9 for images and 10 and 11 for answers.
    /// </summary>
    private static List<string> infData_TwoPanel;
    /// <summary>
    /// This list and the next three hold one inner list per stage: image names followed by answer
    /// names, giving 6 cells per row for three panels, 8 for four, 18 for nine and 30 for fifteen.
    /// </summary>
    private static List<List<string>> infData_ThreePanel;
    private static List<List<string>> infData_FourPanel;
    private static List<List<string>> infData_NinePanel;
    private static List<List<string>> infData_FifteenPanel;

    /// <summary>
    /// Public static flags. Within this class only NotMakeCSV_OnePanel is written, and it is
    /// cleared when LoadInf reloads the one-panel file.
    /// </summary>
    public static bool NotMakeCSV_OnePanel;
    public static bool NotMakeCSV_OnePanel_Movie;
    public static bool NotMakeCSV_TwoPanel;
    public static bool NotMakeCSV_ThreePanel;
    public static bool NotMakeCSV_FourPanel;
    public static bool NotMakeCSV_NinePanel;
    public static bool NotMakeCSV_FifteenPanel;


    private int debugInt = 0;

    /// <summary>
    /// Static, so AwakeSetting runs for the first instance only. Later instances and scene reloads
    /// keep the existing static lists and path.
    /// </summary>
    private static bool onlyAwake = false;

    /// <summary>
    /// Each entry becomes a folder under Settings that AwakeSetting creates if missing. A settings
    /// file can only be written inside an existing player folder, because StreamWriter does not
    /// create directories.
    /// </summary>
    private string[] playerName = new string[]
    {
        "Guest","01_MOMOTARO","02_URASHIMATARO","03_ISSUNBOUSHI","04_KINTARO","05_KAGUYAHIME",
        "06_OTOHIME","07_HIKOBOSHI","08_ORIHIME","09_GONGITUNE","10_JUGEMU"
    };

    /// <summary>
    /// Layout string ("1Panel", "2Panel", ...) kept between a Save or Load button click and the Yes
    /// click that acts on it.
    /// </summary>
    private string modeName_str = "";
    public string Set_ModeName_str { set => modeName_str = value; }

    /// <summary>
    /// Unity calls this on each instance, but the static guard lets only the first one initialise
    /// the shared state.
    /// </summary>
    public void Awake()
    {
        if (!onlyAwake)
        {
            AwakeSetting();
            onlyAwake = true;
        }
    }

    /// <summary>
    /// Creates the static lists empty and makes sure the folders exist. The lists stay empty until
    /// WakeUpMakingCSV, LoadInf or PlayerChange fills them, so edits and saves need one of those
    /// loads first.
    /// </summary>
    void AwakeSetting()
    {
        debugInt = 0;
        modeName_str = "";

        infData_OnePanel = new List<string>();
        infData_OnePanel_Movie = new List<string>();
        infData_TwoPanel = new List<string>();
        infData_ThreePanel = new List<List<string>>();
        infData_FourPanel = new List<List<string>>();
        infData_NinePanel = new List<List<string>>();
        infData_FifteenPanel = new List<List<string>>();


        // YOUR_RESOURCES sits one level above Application.dataPath. Each level of the folder tree
        // is checked and created separately.
        path = Application.dataPath + "/../YOUR_RESOURCES";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        if (!Directory.Exists(path + "/Settings"))
        {
            Directory.CreateDirectory(path + "/Settings");
        }

        utf8Enc = Encoding.GetEncoding("UTF-8");

        for (int i = 0; i < this.playerName.Length; i++)
        {
            if (!Directory.Exists(path + "/Settings/" + playerName[i]))
            {
                Directory.CreateDirectory(path + "/Settings/" + playerName[i]);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// stageNum is a zero-based index into the question list, while the file stores it as stage i +
    /// 1. The question list is changed first so that MakeCSV writes the new text. An unknown mode
    /// changes nothing: MakeCSV returns at once for PanelNumber.No.
    /// </summary>
    public void QuestionChange(string mode, int stageNum, string Qtext)
    {
        // Writes the new text into the manager's list for the layout. That list must already hold
        // an entry at stageNum, which a load provides.
        switch (mode)
        {
            case "1Panel":
                UseImageSelectManager.Question_OnePanels[stageNum] = Qtext;
                break;
            case "2Panel":
                UseImageSelectManager.Question_TwoPanels[stageNum] = Qtext;
                break;
            case "3Panel":
                UseImageSelectManager.Question_ThreePanels[stageNum] = Qtext;
                break;
            case "4Panel":
                UseImageSelectManager.Question_FourPanels[stageNum] = Qtext;
                break;
            case "9Panel":
                UseImageSelectManager.Question_NinePanels[stageNum] = Qtext;
                break;
            case "15Panel":
                UseImageSelectManager.Question_FifteenPanels[stageNum] = Qtext;
                break;
        }

        // The whole layout file is rewritten from the lists, not only the changed stage.
        MakeCSV(Trance_StringToPanelNumber(mode));
    }

    /// <summary>
    /// Single-index change. For one and two panels it replaces one flat entry (for two panels
    /// panelNum is the flat index i*4+k) and refreshes that layout's component. For three and four
    /// panels panelNum picks a stage row, and every image and answer cell in that row is set to
    /// fileName without a refresh here. MakeCSV then refreshes the three-panel component but not
    /// the four-panel one. Nine and fifteen panels are only saved.
    /// </summary>
    public void GetChangesValue(string mode, int panelNum, string fileName)
    {
        Debug.Log("呼んでる");
        switch (mode)
        {
            case "1Panel":
                infData_OnePanel[panelNum] = fileName;
                loadImage_1panel.CSVDataMatching(infData_OnePanel);
                break;
            case "2Panel":
                infData_TwoPanel[panelNum] = fileName;
                loadImage_2panel.CSVDataMatching(infData_TwoPanel);
                break;
            case "3Panel":
                for (int i = 0; i < infData_ThreePanel[panelNum].Count; i++)
                {
                    infData_ThreePanel[panelNum][i] = fileName;
                }
                break;
            case "4Panel":
                for (int i = 0; i < infData_FourPanel[panelNum].Count; i++)
                {
                    infData_FourPanel[panelNum][i] = fileName;
                }
                break;
            default:
                break;
        }

        MakeCSV(Trance_StringToPanelNumber(mode));
    }

    /// <summary>
    /// Row-and-column change for the grid layouts. rowNum is the stage index and panelNum is the
    /// cell in that row, images first and then answers; for four panels, cells 0 to 3 are images
    /// and 4 to 7 are answers. The component gets the whole list before the file is rewritten. One-
    /// and two-panel modes change nothing here but are still saved.
    /// </summary>
    public void GetChangesValue(string mode, int rowNum, int panelNum, string fileName)
    {
        Debug.Log("呼んでる");

        switch (mode)
        {
            case "3Panel":
                infData_ThreePanel[rowNum][panelNum] = fileName;
                loadImage_3panel.infDataMatching(infData_ThreePanel);
                break;
            case "4Panel":
                infData_FourPanel[rowNum][panelNum] = fileName;
                loadImage_4panel.infDataMatching(infData_FourPanel);
                break;
            case "9Panel":
                infData_NinePanel[rowNum][panelNum] = fileName;
                loadImage_9panel.infDataMatching(infData_NinePanel);
                break;
            case "15Panel":
                infData_FifteenPanel[rowNum][panelNum] = fileName;
                loadImage_15panel.infDataMatching(infData_FifteenPanel);
                break;
            default:
                break;
        }

        MakeCSV(Trance_StringToPanelNumber(mode));
    }

    /// <summary>
    /// Rebuilds every stage of one layout from the in-memory lists and overwrites its settings
    /// file; nothing is read from disk, so the lists must already hold maxStageCount stages. Stages
    /// are numbered 1 to maxStageCount in order, which WriteFile relies on for its "@" rule. After
    /// writing, the two- and three-panel components are refreshed from the lists.
    /// </summary>
    private void MakeCSV(PanelNumber mode)
    {
        Debug.Log("モード: " + mode.ToString());
        // The lookups below index six-element arrays, so No has to leave before reaching them.
        if (mode == PanelNumber.No) return;

        string hedder = Question.Get_Hedder(mode);
        int maxStageCount = Question.Get_MaxStage(mode);

        switch (mode)
        {
            case PanelNumber.No:
                break;
            case PanelNumber.Panel01:
                // The one-panel list has one entry per stage and no answers, so each record gets
                // an empty answer array.
                string setPath_1 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_01Panels.inf";

                List<Question> put_panelList_1 = new List<Question>();
                for (int i = 0; i < maxStageCount; i++)
                {
                    int stageNum = i + 1;
                    put_panelList_1.Add(new Question(stageNum, UseImageSelectManager.Question_OnePanels[i], new string[] { infData_OnePanel[i] }, new string[0]));
                }

                WriteFile(setPath_1, hedder, maxStageCount, put_panelList_1.ToArray());
                break;
            case PanelNumber.Panel02:
                string setPath_2 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_02Panels.inf";

                List<Question> put_panelList_2 = new List<Question>();
                for (int i = 0; i < maxStageCount; i++)
                {
                    int stageNum = i + 1;
                    // Reads the flat layout built by Set_2PanelData, four entries per stage. For
                    // example, stage index 1 reads entries 4 and 5 as images and 6 and 7 as
                    // answers.
                    string[] imagePath = new string[2] { infData_TwoPanel[i * 4 + 0], infData_TwoPanel[i * 4 + 1] };
                    string[] ansImagePath = new string[2] { infData_TwoPanel[i * 4 + 2], infData_TwoPanel[i * 4 + 3] };
                    put_panelList_2.Add(new Question(stageNum, UseImageSelectManager.Question_TwoPanels[i], imagePath, ansImagePath));
                }

                WriteFile(setPath_2, hedder, maxStageCount, put_panelList_2.ToArray());

                loadImage_2panel.CSVDataMatching(infData_TwoPanel);
                break;
            case PanelNumber.Panel03:
                string setPath_3 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_03Panels.inf";

                List<Question> put_panelList_3 = new List<Question>();
                for (int i = 0; i < maxStageCount; i++)
                {
                    int stageNum = i + 1;
                    List<string> imagePath = new List<string>();
                    List<string> ansImagePath = new List<string>();
                    // Rows come from Set_3PanelData: cells 0 to 2 are images and 3 to 5 are their
                    // answers, so j and j + 3 pair panel j with its answer.
                    for (int j = 0; j < Question.Get_PanelCount(mode); j++)
                    {
                        imagePath.Add(infData_ThreePanel[i][j]);
                        ansImagePath.Add(infData_ThreePanel[i][j + 3]);
                    }
                    put_panelList_3.Add(new Question(stageNum, UseImageSelectManager.Question_ThreePanels[i], imagePath.ToArray(), ansImagePath.ToArray()));
                }

                WriteFile(setPath_3, hedder, maxStageCount, put_panelList_3.ToArray());

                loadImage_3panel.infDataMatching(infData_ThreePanel);
                break;
            case PanelNumber.Panel04:
                string setPath_4 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_04Panels.inf";

                List<Question> put_panelList_4 = new List<Question>();
                for (int i = 0; i < maxStageCount; i++)
                {
                    int stageNum = i + 1;
                    int panelCount = Question.Get_PanelCount(mode);
                    List<string> imagePath = new List<string>();
                    List<string> ansImagePath = new List<string>();
                    for (int j = 0; j < panelCount; j++)
                    {
                        imagePath.Add(infData_FourPanel[i][j]);
                        // Same pairing with an offset of 4: cell j is image j and cell j + 4 is
                        // its answer.
                        ansImagePath.Add(infData_FourPanel[i][j + 4]);
                    }
                    put_panelList_4.Add(new Question(stageNum, UseImageSelectManager.Question_FourPanels[i], imagePath.ToArray(), ansImagePath.ToArray()));
                }

                WriteFile(setPath_4, hedder, maxStageCount, put_panelList_4.ToArray());
                break;
            case PanelNumber.Panel09:
                string setPath_9 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_09Panels.inf";
                List<Question> put_panelList_5 = new List<Question>();
                for (int i = 0; i < maxStageCount; i++)
                {
                    int stageNum = i + 1;
                    string questionText = UseImageSelectManager.Question_NinePanels[i];
                    // Answers are offset by 9, so each row must hold 18 cells.
                    int panelMaxCount = 9;
                    List<string> imagePath = new List<string>();
                    List<string> ansImagePath = new List<string>();
                    for (int j = 0; j < panelMaxCount; j++)
                    {
                        imagePath.Add(infData_NinePanel[i][j]);
                        ansImagePath.Add(infData_NinePanel[i][j + panelMaxCount]);
                    }
                    put_panelList_5.Add(new Question(stageNum, questionText, imagePath.ToArray(), ansImagePath.ToArray()));
                }

                WriteFile(setPath_9, hedder, maxStageCount, put_panelList_5.ToArray());
                break;
            case PanelNumber.Panel15:
                string setPath_15 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_15Panels.inf";

                List<Question> put_panelList_6 = new List<Question>();
                for (int i = 0; i < maxStageCount; i++)
                {
                    int stageNum = i + 1;
                    string questionText = UseImageSelectManager.Question_FifteenPanels[i];
                    // Answers are offset by 15, so each row holds 30 cells. With MaxStage 1, only
                    // row 0 is written.
                    int panelMaxCount = 15;
                    List<string> imagePath = new List<string>();
                    List<string> ansImagePath = new List<string>();
                    for (int j = 0; j < panelMaxCount; j++)
                    {
                        imagePath.Add(infData_FifteenPanel[i][j]);
                        Debug.Log("15Panel: " + infData_FifteenPanel[i][j + panelMaxCount]);
                        ansImagePath.Add(infData_FifteenPanel[i][j + panelMaxCount]);
                    }
                    put_panelList_6.Add(new Question(stageNum, questionText, imagePath.ToArray(), ansImagePath.ToArray()));
                }

                WriteFile(setPath_15, hedder, maxStageCount, put_panelList_6.ToArray());
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Makes sure the layout's .inf file exists and loads it into the lists. A default file is
    /// written only when none exists, so saved settings are kept. The reader is closed before
    /// Get_Questions, which may write the file back.
    /// </summary>
    public void WakeUpMakingCSV(PanelNumber mode, List<string> imageName)
    {
        // These lookups run before the switch, so mode must be one of the six layouts. No
        // LoadImage component is refreshed here except through Set_1PanelData, which refreshes the
        // one-panel component itself.
        string hedder = Question.Get_Hedder(mode);
        int maxStageCount = Question.Get_MaxStage(mode);
        string baseImageFile = Question.Get_BaseImageFile(mode);

        switch (mode)
        {
            case PanelNumber.No:
                break;
            case PanelNumber.Panel01:
                string setPath_1 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_01Panels.inf";
                if (!File.Exists(setPath_1))
                {
                    CreateFile(setPath_1, PanelNumber.Panel01);
                }

                using (StreamReader reader = new StreamReader(setPath_1))
                {
                    string str = reader.ReadToEnd();
                    reader.Close();
                    Question[] questions = Get_Questions(str, PanelNumber.Panel01);
                    Set_1PanelData(questions);
                }
                break;
            case PanelNumber.Panel02:
                string setPath_2 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_02Panels.inf";
                if (!File.Exists(setPath_2))
                {
                    CreateFile(setPath_2, PanelNumber.Panel02);
                }

                using (StreamReader reader = new StreamReader(setPath_2))
                {
                    string str = reader.ReadToEnd();
                    reader.Close();
                    Question[] questions = Get_Questions(str, PanelNumber.Panel02);
                    Set_2PanelData(questions);
                }
                break;
            case PanelNumber.Panel03:
                string setPath_3 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_03Panels.inf";
                if (!File.Exists(setPath_3))
                {
                    CreateFile(setPath_3, PanelNumber.Panel03);
                }

                using (StreamReader reader = new StreamReader(setPath_3))
                {
                    string str = reader.ReadToEnd();
                    reader.Close();
                    Question[] questions = Get_Questions(str, PanelNumber.Panel03);
                    Set_3PanelData(questions);
                }
                break;
            case PanelNumber.Panel04:
                string setPath_4 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_04Panels.inf";
                if (!File.Exists(setPath_4))
                {
                    CreateFile(setPath_4, PanelNumber.Panel04);
                }

                using (StreamReader reader = new StreamReader(setPath_4))
                {
                    string str = reader.ReadToEnd();
                    reader.Close();
                    Question[] questions = Get_Questions(str, PanelNumber.Panel04);
                    Set_4PanelData(questions);
                }
                break;
            case PanelNumber.Panel09:
                string setPath_9 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_09Panels.inf";
                if (!File.Exists(setPath_9))
                {
                    CreateFile(setPath_9, PanelNumber.Panel09);
                }

                using (StreamReader reader = new StreamReader(setPath_9))
                {
                    string str = reader.ReadToEnd();
                    reader.Close();
                    Question[] questions = Get_Questions(str, PanelNumber.Panel09);
                    Set_9PanelData(questions);
                }
                break;
            case PanelNumber.Panel15:
                string setPath_15 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_15Panels.inf";
                if (!File.Exists(setPath_15))
                {
                    CreateFile(setPath_15, PanelNumber.Panel15);
                }

                using (StreamReader reader = new StreamReader(setPath_15))
                {
                    string str = reader.ReadToEnd();
                    reader.Close();
                    Question[] questions = Get_Questions(str, PanelNumber.Panel15);
                    Set_15PanelData(questions);
                }
                break;
        }
    }

    /// <summary>
    /// Reloads one layout from disk and refreshes its image component. A default file is written
    /// only when none exists, so saved settings are kept. The reader is closed before
    /// Get_Questions, which may write the file back.
    /// </summary>
    private void LoadInf(PanelNumber mode)
    {
        switch (mode)
        {
            case PanelNumber.No:
                break;
            case PanelNumber.Panel02:
                string setPath_2 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_02Panels.inf";
                if (!File.Exists(setPath_2))
                {
                    CreateFile(setPath_2, PanelNumber.Panel02);
                }

                string str2 = "";
                // The text is read in full and the reader is disposed before parsing, which has
                // the same effect as the explicit Close in the other cases.
                using (StreamReader reader = new StreamReader(setPath_2, utf8Enc))
                {
                    str2 = reader.ReadToEnd();
                }

                Question[] question2s = Get_Questions(str2, PanelNumber.Panel02);
                Set_2PanelData(question2s);
                loadImage_2panel.CSVDataMatching(infData_TwoPanel);
                break;
            case PanelNumber.Panel03:
                string setPath_3 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_03Panels.inf";
                if (!File.Exists(setPath_3))
                {
                    CreateFile(setPath_3, PanelNumber.Panel03);
                }

                using (StreamReader reader = new StreamReader(setPath_3, utf8Enc))
                {
                    string str3 = reader.ReadToEnd();
                    reader.Close();
                    Question[] question3s = Get_Questions(str3, PanelNumber.Panel03);
                    Set_3PanelData(question3s);
                }
                loadImage_3panel.infDataMatching(infData_ThreePanel);
                break;
            case PanelNumber.Panel04:
                string setPath_4 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_04Panels.inf";
                if (!File.Exists(setPath_4))
                {
                    CreateFile(setPath_4, mode);
                }

                using (StreamReader reader = new StreamReader(setPath_4))
                {
                    string str4 = reader.ReadToEnd();
                    reader.Close();
                    Question[] question4s = Get_Questions(str4, PanelNumber.Panel04);
                    Set_4PanelData(question4s);
                }
                loadImage_4panel.infDataMatching(infData_FourPanel);
                break;
            case PanelNumber.Panel09:
                string setPath_9 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_09Panels.inf";
                if (!File.Exists(setPath_9))
                {
                    CreateFile(setPath_9, mode);
                }

                using (StreamReader reader = new StreamReader(setPath_9))
                {
                    string str5 = reader.ReadToEnd();
                    reader.Close();
                    Question[] question5s = Get_Questions(str5, PanelNumber.Panel09);
                    Set_9PanelData(question5s);
                }
                loadImage_9panel.infDataMatching(infData_NinePanel);
                break;
            case PanelNumber.Panel15:
                string setPath_15 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_15Panels.inf";
                if (!File.Exists(setPath_15))
                {
                    CreateFile(setPath_15, mode);
                }

                using (StreamReader reader = new StreamReader(setPath_15))
                {
                    string str6 = reader.ReadToEnd();
                    reader.Close();
                    Question[] questions = Get_Questions(str6, PanelNumber.Panel15);
                    Set_15PanelData(questions);
                }
                loadImage_15panel.infDataMatching(infData_FifteenPanel);
                break;
            case PanelNumber.Panel01:
                string setPath_1 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_01Panels.inf";
                // This case clears the one-panel flag. Its component refresh comes from
                // Set_1PanelData, while the other layouts are refreshed after their Set_ call.
                NotMakeCSV_OnePanel = false;

                if (!File.Exists(setPath_1))
                {
                    CreateFile(setPath_1, mode);
                }

                using (StreamReader reader = new StreamReader(setPath_1, utf8Enc))
                {
                    string str1 = reader.ReadToEnd();
                    reader.Close();
                    Question[] question1s = Get_Questions(str1, PanelNumber.Panel01);
                    Set_1PanelData(question1s);
                }
                break;
        }
    }

    /// <summary>
    /// Only stores the layout and opens the confirmation dialog; the save happens in ClickedYesBtn.
    /// </summary>
    public void ClickedSaveBtn(string mode)
    {
        modeName_str = mode;
        dialogWindow_obj.SetActive(true);
        selectSE.Play();
    }

    /// <summary>
    /// Uses the layout stored by ClickedSaveBtn. If none was stored, modeName_str is "", MakeCSV
    /// receives PanelNumber.No and writes nothing, yet the dialog still closes and "Saved!" is
    /// shown.
    /// </summary>
    public void ClickedYesBtn()
    {
        MakeCSV(Trance_StringToPanelNumber(modeName_str));
        dialogWindow_obj.SetActive(false);
        finishText.SetActive(true);
        finishText.GetComponent<FinishedSaveorLoad>().FinishText = "Saved!";
        selectSE.Play();
    }

    public void ClickedNoBtn()
    {
        dialogWindow_obj.SetActive(false);
        selectSE.Play();
    }

    /// <summary>
    /// Stores the layout for ClickedYesBtn_Load and opens the load dialog.
    /// </summary>
    public void ClickedLoadBtn(string mode)
    {
        modeName_str = mode;
        dialogWindow_Load_obj.SetActive(true);
        selectSE.Play();
    }

    /// <summary>
    /// Same flow with LoadInf and "Loaded!". An empty or unknown stored mode loads nothing but
    /// still shows the message.
    /// </summary>
    public void ClickedYesBtn_Load()
    {
        LoadInf(Trance_StringToPanelNumber(modeName_str));
        dialogWindow_Load_obj.SetActive(false);
        finishText.SetActive(true);
        finishText.GetComponent<FinishedSaveorLoad>().FinishText = "Loaded!";
        selectSE.Play();
    }

    public void ClickedNoBtn_Load()
    {
        dialogWindow_Load_obj.SetActive(false);
        selectSE.Play();
    }

    /// <summary>
    /// Reloads all six layouts for the player currently in UseImageSelectManager.PlayerName, so
    /// that name must be changed before this call. The work runs as a coroutine and finishes a
    /// frame later.
    /// </summary>
    public void PlayerChange()
    {
        StartCoroutine(LoadPlayerData());
    }

    /// <summary>
    /// Waits for ResetDateList, which yields once, so the lists stay empty for one frame before the
    /// reload. Each layout then goes through the same steps: create the file if missing, read it,
    /// parse it, unpack it with Set_*PanelData, refresh the component and reset its input fields.
    /// An exception in one layout stops the coroutine, so the layouts after it keep empty lists.
    /// </summary>
    private IEnumerator LoadPlayerData()
    {
        yield return StartCoroutine(ResetDateList());

        //1面パネル
        string setPath_1 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_01Panels.inf";
        if (!File.Exists(setPath_1))
        {
            CreateFile(setPath_1, PanelNumber.Panel01);
        }

        string str = "";
        Question[] questions;
        using (StreamReader reader = new StreamReader(setPath_1, Encoding.GetEncoding("UTF-8")))
        {
            str = reader.ReadToEnd();
        }
        questions = Get_Questions(str, PanelNumber.Panel01);
        Set_1PanelData(questions);
        loadImage_1panel.CSVDataMatching(infData_OnePanel);
        loadImage_1panel.PlayerChange_InputField();

        //2面パネル
        setPath_1 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_02Panels.inf";
        if (!File.Exists(setPath_1))
        {
            CreateFile(setPath_1, PanelNumber.Panel02);
        }
        using (StreamReader reader = new StreamReader(setPath_1, utf8Enc))
        {
            str = reader.ReadToEnd();
        }
        questions = Get_Questions(str, PanelNumber.Panel02);
        Set_2PanelData(questions);
        loadImage_2panel.CSVDataMatching(infData_TwoPanel);
        loadImage_2panel.PlayerChange_InputField();

        //3面パネル
        setPath_1 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_03Panels.inf";
        if (!File.Exists(setPath_1))
        {
            CreateFile(setPath_1, PanelNumber.Panel03);
        }
        using (StreamReader reader = new StreamReader(setPath_1, utf8Enc))
        {
            str = reader.ReadToEnd();
        }
        questions = Get_Questions(str, PanelNumber.Panel03);
        Set_3PanelData(questions);
        loadImage_3panel.infDataMatching(infData_ThreePanel);
        loadImage_3panel.PlayerChange_InputField();

        //4面パネル
        setPath_1 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_04Panels.inf";
        if (!File.Exists(setPath_1))
        {
            CreateFile(setPath_1, PanelNumber.Panel04);
        }
        using (StreamReader reader = new StreamReader(setPath_1))
        {
            str = reader.ReadToEnd();
        }
        questions = Get_Questions(str, PanelNumber.Panel04);
        Set_4PanelData(questions);
        loadImage_4panel.infDataMatching(infData_FourPanel);
        loadImage_4panel.PlayerChange_InputField();

        //9面パネル
        setPath_1 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_09Panels.inf";
        if (!File.Exists(setPath_1))
        {
            CreateFile(setPath_1, PanelNumber.Panel09);
        }
        using (StreamReader reader = new StreamReader(setPath_1))
        {
            str = reader.ReadToEnd();
        }
        questions = Get_Questions(str, PanelNumber.Panel09);
        Set_9PanelData(questions);
        loadImage_9panel.infDataMatching(infData_NinePanel);
        loadImage_9panel.PlayerChange_InputField();

        //15面パネル
        setPath_1 = path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + "_15Panels.inf";
        if (!File.Exists(setPath_1))
        {
            CreateFile(setPath_1, PanelNumber.Panel15);
        }
        using (StreamReader reader = new StreamReader(setPath_1))
        {
            str = reader.ReadToEnd();
        }
        questions = Get_Questions(str, PanelNumber.Panel15);
        // questions[0] exists only if the file has at least one record; the fifteen-panel file has
        // exactly one.
        Debug.Log("15枚パネル: " + questions[0].Get_DebugText());
        Set_15PanelData(questions);
        loadImage_15panel.infDataMatching(infData_FifteenPanel);
        loadImage_15panel.PlayerChange_InputField();
    }

    /// <summary>
    /// Empties and then replaces every static list, and clears the manager's question lists. The
    /// later Set_*PanelData calls give those lists fresh instances too. Clearing before replacing
    /// also empties the old list objects for any holder that still references them. yield return
    /// null makes the caller resume on the next frame.
    /// </summary>
    IEnumerator ResetDateList()
    {
        debugInt = 0;
        modeName_str = "";

        infData_OnePanel.Clear();
        infData_TwoPanel.Clear();
        infData_ThreePanel.Clear();
        infData_FourPanel.Clear();
        infData_NinePanel.Clear();
        infData_FifteenPanel.Clear();


        infData_OnePanel = new List<string>();
        infData_OnePanel_Movie = new List<string>();
        infData_TwoPanel = new List<string>();
        infData_ThreePanel = new List<List<string>>();
        infData_FourPanel = new List<List<string>>();
        infData_NinePanel = new List<List<string>>();
        infData_FifteenPanel = new List<List<string>>();

        UseImageSelectManager.Question_OnePanels.Clear();
        UseImageSelectManager.Question_TwoPanels.Clear();
        UseImageSelectManager.Question_ThreePanels.Clear();
        UseImageSelectManager.Question_FourPanels.Clear();
        UseImageSelectManager.Question_NinePanels.Clear();
        UseImageSelectManager.Question_FifteenPanels.Clear();

        utf8Enc = Encoding.GetEncoding("UTF-8");

        yield return null;
    }

    /// <summary>
    /// Parses a whole settings file. Splitting on "@" puts the header first and one record in each
    /// later piece, and commas then split the fields. Columns are found by name, so each record's
    /// field order must match its header. A line break left from the previous line stays on the
    /// stage field, and int.Parse accepts it as whitespace. A file ending in "@" leaves an empty
    /// last piece, which int.Parse rejects.
    /// </summary>
    private Question[] Get_Questions(string str_base, PanelNumber panel_number)
    {
        string[] dataLines = str_base.Split("@");
        string[] hedderAry = dataLines[0].Split(",");

        //それぞれのインデックス番号を調べる
        int stageNumIndex = Array.IndexOf(hedderAry, "Stage");
        int questionIndex = Array.IndexOf(hedderAry, "Question.");
        // The order of these indexes sets the order of ImageFilePath and AnswerImageFilePath in
        // each record.
        int[] imagePathIndex = IndexOf(hedderAry, "Fig");
        int[] answerIndex = IndexOf(hedderAry, "Answer.");

        bool notContainFile = false;

        List<Question> questionsList = new List<Question>();
        for (int i = 1; i < dataLines.Length; i++)
        {
            string[] data = dataLines[i].Split(",");

            int stageNum = int.Parse(data[stageNumIndex]);
            string question = data[questionIndex];

            List<string> imagePaths = new List<string>();
            for (int j = 0; j < imagePathIndex.Length; j++)
            {
                if(Is_Contain(panel_number, data[imagePathIndex[j]]))
                {
                    imagePaths.Add(data[imagePathIndex[j]]);
                }
                else
                {
                    imagePaths.Add(Question.Get_BaseImageFile(panel_number));
                    // An image name missing from the layout's folder is replaced by the folder's
                    // first file, and the file is marked for rewriting once every record is
                    // parsed.
                    notContainFile = true;
                }
            }

            // Answer names are copied as read, without the folder check used for images.
            List<string> answers = new List<string>();
            for (int j = 0; j < answerIndex.Length; j++)
            {
                answers.Add(data[answerIndex[j]]);
            }

            questionsList.Add(new Question(stageNum, question, imagePaths.ToArray(), answers.ToArray()));
        }

        if (notContainFile == true)
        {
            // Get_ResoucesFolder returns the settings file path, so this overwrites the file just
            // read with the substituted image names. The caller's reader has already been closed
            // by this point.
            WriteFile(
                Get_ResoucesFolder(panel_number),
                Question.Get_Hedder(panel_number),
                Question.Get_MaxStage(panel_number),
                questionsList.ToArray()
                );
        }

        return questionsList.ToArray();
    }

    //指定の文字列を含むArrayの要素番号を返す関数
    private int[] IndexOf(string[] array, string item)
    {
        // Matching uses Contains, so for the two-panel header "Fig" returns {2, 3} and "Answer."
        // returns {4, 5}.
        List<int> indexList = new List<int>();
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Contains(item))
            {
                indexList.Add(i);
            }
        }
        return indexList.ToArray();
    }

    /// <summary>
    /// Exact, case-sensitive name match against a fresh listing of the layout's image folder, taken
    /// on every call, which means once for each image field parsed.
    /// </summary>
    private bool Is_Contain(PanelNumber panel_number, string item)
    {
        return Array.IndexOf(Question.Get_FileNamesinFolder(panel_number), item) >= 0;
    }

    //パスを出す
    private string Get_ResoucesFolder(PanelNumber panel)
    {
        // Settings file suffixes in PanelNumber order. They give the same paths that MakeCSV,
        // LoadInf and the other loaders build inline.
        string[] folders = new string[6] { "_01Panels.inf", "_02Panels.inf", "_03Panels.inf", "_04Panels.inf", "_09Panels.inf", "_15Panels.inf" };
        return path + "/Settings/" + UseImageSelectManager.PlayerName + "/" + UseImageSelectManager.PlayerName + folders[(int)panel];
    }

    /// <summary>
    /// Maps the mode strings used by the buttons and edit calls. Any other string logs an error and
    /// returns No, which MakeCSV and LoadInf then skip.
    /// </summary>
    private PanelNumber Trance_StringToPanelNumber(string panelnumber)
    {
        switch (panelnumber)
        {
            case "1Panel":
                return PanelNumber.Panel01;
            case "2Panel":
                return PanelNumber.Panel02;
            case "3Panel":
                return PanelNumber.Panel03;
            case "4Panel":
                return PanelNumber.Panel04;
            case "9Panel":
                return PanelNumber.Panel09;
            case "15Panel":
                return PanelNumber.Panel15;
            default:
                Debug.LogError("無効なパラメーター");
                return PanelNumber.No;
        }
    }

    /// <summary>
    /// Writes a default file: empty question text, the layout's first image in every image field
    /// and empty answer fields. For two panels with base file a.png, stage 1 becomes
    /// "1,,a.png,a.png,," followed by "@"; split on commas this gives six fields, matching the six
    /// header columns. panelCount - 1 extra commas are enough because the last image is already
    /// followed by one.
    /// </summary>
    private void CreateFile(string makepath, PanelNumber number)
    {
        string hedder = Question.Get_Hedder(number);
        int maxstage_count = Question.Get_MaxStage(number);
        string basefile = Question.Get_BaseImageFile(number);
        int panelCount = Question.Get_PanelCount(number);

        using (StreamWriter writer = new StreamWriter(makepath))
        {
            writer.WriteLine(hedder);
            for (int i = 0; i < maxstage_count; i++)
            {
                int stageNum = i + 1;

                writer.Write(string.Format("{0},,", stageNum));
                for (int j = 0; j < panelCount; j++)
                {
                    writer.Write(basefile + ",");
                }

                for (int j = 0; j < panelCount - 1; j++)
                {
                    writer.Write(",");
                }

                // The last stage gets no "@", so splitting the file never produces an empty
                // trailing record.
                if (stageNum != maxstage_count)
                {
                    writer.WriteLine("@");
                }
            }
        }


    }

    /// <summary>
    /// A record ends with "@" only when its stage number differs from maxstage_count, so the
    /// records must be in stage order with the last one equal to maxstage_count; otherwise an extra
    /// "@" or a missing one changes how the file splits. Commas and "@" are left out of the
    /// question text, as they are from file names, so that it stays one field.
    /// </summary>
    private void WriteFile(string makepath, string hedder, int maxstage_count, Question[] questions)
    {
        // Overwrites the whole file on each call; nothing from the old contents is kept.
        using (StreamWriter writer = new StreamWriter(makepath))
        {
            writer.WriteLine(hedder);
            for (int i = 0; i < questions.Length; i++)
            {
                writer.Write(string.Format("{0},{1}", questions[i].Stage_Number, questions[i].Question_Text.Replace(",", "").Replace("@", "")));

                foreach (string file in questions[i].ImageFilePath)
                {
                    writer.Write("," + file);
                }
                // Answers are joined after a leading comma, so an empty answer array still writes
                // one empty field. In one-panel records Get_Questions ignores that field, because
                // the header has no column for it.
                writer.Write("," + String.Join(",", questions[i].AnswerImageFilePath));
                if (maxstage_count != questions[i].Stage_Number)
                {
                    writer.WriteLine("@");
                }
            }
        }
    }

    //読み込んだInfファイルから 1パネルの値をインスペクターへ代入
    private void Set_1PanelData(Question[] questions)
    {
        // Replaces the manager's list and the flat list rather than appending, so a reload never
        // keeps old stages. Only image names are kept, because one-panel records carry no answers.
        // This is the only Set_ method that refreshes its component itself.
        UseImageSelectManager.Question_OnePanels = new List<string>();
        infData_OnePanel = new List<string>();

        //Questionのデータから必要な情報を配列に格納
        foreach (Question question in questions)
        {
            UseImageSelectManager.Question_OnePanels.Add(question.Question_Text);
            infData_OnePanel.AddRange(question.ImageFilePath);
        }

        loadImage_1panel.CSVDataMatching(infData_OnePanel);
    }

    //読み込んだInfファイルから 2パネルの値をインスペクターへ代入
    private void Set_2PanelData(Question[] questions)
    {
        // Adds images and then answers for each stage, four entries each, which gives the flat
        // layout MakeCSV reads with i * 4 + k.
        UseImageSelectManager.Question_TwoPanels = new List<string>();
        infData_TwoPanel = new List<string>();

        //Questionのデータから必要な情報を配列に格納
        foreach (Question question in questions)
        {
            UseImageSelectManager.Question_TwoPanels.Add(question.Question_Text);
            infData_TwoPanel.AddRange(question.ImageFilePath);
            infData_TwoPanel.AddRange(question.AnswerImageFilePath);
        }
    }

    //読み込んだInfファイルから 3パネルの値をインスペクターへ代入
    private void Set_3PanelData(Question[] questions)
    {
        // Each row is a new list copied from the record's arrays, images first and then answers,
        // so later edits to a row leave the Question arrays unchanged.
        UseImageSelectManager.Question_ThreePanels = new List<string>();
        infData_ThreePanel = new List<List<string>>();

        //Questionのデータから必要な情報を取得
        foreach (Question que in questions)
        {
            UseImageSelectManager.Question_ThreePanels.Add(que.Question_Text);
            List<string> lists = new List<string>(que.ImageFilePath);
            lists.AddRange(que.AnswerImageFilePath);
            infData_ThreePanel.Add(lists);
        }
    }

    //読み込んだInfファイルから 4パネルの値をインスペクターへ代入
    private void Set_4PanelData(Question[] questions)
    {
        // Rows of 8 cells, images 0 to 3 and then answers 4 to 7, matching MakeCSV's offset of 4.
        UseImageSelectManager.Question_FourPanels = new List<string>();
        infData_FourPanel = new List<List<string>>();

        //Questionのデータから必要な情報を取得
        foreach (Question que in questions)
        {
            UseImageSelectManager.Question_FourPanels.Add(que.Question_Text);
            List<string> lists = new List<string>(que.ImageFilePath);
            lists.AddRange(que.AnswerImageFilePath);
            infData_FourPanel.Add(lists);
        }
    }
    //読み込んだInfファイルから 9パネルの値をインスペクターへ代入
    private void Set_9PanelData(Question[] questions)
    {
        // Rows of 18 cells, images 0 to 8 and then answers 9 to 17, matching the offsets MakeCSV
        // uses.
        UseImageSelectManager.Question_NinePanels = new List<string>();
        infData_NinePanel = new List<List<string>>();

        foreach (Question que in questions)
        {
            UseImageSelectManager.Question_NinePanels.Add(que.Question_Text);
            List<string> lists = new List<string>(que.ImageFilePath);
            lists.AddRange(que.AnswerImageFilePath);
            infData_NinePanel.Add(lists);
        }
    }

    //読み込んだInfファイルから 15パネルの値をインスペクターへ代入
    private void Set_15PanelData(Question[] questions)
    {
        // Rows of 30 cells; since the file has one stage, this list holds a single row.
        UseImageSelectManager.Question_FifteenPanels = new List<string>();
        infData_FifteenPanel = new List<List<string>>();

        //Questionのデータから必要な情報を取得
        foreach (Question que in questions)
        {
            UseImageSelectManager.Question_FifteenPanels.Add(que.Question_Text);
            List<string> lists = new List<string>(que.ImageFilePath);
            lists.AddRange(que.AnswerImageFilePath);
            Debug.Log(String.Join(",", lists) + " , " + lists.Count);
            infData_FifteenPanel.Add(lists);
        }
    }
}
