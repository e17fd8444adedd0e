using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Expects fifteen Dropdown and Toggle pairs under this object, since the handlers index panels 0
/// to 14 and infDataMatching gives row i the panels 15*i to 15*i+14.
/// </summary>
public class LoadImage_15panel : MonoBehaviour
{
    //選択中のオブジェクト
    [SerializeField] GameObject selectingBackground;
    //プログレスバーオブジェクト
    [SerializeField] Image progressBarImage;
    //ランダム選択用SE
    [SerializeField] AudioSource selectSE;
    //総数（Dropdownから参照されるため使用不能）
    static int count = 0;
    /// <summary>
    /// Child controls are collected in hierarchy order by Awake, and dropDownChildren[k],
    /// toggleChildren[k] and inputFieldChildren[k] are treated as one panel. Because these lists
    /// are static they outlive this component, so a later instance clears them before rebuilding
    /// from its own children.
    /// </summary>
    static List<Dropdown> dropDownChildren = new List<Dropdown>();
    static List<Toggle> toggleChildren = new List<Toggle>();
    /// <summary>
    /// Only PlayerChange_InputField writes into these fields.
    /// </summary>
    static List<TMPro.TMP_InputField> inputFieldChildren = new List<TMPro.TMP_InputField>();

    /// <summary>
    /// Holds one option per scanned file, in the same order as fileList and fileName. It is built
    /// once and reused to fill every dropdown, so a dropdown's value is also an index into fileList
    /// and fileName.
    /// </summary>
    static List<Dropdown.OptionData> optionData = new List<Dropdown.OptionData>();

    /// <summary>
    /// Holds file names with commas removed, in the same order as fileList. For an empty folder it
    /// holds the single entry NoImage, without extension.
    /// </summary>
    static List<string> fileName = new List<string>();

    //総数
    int fileCount;
    /// <summary>
    /// Holds every scanned file sorted by name, or only NoImage.png from StreamingAssets when
    /// nothing was found. Later instances read this same list without rescanning the folder.
    /// </summary>
    static List<FileInfo> fileList = new List<FileInfo>();
    //ファイルパス
    string path;
    //スプライト
    Sprite sprite;
    /// <summary>
    /// Working texture for the current file. For video files it is replaced by VideoIcon, and the
    /// scan loop later compares it with VideoIcon by reference to tell videos apart.
    /// </summary>
    Texture2D texture;
    //database用
    WWW www;

    float time;
    /// <summary>
    /// Stays false until infDataMatching finishes, so the ValueChangedStage1_N handlers ignore
    /// dropdown events that arrive before saved data has been applied.
    /// </summary>
    bool loading;
    /// <summary>
    /// Static, so only the first Awake in which it is still false scans the folder and builds the
    /// options; every later Awake takes the rebuild-only branch.
    /// </summary>
    static bool OnlyAwake = false;
    static bool OnlyRead = false;
    /// <summary>
    /// Index of the last of the fifteen panels (0 to 14). infDataMatching uses it as the offset for
    /// the first mark column, and ToggleChangedStage1_15 uses it as the panel index.
    /// </summary>
    const int MAXSIZE = 14;
    List<string> s;

    //バグ修正用
    List<string> debugString;
    int debugInt;
    //パス表示用
    public Text Address_txt;

    //状態変化に対するファイル生成の依存を小さくするため
    public MakeSCVForUseImage makeSCV;

    /// <summary>
    /// Used as the dropdown image for any file whose extension matches one of the listed video
    /// spellings.
    /// </summary>
    public Texture2D VideoIcon;


    static System.IO.FileInfo[] info;
    static Dictionary<string, string> thumnail_image = new Dictionary<string, string>();


