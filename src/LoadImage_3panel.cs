/*
 * Builds a grid of image-choice dropdowns, each paired with a toggle, from the picture and video
 * files in the YOUR_RESOURCES/3Panels folder beside the game data folder. The first Awake scans
 * that folder once into static lists of files, display names, dropdown options and thumbnail
 * paths. Later instances reuse that scan and only rebind to the new scene's controls.
 * infDataMatching restores saved choices from rows of strings into the controls and
 * UseImageSelectManager, then sets loading; after that, dropdown and toggle handlers send each
 * change to makeSCV.GetChangesValue by stage and column, using the flat control index stage * 3 +
 * column.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;
using Debug = UnityEngine.Debug;

public class LoadImage_3panel : MonoBehaviour
{
    //シーン遷移しても保持し続けるスクリプト
    private static List<Dropdown> dropDownChildren = new List<Dropdown>();//親オブジェクトの子要素を格納するためのList
    /// <summary>
    /// toggleChildren[n] is treated as the partner of dropDownChildren[n]. Both lists are filled in
    /// the same walk under Dropdown_Parent, so the pairing depends only on the order in which the
    /// controls sit in the hierarchy.
    /// </summary>
    private static List<Toggle> toggleChildren = new List<Toggle>();//親オブジェクトの子要素を格納するためのList
    /// <summary>
    /// Filled in hierarchy order. PlayerChange_InputField copies Question_ThreePanels into these
    /// fields by the same index.
    /// </summary>
    private static List<TMP_InputField> inputFieldChildren = new List<TMP_InputField>();//親オブジェクトの子要素を格納するためのList

    /// <summary>
    /// Shared by every dropdown, so option index p in any dropdown points to fileList[p] and
    /// fileName[p].
    /// </summary>
    private static List<Dropdown.OptionData> optionData = new List<Dropdown.OptionData>();    //ドロップダウンのリスト
    /// <summary>
    /// Display names in the same order as fileList. Commas are stripped, so "a,b.png" is listed as
    /// "ab.png", and this text no longer matches the name on disk.
    /// </summary>
    private static List<string> fileName = new List<string>();    //ファイル名が入ってるリスト
    /// <summary>
    /// Static, like the other scan results, so the list built by the first Awake is still there for
    /// every later instance.
    /// </summary>
    private static List<FileInfo> fileList = new List<FileInfo>();    //ファイルパスが入ってるリスト
    private static bool OnlyAwake = false;
    private static bool OnlyRead = false;
    /// <summary>
    /// Thumbnail lookup handed to UseImageSelectManager in Start. Videos are keyed by their full
    /// file name, pictures by the text before the first dot, and the NoImage fallback by "NoImage".
    /// </summary>
    private static Dictionary<string, string> thumnail_image = new Dictionary<string, string>();

    [SerializeField] private GameObject selectingBackground;
    [SerializeField] private Image progressBarImage;
    [SerializeField]
    private AudioSource selectSE;

    int fileCount;   //ファイルのカウント
    /// <summary>
    /// Static copy of the number of files found. StartRandom draws indexes below it, and because it
    /// is static, later instances that skip the scan still have the value.
    /// </summary>
    private static int count;   //ファイルのカウント
    string path;
    Sprite sprite;
    Texture2D texture;
    WWW www;    //ファイル情報
    float time;
    /// <summary>
    /// Stays false until infDataMatching finishes. Until then the ValueChanged handlers skip their
    /// CSV writes, so the dropdown changes made during setup are not recorded as user edits.
    /// </summary>
    bool loading;    //ロードしたかどうかの判定

    private const int MAXSIZE = 2;

    List<string> s;
    List<string> debugString;
    int debugInt;

    public Text Address_txt;
    public MakeSCVForUseImage makeSCV;
    /// <summary>
    /// Used as the picture for every video entry. Its reference is also compared in the loop below
    /// to tell video entries from images.
    /// </summary>
    public Texture2D VideoIcon;

    [SerializeField] GameObject Dropdown_Parent;
    private static FileInfo[] info;


    /// <summary>
    /// Runs before Start on every load of the scene. Only the first run in a session scans the
    /// disk; later runs rebind the new scene's controls to the stored options.
    /// </summary>
    void Awake()
    {
        debugString = new List<string>();
        debugInt = 0;
        // On a first run, before the folder exists, the label is left as it is, because the folder
        // is only created further down.
        if (Directory.Exists(Application.dataPath + "/../YOUR_RESOURCES/3Panels"))
        {
            DirectoryInfo p = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/3Panels");
            string folderPath = p.FullName;
            Address_txt.text = "YOUR_RESOURCES_Path: " + folderPath;
        }
        time = 0;
        loading = false;

        // The static flag stays set once the first scan finishes, so later instances go to the
        // rebinding branch and reuse the stored lists.
        if (OnlyAwake == false)
        {
            //選択肢の初期化
            Directory.CreateDirectory(Application.dataPath + "/../YOUR_RESOURCES/3Panels");
            //パソコンに保存されているパスを取得
            DirectoryInfo info = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/3Panels");

            //ファイルパスをフォルダから取得
            fileList.AddRange(info.GetFiles("*.png"));
            fileList.AddRange(info.GetFiles("*.jpg"));
            fileList.AddRange(info.GetFiles("*.jpeg"));
            fileList.AddRange(info.GetFiles("*.bmp"));
            fileList.AddRange(info.GetFiles("*.gif"));
            fileList.AddRange(info.GetFiles("*.mp4"));
            fileList.AddRange(info.GetFiles("*.mov"));
            fileList.AddRange(info.GetFiles("*.avi"));
            fileList.AddRange(info.GetFiles("*.m4v"));
            fileList.AddRange(info.GetFiles("*.wmv"));

            // The sort happens before any parallel list is filled, so fileList, fileName,
            // optionData and the dropdown indexes all share this order.
            fileList.Sort((x, y) => x.Name.CompareTo(y.Name));

            fileCount = fileList.Count;

            // Copies the count into the static field. The instance field fileCount is lost when
            // the scene is left.
            count = fileCount;

            //ファイルパスからファイル取得
            if (fileCount != 0)
            {
                for (int i = 0; i < fileCount; i++)
                {
                    path = "file://" + fileList[i];
                    fileName.Add(Path.GetFileName(path).Replace(",",""));
                    // The texture is read straight after the request is created and the request is
                    // disposed at once. For video files this texture is replaced by VideoIcon just
                    // below.
                    www = new WWW(path);
                    texture = www.texture;
                    www.Dispose();

                    // The extension keeps its leading dot and its case. Only the listed spellings,
                    // such as ".mp4" and ".MP4", are swapped for the icon.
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
                    }

                    // Uses the full size of whichever texture was chosen, with the pivot at the
                    // bottom-left corner, as the option's picture.
                    sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);

                    //ドロップダウンに項目を加える
                    optionData.Add(new Dropdown.OptionData(fileName[i], sprite));

                    // A reference comparison. Only entries whose texture was replaced by VideoIcon
                    // in the switch above take this branch.
                    if (texture == VideoIcon)
                    {
                        // Video thumbnails are keyed by the file name with its extension, such as
                        // "clip.mp4". Images are keyed by the text before the first dot, so
                        // "a.b.png" is stored as "a". Of two pictures sharing a key the later one
                        // is kept.
                        string a = fileList[i].FullName;
                        // Passes the panel tag "3" and the name before the first dot, so
                        // "clip.v2.mp4" is reported as "clip".
                        UseImageSelectManager.Add_Thumbnail("3", fileName[i].Split('.')[0]);
                        // Gets either a picture with the same base name from the same folder or,
                        // if none is found, the video's own path.
                        string path = Get_Thumnail(a);
                        thumnail_image.Add(System.IO.Path.GetFileName(fileName[i]), path);

                    }
                    else
                    {
                        // Only element 0 is used, so for "a.b.png" the key is "a".
                        string[] temp = fileName[i].Split('.');
                        thumnail_image[temp[0]] = path;
                    }
               
                }
            }
            else
            {
                //画像が見つからなかった場合デフォルト画像を使う
                string fileName = "NoImage" + ".png";

                // Falls back to NoImage.png in StreamingAssets, so the dropdowns still get one
                // option and index 0 stays valid for fileList and fileName.
                string url = "file://" + Application.streamingAssetsPath + "/" + fileName;

                // The fallback is added to fileList as well, so fileList[0] below and the lookups
                // in infDataMatching have an entry. count stays 0.
                fileList.Add(new FileInfo(Application.streamingAssetsPath + "/" + fileName));
                // Qualified with the class name because the local fileName declared above hides
                // the static list here. The entry is "NoImage", without its extension.
                LoadImage_3panel.fileName.Add(Path.GetFileNameWithoutExtension(url));
                WWW www = new WWW(url);
                texture = www.texture;

                sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);

                //ドロップダウンに項目を加える
                optionData.Add(new Dropdown.OptionData(Path.GetFileNameWithoutExtension(fileName), sprite));
                thumnail_image.Add(System.IO.Path.GetFileNameWithoutExtension(url), url);
            }

            //子要素を取得して格納。ドロップダウンとトグルをリストに格納する(上から順に左列→中列→右列)
            foreach (Transform child in Dropdown_Parent.GetComponentsInChildren<Transform>())
            {
                // The walk goes depth first, and GetComponentsInChildren also returns
                // Dropdown_Parent itself. A child holding more than one of these components is
                // filed only under the first match, in the order dropdown, toggle, input field.
                if (child.GetComponent<Dropdown>() != null)
                {
                    child.GetComponent<Dropdown>().ClearOptions();
                    dropDownChildren.Add(child.GetComponent<Dropdown>());
                    child.GetComponent<Dropdown>().AddOptions(optionData);
                    debugString.Add(child.GetComponent<Dropdown>().captionText.text);

                    // Adds one entry per dropdown, so ThreePanelImages_Path and
                    // UseImageName_ThreePanels line up with dropDownChildren by index. Each entry
                    // starts with the first file until infDataMatching writes the saved choice at
                    // index a.
                    UseImageSelectManager.ThreePanelImages_Path.Add("file://" + fileList[0]);
                    UseImageSelectManager.UseImageName_ThreePanels.Add(fileName[0]);
                }
                else if (child.GetComponent<Toggle>() != null)
                {
                    toggleChildren.Add(child.GetComponent<Toggle>());
                }
                else if (child.GetComponent<TMP_InputField>() != null)
                {
                    inputFieldChildren.Add(child.GetComponent<TMP_InputField>());
                }
            }
            // Set only after the walk, so the manager lists above are extended just on this first
            // pass.
            OnlyAwake = true;
        }
        else if (OnlyAwake == true)
        {

            //古いデータの削除
            dropDownChildren.Clear();
            toggleChildren.Clear();
            inputFieldChildren.Clear();

            foreach (Transform child in Dropdown_Parent.GetComponentsInChildren<Transform>())
            {
                if (child.GetComponent<Dropdown>() != null)
                {
                    // Options are cleared and then refilled from the stored optionData. The
                    // manager lists are not extended again and keep the entries from the first
                    // pass.
                    child.GetComponent<Dropdown>().ClearOptions();
                    dropDownChildren.Add(child.GetComponent<Dropdown>());
                    child.GetComponent<Dropdown>().AddOptions(optionData);
                    debugString.Add(child.GetComponent<Dropdown>().captionText.text);
                }
                else if (child.GetComponent<Toggle>() != null)
                {
                    toggleChildren.Add(child.GetComponent<Toggle>());
                }
                else if (child.GetComponent<TMP_InputField>() != null)
                {
                    inputFieldChildren.Add(child.GetComponent<TMP_InputField>());
                }
            }
        }
    }

    void Start()
    {
        // Runs after Awake has filled thumnail_image, whichever Awake branch ran, and passes the
        // panel tag "3".
        UseImageSelectManager.Check_Thumbnail("3", thumnail_image);
    }



    private void Update()
    {
    }

    private string Get_Thumnail(string file_path)
    {
        string folderPath = Path.GetDirectoryName(file_path);
        string FileName = Path.GetFileName(file_path);
        string[] files = Directory.GetFiles(folderPath);

        string[] ImageExtensions = { ".png", ".jpeg", ".jpg", ".gif", ".bmp" };

        foreach (var file in files)
        {
            if (ImageExtensions.Contains(Path.GetExtension(file)))
            {
                if (Path.GetFileNameWithoutExtension(FileName) == Path.GetFileNameWithoutExtension(file))
                {
                    return file;
                }
            }
        }

        return file_path;
    }


    /// <summary>
    /// Each row is one stage. Entries 0 to 2 name the left, center and right pictures, and entries
    /// 3 to 5 hold the stored toggle values for those columns. a is the flat control index across
    /// all rows, and i is the toggle column within the row.
    /// </summary>
    public void infDataMatching(List<List<string>> infData)
    {
        int a = 0;

        debugInt++;

        int i = 0;

        for (int j = 0; j < infData.Count; j++)//要素数3
        {
            for (int k = 0; k < infData[j].Count; k++)//該当の要素内リストたち
            {


                // Entries 3 to 5 first step a back, then add it again at the end. For row 0 the
                // dropdown entries leave a at 3, and k=3 uses a-2=0, k=4 uses a-1=1 and k=5 uses
                // a=2, so toggles 0 to 2 pair with dropdowns 0 to 2. The next row then starts at
                // a=3.
                if (k >= 3)
                {
                    a--;

                    switch (k)
                    {
                        case 3:
                            // The dropdown for this column was set earlier in the same row, so the
                            // stored value is compared with the choice just restored. A match
                            // turns the toggle on and records the name as the column's correct
                            // image.
                            if (infData[j][k] == dropDownChildren[a - 2].options[dropDownChildren[a - 2].value].text)
                            {
                                toggleChildren[a - 2].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_ThreePanels[j][i] = infData[j][k];
                            }
                            else
                            {
                                // Sets isOn through the property, not the helper used in the match
                                // branch, so the toggle's own change listeners still run.
                                toggleChildren[a - 2].isOn = false;
                            }
                            // An empty stored value also clears the correct-image slot for this
                            // column, even though the toggle is turned off.
                            if (infData[j][k] == "")
                            {
                                UseImageSelectManager.CorrectImageName_ThreePanels[j][i] = infData[j][k];
                            }
                            break;
                        case 4:
                            if (infData[j][k] == dropDownChildren[a - 1].options[dropDownChildren[a - 1].value].text)
                            {
                                toggleChildren[a - 1].SetIsOnWithoutCallback(true);
                                Debug.Log("まんなかはいる");
                                UseImageSelectManager.CorrectImageName_ThreePanels[j][i] = infData[j][k];
                            }
                            else
                            {
                                toggleChildren[a - 1].isOn = false;
                            }
                            if (infData[j][k] == "")
                            {
                                UseImageSelectManager.CorrectImageName_ThreePanels[j][i] = infData[j][k];
                            }
                            break;
                        case 5:
                            if (infData[j][k] == dropDownChildren[a].options[dropDownChildren[a].value].text)
                            {
                                toggleChildren[a].SetIsOnWithoutCallback(true);
                                Debug.Log("みぎはいる");
                                UseImageSelectManager.CorrectImageName_ThreePanels[j][i] = infData[j][k];
                            }
                            else
                            {
                                toggleChildren[a].isOn = false;
                            }
                            if (infData[j][k] == "")
                            {
                                UseImageSelectManager.CorrectImageName_ThreePanels[j][i] = infData[j][k];
                            }
                            break;
                    }

                    i++;
                }
                else
                {
                    // Searches all options for the saved name without stopping early. If two
                    // options have the same text, the last one wins.
                    bool defaultValueSkip = false;//infValueを無視するかどうか
                    for (int p = 0; p < optionData.Count; p++)
                    {
                        if (infData[j][k] == optionData[p].text)
                        {
                            dropDownChildren[a].SetIsOnWithoutCallback(p);
                            UseImageSelectManager.ThreePanelImages_Path[a] = "file://" + fileList[dropDownChildren[a].value];
                            UseImageSelectManager.UseImageName_ThreePanels[a] = fileName[dropDownChildren[a].value];
                            defaultValueSkip = true;
                        }
                    }
                    // When no option text matches the saved name, for example after a file was
                    // renamed, index 0 is used instead.
                    if (defaultValueSkip == false)
                    {
                        dropDownChildren[a].SetIsOnWithoutCallback(0);
                        UseImageSelectManager.ThreePanelImages_Path[a] = "file://" + fileList[dropDownChildren[a].value];
                        UseImageSelectManager.UseImageName_ThreePanels[a] = fileName[dropDownChildren[a].value];
                    }
                }

                a++;



            }

            i = 0;
        }

        // From here on, dropdown changes reach makeSCV.
        loading = true;
        Debug.Log("3Panel Loading Conplete.");


    }

    //redio用のチェンジバリュー
    public void ValueChangedStage1_Left()
    {
        // Logs on every call, even before loading is set.
        Debug.Log("3Panel in!");
        // The dropdown's current text goes to stage 0, column 0. If the paired toggle is on, the
        // toggle handler also stores the same text in column 3.
        if (loading)
        {
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 0, 0, dropDownChildren[0].options[dropDownChildren[0].value].text);
            if (toggleChildren[0].isOn == true)
            {
                ToggleChangedStage1_Left();
            }
        }

    }

    public void ValueChangedStage1_Center()
    {
        if (loading)
        {
            Debug.Log("Stage1_Center");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 0, 1, dropDownChildren[1].options[dropDownChildren[1].value].text);
            if (toggleChildren[1].isOn == true)
            {
                ToggleChangedStage1_Center();
            }
        }

    }

    public void ValueChangedStage1_Right()
    {
        if (loading)
        {
            Debug.Log("Stage1_Right");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 0, 2, dropDownChildren[2].options[dropDownChildren[2].value].text);
            if (toggleChildren[2].isOn == true)
            {
                ToggleChangedStage1_Right();
            }
        }

    }

    /// <summary>
    /// Not gated by loading. When toggle 0 is off, column 3 of stage 0 is stored as an empty
    /// string; when it is on, column 3 gets dropdown 0's current text.
    /// </summary>
    public void ToggleChangedStage1_Left()
    {

        int a = 0;

        // 第1引数は今が何ダン目なのか、2引数が左上かどうか、3引数に変更するドロップダウンの値
        if (toggleChildren[a * 3 + 0].isOn == false)
        {
            // An empty string is the value stored for a toggle that is off. infDataMatching clears
            // the correct-image slot when it reads it back.
            makeSCV.GetChangesValue("3Panel", a, 3, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 3, dropDownChildren[0 + a * 3].options[dropDownChildren[0 + a * 3].value].text);
        }

    }

    /// <summary>
    /// Same rule as the left handler, for control 1 and column 4.
    /// </summary>
    public void ToggleChangedStage1_Center()
    {
        int a = 0;
        if (toggleChildren[1 + a * 3].isOn == false)
        {

            makeSCV.GetChangesValue("3Panel", a, 4, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 4, dropDownChildren[1 + a * 3].options[dropDownChildren[1 + a * 3].value].text);
            Debug.Log(dropDownChildren[1 + a * 3].options[dropDownChildren[1 + a * 3].value].text);
        }
    }

    /// <summary>
    /// Same rule for control 2 and column 5.
    /// </summary>
    public void ToggleChangedStage1_Right()
    {
        int a = 0;
        if (toggleChildren[2 + a * 3].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 5, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 5, dropDownChildren[2 + a * 3].options[dropDownChildren[2 + a * 3].value].text);
        }
    }

    /// <summary>
    /// Stage 2 is stage index 1, so the controls used are 3 to 5 (1 * 3 + column).
    /// </summary>
    public void ValueChangedStage2_Left()
    {
        if (loading)
        {
            Debug.Log("Stage2_Left");

            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 1, 0, dropDownChildren[3].options[dropDownChildren[3].value].text);

            if (toggleChildren[3].isOn == true)
            {
                ToggleChangedStage2_Left();
            }
        }

    }

    public void ValueChangedStage2_Center()
    {
        if (loading)
        {

            Debug.Log("Stage2_Center");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 1, 1, dropDownChildren[4].options[dropDownChildren[4].value].text);
            if (toggleChildren[4].isOn == true)
            {
                ToggleChangedStage2_Center();
            }
        }

    }

    public void ValueChangedStage2_Right()
    {
        if (loading)
        {

            Debug.Log("Stage2_Right");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 1, 2, dropDownChildren[5].options[dropDownChildren[5].value].text);
            if (toggleChildren[5].isOn == true)
            {
                ToggleChangedStage2_Right();
            }
        }

    }

    /// <summary>
    /// With a = 1 the controls are 3, 4 and 5, and the stored columns are again 3 to 5 in stage 1.
    /// </summary>
    public void ToggleChangedStage2_Left()
    {
        int a = 1;

        //第1引数は今が何ダン目なのか、2引数が左上かどうか、3引数に変更するドロップダウンの値
        if (toggleChildren[a * 3 + 0].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 3, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 3, dropDownChildren[0 + a * 3].options[dropDownChildren[0 + a * 3].value].text);
            Debug.Log(dropDownChildren[0 + a * 3].options[dropDownChildren[0 + a * 3].value].text);
        }

    }

    public void ToggleChangedStage2_Center()
    {
        int a = 1;
        if (toggleChildren[1 + a * 3].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 4, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 4, dropDownChildren[1 + a * 3].options[dropDownChildren[1 + a * 3].value].text);
        }
    }

    public void ToggleChangedStage2_Right()
    {
        int a = 1;
        if (toggleChildren[2 + a * 3].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 5, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 5, dropDownChildren[2 + a * 3].options[dropDownChildren[2 + a * 3].value].text);
        }
    }

    /// <summary>
    /// Stage index 2 uses controls 6 to 8.
    /// </summary>
    public void ValueChangedStage3_Left()
    {
        if (loading)
        {
            Debug.Log("Stage3_Left");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 2, 0, dropDownChildren[6].options[dropDownChildren[6].value].text);
            if (toggleChildren[6].isOn == true)
            {
                ToggleChangedStage3_Left();
            }
        }

    }

    public void ValueChangedStage3_Center()
    {
        if (loading)
        {
            Debug.Log("Stage3_Center");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 2, 1, dropDownChildren[7].options[dropDownChildren[7].value].text);
            if (toggleChildren[7].isOn == true)
            {
                ToggleChangedStage3_Center();
            }
        }

    }

    public void ValueChangedStage3_Right()
    {
        if (loading)
        {
            Debug.Log("Stage3_Right");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 2, 2, dropDownChildren[8].options[dropDownChildren[8].value].text);
            if (toggleChildren[8].isOn == true)
            {
                ToggleChangedStage3_Right();
            }
        }

    }

    /// <summary>
    /// With a = 2, the left toggle and dropdown are control 6.
    /// </summary>
    public void ToggleChangedStage3_Left()
    {
        int a = 2;

        //第1引数は今が何ダン目なのか、2引数が左上かどうか、3引数に変更するドロップダウンの値
        if (toggleChildren[a * 3 + 0].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 3, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 3, dropDownChildren[0 + a * 3].options[dropDownChildren[0 + a * 3].value].text);
        }

    }

    public void ToggleChangedStage3_Center()
    {
        int a = 2;
        if (toggleChildren[1 + a * 3].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 4, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 4, dropDownChildren[1 + a * 3].options[dropDownChildren[1 + a * 3].value].text);
        }
    }

    public void ToggleChangedStage3_Right()
    {
        int a = 2;
        if (toggleChildren[2 + a * 3].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 5, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 5, dropDownChildren[2 + a * 3].options[dropDownChildren[2 + a * 3].value].text);
        }
    }

    /// <summary>
    /// Stage index 3 uses controls 9 to 11.
    /// </summary>
    public void ValueChangedStage4_Left()
    {
        if (loading)
        {
            Debug.Log("Stage4_Left");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 3, 0, dropDownChildren[9].options[dropDownChildren[9].value].text);
            if (toggleChildren[9].isOn == true)
            {
                ToggleChangedStage4_Left();
            }
        }

    }

    public void ValueChangedStage4_Center()
    {
        if (loading)
        {
            Debug.Log("Stage4_Center");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 3, 1, dropDownChildren[10].options[dropDownChildren[10].value].text);
            if (toggleChildren[10].isOn == true)
            {
                ToggleChangedStage4_Center();
            }
        }

    }

    public void ValueChangedStage4_Right()
    {
        if (loading)
        {
            Debug.Log("Stage4_Right");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 3, 2, dropDownChildren[11].options[dropDownChildren[11].value].text);
            if (toggleChildren[11].isOn == true)
            {
                ToggleChangedStage4_Right();
            }
        }

    }

    /// <summary>
    /// With a = 3, the left controls are number 9.
    /// </summary>
    public void ToggleChangedStage4_Left()
    {
        int a = 3;

        //第1引数は今が何ダン目なのか、2引数が左上かどうか、3引数に変更するドロップダウンの値
        if (toggleChildren[a * 3 + 0].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 3, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 3, dropDownChildren[0 + a * 3].options[dropDownChildren[0 + a * 3].value].text);
        }

    }

    public void ToggleChangedStage4_Center()
    {
        int a = 3;
        if (toggleChildren[1 + a * 3].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 4, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 4, dropDownChildren[1 + a * 3].options[dropDownChildren[1 + a * 3].value].text);
        }
    }

    public void ToggleChangedStage4_Right()
    {
        int a = 3;
        if (toggleChildren[2 + a * 3].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 5, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 5, dropDownChildren[2 + a * 3].options[dropDownChildren[2 + a * 3].value].text);
        }
    }

    /// <summary>
    /// Stage index 4 uses controls 12 to 14. The scene must have at least 15 dropdowns and toggles
    /// for these handlers to find their controls.
    /// </summary>
    public void ValueChangedStage5_Left()
    {
        if (loading)
        {
            Debug.Log("Stage5_Left");
            Debug.Log("値を変えた");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 4, 0, dropDownChildren[12].options[dropDownChildren[12].value].text);
            if (toggleChildren[12].isOn == true)
            {
                ToggleChangedStage5_Left();
            }
        }

    }

    public void ValueChangedStage5_Center()
    {
        if (loading)
        {
            Debug.Log("Stage5_Center");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 4, 1, dropDownChildren[13].options[dropDownChildren[13].value].text);
            if (toggleChildren[13].isOn == true)
            {
                ToggleChangedStage5_Center();
            }
        }
    }

    public void ValueChangedStage5_Right()
    {
        if (loading)
        {
            Debug.Log("Stage5_Right");
            //CSVデータに保存
            makeSCV.GetChangesValue("3Panel", 4, 2, dropDownChildren[14].options[dropDownChildren[14].value].text);
            if (toggleChildren[14].isOn == true)
            {
                ToggleChangedStage5_Right();
            }
        }

    }

    /// <summary>
    /// With a = 4, the left controls are number 12.
    /// </summary>
    public void ToggleChangedStage5_Left()
    {
        int a = 4;

        //第1引数は今が何ダン目なのか、2引数が左上かどうか、3引数に変更するドロップダウンの値
        if (toggleChildren[a * 3 + 0].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 3, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 3, dropDownChildren[0 + a * 3].options[dropDownChildren[0 + a * 3].value].text);
        }

    }

    public void ToggleChangedStage5_Center()
    {
        int a = 4;
        if (toggleChildren[1 + a * 3].isOn == false)
        {

            makeSCV.GetChangesValue("3Panel", a, 4, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 4, dropDownChildren[1 + a * 3].options[dropDownChildren[1 + a * 3].value].text);
        }
    }

    public void ToggleChangedStage5_Right()
    {
        int a = 4;
        if (toggleChildren[2 + a * 3].isOn == false)
        {
            makeSCV.GetChangesValue("3Panel", a, 5, "");
        }
        else
        {
            makeSCV.GetChangesValue("3Panel", a, 5, dropDownChildren[2 + a * 3].options[dropDownChildren[2 + a * 3].value].text);
        }
    }

    /// <summary>
    /// The coroutine is started by its name as a string, so renaming StartRandom makes this call
    /// fail at run time, not at compile time.
    /// </summary>
    public void ClickedRamdomBtn()
    {
        selectSE.Play();
        StartCoroutine("StartRandom");

    }

    /// <summary>
    /// Puts every toggle back to off and every dropdown back to index 0, using the same helpers
    /// that infDataMatching uses.
    /// </summary>
    public void PlayerChange_ToggleAndDropdown()
    {
        for (int i = 0; i < toggleChildren.Count; i++)
        {
            toggleChildren[i].SetIsOnWithoutCallback(false);
        }
        for (int i = 0; i < dropDownChildren.Count; i++)
        {
            dropDownChildren[i].SetIsOnWithoutCallback(0);
        }
    }

    /// <summary>
    /// Copies questions by index, so Question_ThreePanels needs at least as many entries as there
    /// are input fields.
    /// </summary>
    public void PlayerChange_InputField()
    {
        for (int i = 0; i < inputFieldChildren.Count; i++)
        {
            inputFieldChildren[i].text = UseImageSelectManager.Question_ThreePanels[i];
        }
    }


    // ランダムボタンの、プログレスバーと背景をぶれさせるコルーチン


    IEnumerator StartRandom()
    {

        // A yielded IEnumerator runs as a nested coroutine, so the background is shown and the bar
        // is reset one frame before any dropdown changes.
        yield return BackgroundActive();

        //背景とバーを起動
        for (int i = 0, k = 0; i < dropDownChildren.Count; i++, k++)
        {
            // IntのrandomをつかってDropdownの値を決定
            int imageNum = Random.Range(0, count);
            // Setting value through the property fires the dropdown's change event when the index
            // actually changes, so the ValueChanged handlers can save the new choice once loading
            // is set.
            dropDownChildren[i].value = imageNum;

            // One frame per dropdown, so with 15 dropdowns the shuffle takes about 15 frames.
            yield return ProgressBarUpdate(i);
        }
        //終わったら背景をオフ
        selectingBackground.SetActive(false);

    }


    /// <summary>
    /// Shows the overlay and empties the bar, then yields one frame so both show before the loop
    /// starts.
    /// </summary>
    IEnumerator BackgroundActive()
    {

        //背景をアクティブに
        selectingBackground.SetActive(true);

        //バーを0に
        progressBarImage.fillAmount = 0;

        yield return null;

    }


    /// <summary>
    /// The bar shows how many dropdowns are already done. The 1.0f factor forces float division, so
    /// i = 3 of 15 gives 0.2 and not 0. The last step gives 14/15, so the bar never reaches full
    /// before the background is hidden.
    /// </summary>
    IEnumerator ProgressBarUpdate(int i)
    {
        // Dropdownのランダム値から、バーの変数決定
        float barFillAmount = 1.0f * i / dropDownChildren.Count;

        //バーをアップデート
        progressBarImage.fillAmount = barFillAmount;

        yield return null;
    }
}