    //初回起動時
    void Awake()
    {
        debugString = new List<string>();
        debugInt = 0;
        // The path text is set only when the folder already exists. On a run where the folder is
        // missing, it is created further down, but Address_txt keeps its previous text for this
        // Awake.
        if (Directory.Exists(Application.dataPath + "/../YOUR_RESOURCES/15Panels"))
        {
            DirectoryInfo fullpath = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/15Panels");
            Address_txt.text = "YOUR_RESOURCES_Path: " + (fullpath.FullName).ToString();
        }

        time = 0;
        // Every instance starts as not loaded, even when the static data is already built, so its
        // handlers stay silent until this instance's infDataMatching runs.
        loading = false;

        if (OnlyAwake == false)
        {
            string str = Application.dataPath + "/../YOUR_RESOURCES/15Panels";
            //ディレクトリが無かった場合は作成する
            Directory.CreateDirectory(str);
            //指定したディレクトリ内のフォルダ、ファイルを配列で取得
            DirectoryInfo dir = new DirectoryInfo(str);
            // Each pattern is queried separately and its results appended, so fileList becomes the
            // union of all ten extension lists before the name sort.
            fileList.AddRange(dir.GetFiles("*.png"));
            fileList.AddRange(dir.GetFiles("*.jpg"));
            fileList.AddRange(dir.GetFiles("*.jpeg"));
            fileList.AddRange(dir.GetFiles("*.bmp"));
            fileList.AddRange(dir.GetFiles("*.gif"));
            fileList.AddRange(dir.GetFiles("*.mp4"));
            fileList.AddRange(dir.GetFiles("*.mov"));
            fileList.AddRange(dir.GetFiles("*.avi"));
            fileList.AddRange(dir.GetFiles("*.m4v"));
            fileList.AddRange(dir.GetFiles("*.wmv"));


            //ファイルの名前順にソート
            fileList.Sort((x, y) => x.Name.CompareTo(y.Name));

            // After the name sort (string.CompareTo, which is culture-sensitive), position i is
            // the option index of file i. count keeps the number of scanned files as the random
            // upper bound; it stays 0 for an empty folder even though NoImage is then added as one
            // option.
            fileCount = fileList.Count;
            count = fileCount;
            if (fileCount != 0)
            {
                for (int i = 0; i < fileCount; i++)
                {
                    path = "file://" + (fileList[i]).ToString();
                    //ファイル名取得 URLにある,消す
                    fileName.Add(Path.GetFileName(path).Replace(",", ""));


                    // WWW is created, read and disposed on the spot. Its texture is taken for
                    // every file, videos included, before the extension check can swap it out.
                    www = new WWW(path);
                    texture = www.texture;
                    www.Dispose();
                    // Only the all-lowercase and all-uppercase spellings listed here get
                    // VideoIcon. Any other spelling, and every image extension, takes default and
                    // keeps the texture read above.
                    switch (Path.GetExtension(fileList[i].FullName))
                    {
                        case ".mp4":
                            texture = VideoIcon;
                            break;
                        case ".MP4":
                            texture = VideoIcon;
                            break;
                        case ".mov":
                            texture = VideoIcon;
                            break;
                        case ".MOV":
                            texture = VideoIcon;
                            break;
                        case ".avi":
                            texture = VideoIcon;
                            break;
                        case ".AVI":
                            texture = VideoIcon;
                            break;
                        case ".m4v":
                            texture = VideoIcon;
                            break;
                        case ".M4V":
                            texture = VideoIcon;
                            break;
                        case ".wmv":
                            texture = VideoIcon;
                            break;
                        case ".WMV":
                            texture = VideoIcon;
                            break;
                        default:

                            break;
                    }
                    // The sprite covers the whole texture with its pivot at the bottom-left corner
                    // (Vector2.zero). The option text is the comma-free file name, extension
                    // included.
                    sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                    optionData.Add(new Dropdown.OptionData(fileName[i], sprite));

                    //動画時
                    if (texture == VideoIcon)
                    {
                        // Reached only when the switch put VideoIcon into texture.
                        string file_path = (fileList[i]).FullName;
                        // Registers the part before the first dot under group 15; for example,
                        // my.clip.mp4 registers my.
                        UseImageSelectManager.Add_Thumbnail("15",fileName[i].Split('.')[0]);
                        string thumnail_path = Get_Thumnail(file_path);
                        // The key keeps the extension (for example clip.mp4), so it never equals
                        // an image key, which is cut at the first dot and contains none. Add
                        // throws if the same key is added twice.
                        thumnail_image.Add(Path.GetFileName(fileName[i]), thumnail_path);
                    }else
                    {
                        // For example, "cat.v2.png" gives the key "cat". Both "cat.png" and
                        // "cat.jpg" give "cat", and the later one is kept.
                        string[] file_Name = fileName[i].Split('.');
                        thumnail_image[file_Name[0]] = path;
                    }

                }
            
            }else
            {
                // For an empty folder, NoImage.png from StreamingAssets becomes the only entry, so
                // index 0 stays valid for fileList, fileName and the options.
                string image_path = "NoImage.png";
                string path = "file://" + Application.streamingAssetsPath + "/" + image_path;
                fileList.Add(new System.IO.FileInfo(Application.streamingAssetsPath + "/" + image_path));
                //ファイル名取得 URLにある,消す
                fileName.Add(Path.GetFileNameWithoutExtension(path));


                // The option text and the thumbnail key are both NoImage without extension,
                // whereas scanned files keep the extension in their option text.
                WWW www = new WWW(path);
                texture = www.texture;
                sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                optionData.Add(new Dropdown.OptionData(Path.GetFileNameWithoutExtension(image_path), sprite));
                thumnail_image.Add(Path.GetFileNameWithoutExtension(path), path);
            }
            //子オブジェクトからDropdownを取得しクラス変数配列に参照を格納
            //Dropdown,Toggleを取得し登録
            foreach (Transform n in GetComponentsInChildren<Transform>())
            {
                // GetComponentsInChildren includes this object and, by default, only active
                // children, in depth-first hierarchy order; that order is what pairs dropdown k
                // with toggle k. Because of the else-if chain, a transform carrying both a
                // Dropdown and a Toggle counts only as a dropdown.
                if (n.GetComponent<Dropdown>() != null)
                {
                    // Clearing first makes the shared optionData the complete option list, instead
                    // of appending to options set in the scene.
                    n.GetComponent<Dropdown>().ClearOptions();
                    dropDownChildren.Add(n.GetComponent<Dropdown>());
                    n.GetComponent<Dropdown>().AddOptions(optionData);
                    debugString.Add(n.GetComponent<Dropdown>().captionText.text);
                    // Adds one manager entry per dropdown, defaulting to the first file, so
                    // manager index k matches dropDownChildren[k]. This happens only in the first
                    // Awake, so later instances do not grow the manager lists again.
                    UseImageSelectManager.FifteenPanelImages_Path.Add("file://" + (fileList[0]).ToString());
                    UseImageSelectManager.UseImageName_FifteenPanels.Add(fileName[0]);
                }
                else if (n.GetComponent<Toggle>() != null)
                {
                    toggleChildren.Add(n.GetComponent<Toggle>());
                }
                else if (n.GetComponent<TMPro.TMP_InputField>() != null)
                {
                    inputFieldChildren.Add(n.GetComponent<TMPro.TMP_InputField>());
                }
            }

            // Set only after the children are registered; later Awakes skip both the scan and the
            // manager appends.
            OnlyAwake = true;

            return;

        }
        else
        {
            Debug.Log("入った");
            // A later instance drops the references left by the previous one and rebuilds from its
            // own children, reusing the static optionData. fileList, fileName and the manager
            // lists are left unchanged.
            dropDownChildren.Clear();
            toggleChildren.Clear();
            inputFieldChildren.Clear();

            foreach (Transform n in GetComponentsInChildren<Transform>())
            {
                if (n.GetComponent<Dropdown>() != null)
                {
                    n.GetComponent<Dropdown>().ClearOptions();
                    dropDownChildren.Add(n.GetComponent<Dropdown>());
                    n.GetComponent<Dropdown>().AddOptions(optionData);
                    debugString.Add(n.GetComponent<Dropdown>().captionText.text);
                }
                else if (n.GetComponent<Toggle>() != null)
                {
                    toggleChildren.Add(n.GetComponent<Toggle>());
                }
                else if (n.GetComponent<TMPro.TMP_InputField>() != null)
                {
                    inputFieldChildren.Add(n.GetComponent<TMPro.TMP_InputField>());
                }
            }

        }
    }

    void Start()
    {
        // Runs after Awake, so the dictionary is complete by now. Every instance passes the same
        // static dictionary under group 15.
        UseImageSelectManager.Check_Thumbnail("15",thumnail_image);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Looks in the video's own folder for an image whose name without extension equals the
    /// video's; for example, clip.mp4 next to clip.png returns that png's path. Extension matching
    /// is exact, so .PNG is not found. When several images share the name, the first in
    /// Directory.GetFiles order wins.
    /// </summary>
    string Get_Thumnail(string file_path)
    {
        //指定されたパスのディレクトリパスを取得(今回はPictureの配下の所のみ)
        string directory_path = Path.GetDirectoryName(file_path);

        //動画の拡張子とファイル名を取得
        string video_extension = Path.GetFileName(file_path);

        //サムネイルがあるディレクトリ配下のファイルパスの配列を取得
        string[] thumnail_path = Directory.GetFiles(directory_path);

        //サムネ探索用の拡張子一覧
        string[] thumnail_extension = { ".png", ".jpeg", ".jpg", ".gif", ".bmp" };

        foreach (string thumnail in thumnail_path)
        {
            //各ファイルが持つ拡張子がサムネ探索用の拡張子一覧に含まれている場合かつ
            //その拡張子を除いたファイル名と動画のファイル名が一致した場合 その画像は動画サムネ
            if (thumnail_extension.Contains(Path.GetExtension(thumnail)))
            {

                // Whole names without extension are compared, so clip.mp4 matches clip.jpg but not
                // clip_thumb.jpg.
                if (Path.GetFileNameWithoutExtension(video_extension)== Path.GetFileNameWithoutExtension(thumnail))
                {
                    return thumnail;
                }

   
            }

        }
        // Without a match, the video's own path is returned, so the dictionary always gets a value
        // for each video.
        return file_path;
    }

    /// <summary>
    /// In each row, columns 0 to 14 pick the option for panels 15*i to 15*i+14, and columns 15 to
    /// 29 are the stored answers for the same panels. index advances once per pick column; for
    /// columns 15 and up it is decremented first and incremented at the end, so it stays at 15*i+14
    /// and each case subtracts 29-j to reach panel 15*i+(j-15). A row with fewer than 15 pick
    /// columns shifts index for every later row.
    /// </summary>
    public void infDataMatching(List<List<string>> infData)
    {
        int index = 0; debugInt++;
        // Counts mark columns within the row, from 0 for column 15 up to 14 for column 29, and is
        // reset after each row.
        int questionNo = 0;

        for (int i = 0; i < infData.Count; i++)
        {
            for (int j = 0; j < infData[i].Count; j++)
            {
                if (j >= 15)
                {
                    // Row 1 example: index is 30 after the row's pick columns and drops to 29
                    // here, so case 15 uses 29-14 = panel 15 and case 29 uses panel 29.
                    index--;
                    switch (j)
                    {
                        case 15:
                            // The stored answer is compared with the text now selected in the same
                            // panel, which this row's pick columns set earlier. A match turns the
                            // toggle on and records the answer at
                            // CorrectImageName_FifteenPanels[i][questionNo].
                            if (infData[i][j] == dropDownChildren[index - MAXSIZE].options[dropDownChildren[index - MAXSIZE].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - MAXSIZE].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                // Assigning isOn through the property lets Toggle raise
                                // onValueChanged when the state actually changes, so any listener
                                // on this toggle runs here.
                                toggleChildren[index - MAXSIZE].isOn = false;
                            }
                            // An empty stored answer is still written to the manager table,
                            // emptying that slot. A non-empty mismatch leaves the table entry as
                            // it was.
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }

                            break;
                        case 16:
                            if (infData[i][j] == dropDownChildren[index - 13].options[dropDownChildren[index - 13].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 13].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 13].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 17:
                            if (infData[i][j] == dropDownChildren[index - 12].options[dropDownChildren[index - 12].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 12].SetIsOnWithoutCallback(true);
                                Debug.Log("まんなかはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 12].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 18:
                            if (infData[i][j] == dropDownChildren[index - 11].options[dropDownChildren[index - 11].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 11].SetIsOnWithoutCallback(true);
                                Debug.Log("みぎはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 11].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 19:
                            if (infData[i][j] == dropDownChildren[index - 10].options[dropDownChildren[index - 10].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 10].SetIsOnWithoutCallback(true);
                                Debug.Log("みぎはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 10].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 20:
                            if (infData[i][j] == dropDownChildren[index - 9].options[dropDownChildren[index - 9].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 9].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 9].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 21:
                            if (infData[i][j] == dropDownChildren[index - 8].options[dropDownChildren[index - 8].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 8].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 8].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 22:
                            if (infData[i][j] == dropDownChildren[index - 7].options[dropDownChildren[index - 7].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 7].SetIsOnWithoutCallback(true);
                                Debug.Log("まんなかはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 7].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 23:
                            if (infData[i][j] == dropDownChildren[index - 6].options[dropDownChildren[index - 6].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 6].SetIsOnWithoutCallback(true);
                                Debug.Log("みぎはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 6].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 24:
                            if (infData[i][j] == dropDownChildren[index - 5].options[dropDownChildren[index - 5].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 5].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 5].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 25:
                            if (infData[i][j] == dropDownChildren[index - 4].options[dropDownChildren[index - 4].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 4].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 4].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 26:
                            if (infData[i][j] == dropDownChildren[index - 3].options[dropDownChildren[index - 3].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 3].SetIsOnWithoutCallback(true);
                                Debug.Log("まんなかはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 3].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 27:
                            if (infData[i][j] == dropDownChildren[index - 2].options[dropDownChildren[index - 2].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 2].SetIsOnWithoutCallback(true);
                                Debug.Log("みぎはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 2].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 28:
                            if (infData[i][j] == dropDownChildren[index - 1].options[dropDownChildren[index - 1].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index - 1].SetIsOnWithoutCallback(true);
                                Debug.Log("みぎはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index - 1].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                        case 29:
                            // The last mark column uses index itself, which is panel 15*i+14.
                            if (infData[i][j] == dropDownChildren[index].options[dropDownChildren[index].value].text)
                            {
                                // トリガー起こらない版
                                toggleChildren[index].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[index].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FifteenPanels[i][questionNo] = infData[i][j];
                            }
                            break;
                    }
                    questionNo++;
                }
                else
                {
                    //optionDataはドロップダウンリストの"文字列/image"を格納している
                    bool positionCheck = false;
                    // This is a linear search with no break, so if two options share a text the
                    // later index wins. The manager path and name are then read from fileList and
                    // fileName at the dropdown's resulting value.
                    for (int k = 0; k < optionData.Count; k++)
                    {
                        if (infData[i][j] == optionData[k].text)
                        {
                            dropDownChildren[index].SetIsOnWithoutCallback(k);
                            UseImageSelectManager.FifteenPanelImages_Path[index] = "file://" + (fileList[dropDownChildren[index].value]).ToString();
                            UseImageSelectManager.UseImageName_FifteenPanels[index] = fileName[dropDownChildren[index].value];
                            positionCheck = true;
                        }
                            
                    }
                    // An answer with no matching option resets the panel to option 0 and points
                    // the manager at the first file.
                    if (!positionCheck)
                    {
                        dropDownChildren[index].SetIsOnWithoutCallback(0);
                        UseImageSelectManager.FifteenPanelImages_Path[index] = "file://" + (fileList[dropDownChildren[index].value]).ToString();
                        UseImageSelectManager.UseImageName_FifteenPanels[index] = fileName[dropDownChildren[index].value];
                    }
                }
                index++;
            }
            questionNo = 0;
        }
        // From here on the ValueChangedStage1_N handlers forward changes; dropdown events raised
        // during the apply above were ignored by them.
        loading = true;

        Debug.Log("15Panel Loading Conplete.");
    }

    /// <summary>
    /// Every panel reports the pick, and then also refreshes the mark while it is on.
    /// </summary>
    public void ValueChangedStage1_1()
    {
        int stageIndex = 0;
        Debug.Log("きた");
        // The Debug.Log above runs even when loading is false; only the makeSCV write is skipped.
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 0, dropDownChildren[0].options[dropDownChildren[0].value].text);
        // While the mark is on, it is resent as well, so question 15 follows the new pick instead
        // of keeping the old option text.
        if (toggleChildren[0].isOn)
        {
            ToggleChangedStage1_1();
        }
    }
    public void ValueChangedStage1_2()
    {
        // Each handler hard-codes its panel number, so the dropdown and toggle index, the makeSCV
        // question and the ToggleChanged method called must change together when one is edited.
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        Debug.Log("なんで2回も来るの: " + dropDownChildren[1].options[dropDownChildren[1].value].text);
        // Panel 1 writes question 1; its mark, in ToggleChangedStage1_2, writes question 16.
        makeSCV.GetChangesValue("15Panel", stageIndex, 1, dropDownChildren[1].options[dropDownChildren[1].value].text);
        if (toggleChildren[1].isOn)
        {
            ToggleChangedStage1_2();
        }
    }
    public void ValueChangedStage1_3()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 2, dropDownChildren[2].options[dropDownChildren[2].value].text);
        if (toggleChildren[2].isOn)
        {
            ToggleChangedStage1_3();
        }
    }
    public void ValueChangedStage1_4()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 3, dropDownChildren[3].options[dropDownChildren[3].value].text);
        if (toggleChildren[3].isOn)
        {
            ToggleChangedStage1_4();
        }
    }
    public void ValueChangedStage1_5()
    {
        int stageIndex = 0;
        Debug.Log("きた");
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 4, dropDownChildren[4].options[dropDownChildren[4].value].text);
        if (toggleChildren[4].isOn)
        {
            ToggleChangedStage1_5();
        }
    }
    public void ValueChangedStage1_6()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        Debug.Log("なんで2回も来るの: " + dropDownChildren[5].options[dropDownChildren[5].value].text);
        makeSCV.GetChangesValue("15Panel", stageIndex, 5, dropDownChildren[5].options[dropDownChildren[5].value].text);
        if (toggleChildren[5].isOn)
        {
            ToggleChangedStage1_6();
        }
    }
    public void ValueChangedStage1_7()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 6, dropDownChildren[6].options[dropDownChildren[6].value].text);
        if (toggleChildren[6].isOn)
        {
            ToggleChangedStage1_7();
        }
    }
    public void ValueChangedStage1_8()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 7, dropDownChildren[7].options[dropDownChildren[7].value].text);
        if (toggleChildren[7].isOn)
        {
            ToggleChangedStage1_8();
        }
    }
    public void ValueChangedStage1_9()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 8, dropDownChildren[8].options[dropDownChildren[8].value].text);
        if (toggleChildren[8].isOn)
        {
            ToggleChangedStage1_9();
        }
    }
    public void ValueChangedStage1_10()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 9, dropDownChildren[9].options[dropDownChildren[9].value].text);
        if (toggleChildren[9].isOn)
        {
            ToggleChangedStage1_10();
        }
    }
    public void ValueChangedStage1_11()
    {
        int stageIndex = 0;
        Debug.Log("きた");
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 10, dropDownChildren[10].options[dropDownChildren[10].value].text);
        if (toggleChildren[10].isOn)
        {
            ToggleChangedStage1_11();
        }
    }
    public void ValueChangedStage1_12()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 11, dropDownChildren[11].options[dropDownChildren[11].value].text);
        if (toggleChildren[11].isOn)
        {
            ToggleChangedStage1_12();
        }
    }
    public void ValueChangedStage1_13()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 12, dropDownChildren[12].options[dropDownChildren[12].value].text);
        if (toggleChildren[12].isOn)
        {
            ToggleChangedStage1_13();
        }
    }
    public void ValueChangedStage1_14()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        makeSCV.GetChangesValue("15Panel", stageIndex, 13, dropDownChildren[13].options[dropDownChildren[13].value].text);
        if (toggleChildren[13].isOn)
        {
            ToggleChangedStage1_14();
        }
    }
    public void ValueChangedStage1_15()
    {
        int stageIndex = 0;
        if (loading == false)
        {
            return;
        }
        // For the last panel the pick is question 14, and ToggleChangedStage1_15 writes question
        // 29.
        makeSCV.GetChangesValue("15Panel", stageIndex, 14, dropDownChildren[14].options[dropDownChildren[14].value].text);
        if (toggleChildren[14].isOn)
        {
            ToggleChangedStage1_15();
        }

    }
    public void ToggleChangedStage1_1()
    {
        // Question 15 holds panel 0's mark: the selected option text while its toggle is on, or an
        // empty string when it is off. stageIndex * 15 is 0, so the list index is just the panel
        // number.
        int stageIndex = 0, questionIndex = 15;
        if (toggleChildren[0 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[0 + stageIndex * 15].options[dropDownChildren[0 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_2()
    {
        // Same pattern as ToggleChangedStage1_1 with panel 1 and question 16. These handlers have
        // no loading check and forward whenever they are called.
        int stageIndex = 0, questionIndex = 16;
        if (toggleChildren[1 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[1 + stageIndex * 15].options[dropDownChildren[1 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_3()
    {
        int stageIndex = 0, questionIndex = 17;
        if (toggleChildren[2 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[2 + stageIndex * 15].options[dropDownChildren[2 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }

    public void ToggleChangedStage1_4()
    {
        int stageIndex = 0, questionIndex = 18;
        if (toggleChildren[3 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[3 + stageIndex * 15].options[dropDownChildren[3 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_5()
    {
        int stageIndex = 0, questionIndex = 19;
        if (toggleChildren[4 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[4 + stageIndex * 15].options[dropDownChildren[4 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_6()
    {
        int stageIndex = 0, questionIndex = 20;
        if (toggleChildren[5 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[5 + stageIndex * 15].options[dropDownChildren[5 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_7()
    {
        int stageIndex = 0, questionIndex = 21;
        if (toggleChildren[6 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[6 + stageIndex * 15].options[dropDownChildren[6 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_8()
    {
        int stageIndex = 0, questionIndex = 22;
        if (toggleChildren[7 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[7 + stageIndex * 15].options[dropDownChildren[7 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_9()
    {
        int stageIndex = 0, questionIndex = 23;
        if (toggleChildren[8 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[8 + stageIndex * 15].options[dropDownChildren[8 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_10()
    {
        int stageIndex = 0, questionIndex = 24;
        if (toggleChildren[9 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[9 + stageIndex * 15].options[dropDownChildren[9 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }

    public void ToggleChangedStage1_11()
    {
        // Panel 10 maps to question 25; in each of these handlers the question is the panel index
        // plus 15.
        int stageIndex = 0, questionIndex = 25;
        if (toggleChildren[10 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[10 + stageIndex * 15].options[dropDownChildren[10 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_12()
    {
        int stageIndex = 0, questionIndex = 26;
        if (toggleChildren[11 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[11 + stageIndex * 15].options[dropDownChildren[11 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_13()
    {
        int stageIndex = 0, questionIndex = 27;
        if (toggleChildren[12 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[12 + stageIndex * 15].options[dropDownChildren[12 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_14()
    {
        int stageIndex = 0, questionIndex = 28;
        if (toggleChildren[13 + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[13 + stageIndex * 15].options[dropDownChildren[13 + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    public void ToggleChangedStage1_15()
    {
        int stageIndex = 0, questionIndex = 29;
        // MAXSIZE is 14, the last panel, so this reads panel 14 and writes question 29.
        if (toggleChildren[MAXSIZE + stageIndex * 15].isOn)
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, dropDownChildren[MAXSIZE + stageIndex * 15].options[dropDownChildren[MAXSIZE + stageIndex * 15].value].text);
        }
        else
        {
            makeSCV.GetChangesValue("15Panel", stageIndex, questionIndex, "");
        }
    }
    //ボタンを押したとき
    public void ClickedRamdomBtn()
    {
        // StartCoroutine with a string looks the method up by name at run time, so the name must
        // match StartRandom exactly.
        selectSE.Play();
        //コルーチンでランダム
        StartCoroutine("StartRandom");
    }

    //プレイヤーの数変化
    public void PlayerChange_ToggleAndDropdown()
    {
        //ドロップダウン全捜査
        for (int k = 0; k < toggleChildren.Count; k++)
        {
            // Every toggle is cleared and every dropdown reset to option 0 through the
            // WithoutCallback helpers, while StartRandom assigns value directly.
            toggleChildren[k].SetIsOnWithoutCallback(false);
        }

        for (int k = 0; k < dropDownChildren.Count; k++)
        {
            //k番目のドロップダウンをセットしてアップデート
            dropDownChildren[k].SetIsOnWithoutCallback(0);
        }
    }

    //解答表示の入力フォーム
    public void PlayerChange_InputField()
    {
        //ドロップダウン全捜査
        for (int k = 0; k < inputFieldChildren.Count; k++)
        {
            // Copies the manager's question text k into input field k, so Question_FifteenPanels
            // needs at least as many entries as there are input fields.
            inputFieldChildren[k].text = UseImageSelectManager.Question_FifteenPanels[k];
        }

    }
    //コルーチン　ランダム選択
    private IEnumerator StartRandom()
    {
        //背景を表示する
        yield return BackgroundActive();

        //ドロップダウンランダム
        int i = 0;
        // Assigning value through the property lets Dropdown raise onValueChanged when the value
        // changes, so wired handlers report each new pick. Each panel then waits one frame in
        // ProgressBarUpdate: 15 panels take 15 frames after the one spent showing the background.
        for (i = 0; i < dropDownChildren.Count; i++)
        {
            // count is the exclusive upper bound. For an empty folder count is 0, and
            // Random.Range(0, 0) returns 0, the NoImage option.
            int _value = Random.Range(0, count);
            //k番目のドロップダウンをセットしてアップデート
            dropDownChildren[i].value = _value;

            //プログレスバーをアップデートする
            yield return ProgressBarUpdate(i);
        }
        //背景を非表示にする
        selectingBackground.SetActive(false);
    }

    //初期化 背景を表示する
    private IEnumerator BackgroundActive()
    {
        // The background and an empty bar are shown, then one frame is yielded so they appear
        // before any dropdown changes.
        selectingBackground.SetActive(true);
        progressBarImage.fillAmount = 0;
        yield return null;
    }

    //プログレスバーのアップデート
    private IEnumerator ProgressBarUpdate(int i)
    {
        // Fill is i/Count after panel i is set. With 15 dropdowns it runs 0, 1/15, up to 14/15
        // (about 0.93), and the background is hidden before the bar reaches 1.
        float size = (1f * (i)) / (dropDownChildren.Count);
        progressBarImage.fillAmount = size;
        yield return null;
    }
}
