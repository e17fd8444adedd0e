/*
 * Fills a grid of dropdowns with the pictures and videos found in the YOUR_RESOURCES/4Panels
 * folder next to the application data folder, and passes each selection and answer toggle on to a
 * MakeSCVForUseImage builder. Awake scans the folder only once per run into static lists, so later
 * scene loads reuse the same options and only rebind the dropdowns, toggles and input fields under
 * Dropdown_Parent. A dropdown's option index is also the index into fileList and fileName.
 * Dropdown n pairs with toggle n, four of each to a stage. infDataMatching restores selections
 * from loaded rows and then sets the loading flag, which the ValueChanged handlers require before
 * they forward anything, while the random button picks an option for every dropdown behind a
 * progress overlay.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using System;
using TMPro;
using Vector2 = UnityEngine.Vector2;
using UnityEngine.Video;

public class LoadImage_4panel : MonoBehaviour
{
    //ドロップダウンや選択中シールを再生するスクリプト
    [SerializeField] private GameObject selectingBackground;
    /// <summary>
    /// Image whose fillAmount StartRandom moves from 0 toward 1 as it walks the dropdowns.
    /// </summary>
    [SerializeField] private Image progressBarImage;
    /// <summary>
    /// Played once when the random button is clicked, just before the coroutine starts.
    /// </summary>
    [SerializeField] private AudioSource selectSE;

    //影響範囲の変数
    private static List<Dropdown> dropDownChildren = new List<Dropdown>();
    /// <summary>
    /// Static like the other lists here, so its contents survive scene reloads; it is filled in
    /// hierarchy order, which makes toggle n the partner of dropdown n.
    /// </summary>
    private static List<Toggle> toggleChildren = new List<Toggle>();
    private static List<TMP_InputField> inputFieldChildren = new List<TMP_InputField>();
    /// <summary>
    /// Built once by the folder scan: entry n has fileName[n] as its text and a sprite of file n,
    /// or the video icon for clips, and the same list is given to every dropdown.
    /// </summary>
    private static List<Dropdown.OptionData> optionData = new List<Dropdown.OptionData>();
    /// <summary>
    /// Display names in the same order as fileList, with commas removed; these are the texts that
    /// loaded rows are compared against in infDataMatching.
    /// </summary>
    private static List<string> fileName = new List<string>();
    /// <summary>
    /// Scanned files sorted by name; a dropdown's selected index picks its file from here when
    /// paths are stored.
    /// </summary>
    private static List<FileInfo> fileList = new List<FileInfo>();
    /// <summary>
    /// Number of scanned files, used as the exclusive upper bound when StartRandom draws a random
    /// option; it is 0 when the folder held nothing.
    /// </summary>
    private static int count;

    /// <summary>
    /// Set at the end of the first Awake; as a static it stays true for the rest of the run, so
    /// later instances skip the folder scan.
    /// </summary>
    private static bool OnlyAwake = false;//1回だけ読み込めるように
    private static bool OnlyRead = false;

    /// <summary>
    /// fileCount, path, sprite, texture and www are scratch values that each pass of the Awake scan
    /// overwrites.
    /// </summary>
    private int fileCount;
    private string path;
    private Sprite sprite;
    private Texture2D texture;
    private WWW www;

    private float time; //デバック用

    /// <summary>
    /// Starts false in Awake and becomes true only at the end of infDataMatching; until then every
    /// ValueChanged handler returns without sending anything.
    /// </summary>
    private bool loading;   //画像をロードしている時に画像をセットしていたらmakeSCVと同期がおかしくなる

    private const int MAXSIZE = 3;

    List<string>s;

    List<string> debugString;
    private int debugInt;

    /// <summary>
    /// Maps a key to the path used as its thumbnail: the full file name for clips, the name before
    /// the first dot for pictures; Start hands it to UseImageSelectManager.Check_Thumbnail.
    /// </summary>
    private static Dictionary<string, string> thumnail_image = new Dictionary<string, string>();
    public Text Address_txt;
    /// <summary>
    /// Receives each changed cell through GetChangesValue with the tag "4Panel", a stage index and
    /// a column from 0 to 7.
    /// </summary>
    public MakeSCVForUseImage makeSCV;

    /// <summary>
    /// Replaces the texture of every video file, and is then also the marker that sends a file down
    /// the video-thumbnail route.
    /// </summary>
    public Texture2D VideoIcon;

    //クリックされたらランダムにドロップダウンを選択する
    [SerializeField] GameObject Dropdown_Parent = default;

    private static FileInfo[] info;

    /// <summary>
    /// Shows the folder path if the folder already exists. Then it either runs the one-time scan
    /// and binding, or, on later instances, only rebinds the UI lists to the new hierarchy under
    /// Dropdown_Parent.
    /// </summary>
    private void Awake()
    {
        debugString = new List<string>();
        debugInt = 0;
        // Checked before CreateDirectory below, so on a first run without the folder the path text
        // is left unset.
        if (Directory.Exists(Application.dataPath + "/../YOUR_RESOURCES/4Panels"))
        {
            DirectoryInfo folder = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/4Panels");
            string path = folder.FullName;
            Address_txt.text = "YOUR_RESOURCES_Path: " + path;
        }

        time = 0;
        loading = false;
        if (!OnlyAwake)
        {
            // CreateDirectory does nothing when the folder already exists, so the scan below
            // always has a folder to read.
            Directory.CreateDirectory(Application.dataPath + "/../YOUR_RESOURCES/4Panels");
            DirectoryInfo info = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/4Panels");
            // One GetFiles call per pattern; the results are merged and then sorted, so the
            // pattern order here has no effect on option order.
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

            // Sorting by name with string.CompareTo fixes the option order; option n, fileList[n]
            // and fileName[n] must stay aligned because later lookups index fileList and fileName
            // with a dropdown's value.
            fileList.Sort((x, y) => x.Name.CompareTo(y.Name));

            fileCount = fileList.Count;
            // Copied into the static count so StartRandom in later instances still knows how many
            // real options exist.
            count = fileCount;
            if(fileCount != 0)
            {
                for (int i = 0; i < fileCount; i++)
                {
                    string p = fileList[i].FullName;
                    path = "file://" + (fileList[i]).ToString();
                    // Takes the name with extension from the prefixed path and strips commas, so
                    // "a,b.png" becomes "ab.png".
                    fileName.Add(Path.GetFileName(path).Replace(",", ""));
                    // The texture is read right after the request is created, and the request is
                    // disposed straight after; for videos the texture is replaced below.
                    www = new WWW(path);
                    texture = www.texture;
                    www.Dispose();

                    // Only all-lower-case or all-upper-case extensions are listed, so a mixed-case
                    // one such as .Mp4 takes the picture route.
                    if (Path.GetExtension(fileList[i].FullName) == ".mp4" || Path.GetExtension(fileList[i].FullName) == ".MP4" ||
                   Path.GetExtension(fileList[i].FullName) == ".mov" || Path.GetExtension(fileList[i].FullName) == ".MOV" ||
                   Path.GetExtension(fileList[i].FullName) == ".avi" || Path.GetExtension(fileList[i].FullName) == ".AVI" ||
                   Path.GetExtension(fileList[i].FullName) == ".m4v" || Path.GetExtension(fileList[i].FullName) == ".M4V" ||
                   Path.GetExtension(fileList[i].FullName) == ".wmv" || Path.GetExtension(fileList[i].FullName) == ".WMV")
                    {
                        texture = VideoIcon;
                    }

                    // The sprite covers the whole texture with its pivot at the bottom-left
                    // corner.
                    sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);

                    // Added in loop order, which keeps option n aligned with fileName[n] and
                    // fileList[n].
                    optionData.Add(new Dropdown.OptionData(fileName[i], sprite));


                    // Videos are keyed by the full file name including the extension, and their
                    // thumbnail is a sibling image with the same base name, or the clip's own path
                    // if none exists. Pictures are keyed by the text before the first dot, for
                    // example "cat.v2.png" gives the key "cat". Of two pictures that differ only
                    // after the first dot the later one is kept.
                    if (texture == VideoIcon)
                    {
                        // Registers the part of the clip name before the first dot under the tag
                        // "4".
                        UseImageSelectManager.Add_Thumbnail("4", fileName[i].Split('.')[0]);
                        string sp = Get_Thumnail(p);
                        // Dictionary.Add throws if the key is already present, whereas the picture
                        // branch below overwrites.
                        thumnail_image.Add(Path.GetFileName(fileName[i]), sp);
                    }
                    else
                    {
                        string[] n = fileName[i].Split('.');
                        Debug.Log(n[0] + "," + path);
                        thumnail_image[n[0]] = path;
                    }
                    
                }
            }
            else
            {
                // With an empty folder a single placeholder from StreamingAssets becomes the only
                // option, so every dropdown still has option 0 and fileList[0] exists for the path
                // entries below.
                string dir = "NoImage.png";

                string path = ("file://" + Application.streamingAssetsPath + "/" + dir);
                fileList.Add(new FileInfo(Application.streamingAssetsPath + "/" + dir));
                // Here the stored name drops the extension, so the option text is "NoImage" rather
                // than a file name.
                fileName.Add(Path.GetFileNameWithoutExtension(path));
                WWW a = new WWW(path);
                texture = a.texture;
                sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                optionData.Add(new Dropdown.OptionData(Path.GetFileNameWithoutExtension(dir), sprite));
                thumnail_image.Add(Path.GetFileNameWithoutExtension(path), path);
            }

            // GetComponentsInChildren includes Dropdown_Parent itself, skips inactive children and
            // returns components in hierarchy order; that order decides which dropdown is index 0,
            // 1, 2 and so on, which the stage handlers rely on.
            foreach (Transform transform in Dropdown_Parent.GetComponentsInChildren<Transform>())
            {

                // Because of the else-if chain, an object carrying several of these components
                // goes only into the first matching list.
                if (transform.GetComponent<Dropdown>() != null)
                {
                    // Clearing first keeps options from stacking up if the dropdown already had
                    // some.
                    transform.GetComponent<Dropdown>().ClearOptions();

                    dropDownChildren.Add(transform.GetComponent<Dropdown>());
                    // Every dropdown gets the same optionData list, so all of them share one
                    // option order.
                    transform.GetComponent<Dropdown>().AddOptions(optionData);
                    debugString.Add(transform.GetComponent<Dropdown>().captionText.text);

                    // Each dropdown also gets a starting path and name for file 0.
                    // FourPanelImages_Path and UseImageName_FourPanels then hold one entry per
                    // dropdown, indexed like dropDownChildren, and infDataMatching overwrites them
                    // by that index.
                    UseImageSelectManager.FourPanelImages_Path.Add("file://" + (fileList[0]).ToString());
                    UseImageSelectManager.UseImageName_FourPanels.Add(fileName[0]);
                }
                else if (transform.GetComponent<Toggle>() != null)
                {
                    toggleChildren.Add(transform.GetComponent<Toggle>());
                }
                else if(transform.GetComponent<TMP_InputField>() != null)
                {
                    inputFieldChildren.Add(transform.GetComponent<TMP_InputField>());
                }
            }


            OnlyAwake = true;
        }
        else if(OnlyAwake)
        {
            Debug.Log("入った");
            // The new scene holds fresh UI objects, so the static lists are emptied and refilled;
            // the manager's path and name lists are not extended here and keep the entries from
            // the first scan.
            dropDownChildren.Clear();
            toggleChildren.Clear();
            inputFieldChildren.Clear();
            foreach (Transform transform in Dropdown_Parent.GetComponentsInChildren<Transform>())
            {

                if (transform.GetComponent<Dropdown>() != null)
                {
                    transform.GetComponent<Dropdown>().ClearOptions();

                    dropDownChildren.Add(transform.GetComponent<Dropdown>());
                    transform.GetComponent<Dropdown>().AddOptions(optionData);
                    debugString.Add(transform.GetComponent<Dropdown>().captionText.text);
                }
                else if (transform.GetComponent<Toggle>() != null)
                {
                    toggleChildren.Add(transform.GetComponent<Toggle>());
                }
                else if (transform.GetComponent<TMP_InputField>() != null)
                {
                    inputFieldChildren.Add(transform.GetComponent<TMP_InputField>());
                }
            }
        }

    }

    /// <summary>
    /// Runs after every Awake in the scene, so the thumbnail map is complete when it is handed
    /// over.
    /// </summary>
    void Start()
    {
        UseImageSelectManager.Check_Thumbnail("4", thumnail_image);
    }

    void Update()
    {
    }

    /// <summary>
    /// Looks in the clip's own folder for a picture with the same base name and returns the first
    /// one Directory.GetFiles lists, or else the clip path itself; for example, "dir/clip.mp4" with
    /// "clip.jpg" beside it gives "dir/clip.jpg".
    /// </summary>
    private string Get_Thumnail(string file_path)
    {
        //遅いかもしれない
        string dir = Path.GetDirectoryName(file_path);
        string file = Path.GetFileName(file_path);
        string[] files = Directory.GetFiles(dir);
        string[] Extensions = { ".png", ".jpeg", ".jpg", ".gif", ".bmp" };
        foreach (var v in files)
        {
            // Extensions.Contains compares exactly, so an upper-case .PNG beside the clip is not
            // taken.
            if (Extensions.Contains(Path.GetExtension(v)) && Path.GetFileNameWithoutExtension(file) == Path.GetFileNameWithoutExtension(v))
            {
                return v;
            }
        }
        return file_path;
    }

    /// <summary>
    /// Appends the selected text of every dropdown to ImageName_FourPanels and adds four empty
    /// strings after each group of four, so each stage becomes eight entries: four selections and
    /// four blank answer columns. With 8 dropdowns that is 16 entries, placed after anything
    /// already in the list.
    /// </summary>
    private void SendCSV()
    {
        for (int i = 0; i < dropDownChildren.Count; i++)
        {
            UseImageSelectManager.ImageName_FourPanels.Add(dropDownChildren[i].options[dropDownChildren[i].value].text);
            if (i % 4 == 3)
            {
                for (int j = 0; j < 4; j++)
                {
                    UseImageSelectManager.ImageName_FourPanels.Add("");
                }
            }
        }
        // Passes the whole list to the CSV builder as panel type Panel04.
        makeSCV.WakeUpMakingCSV(MakeSCVForUseImage.PanelNumber.Panel04, UseImageSelectManager.ImageName_FourPanels);
    }

    /// <summary>
    /// Restores the UI from loaded rows, one row per stage: columns 0 to 3 select options in four
    /// dropdowns, and columns 4 to 7 set the toggles of those same four. dropdownNum advances once
    /// per selection column and, through the decrement below and the increment at the loop end,
    /// stays put during answer columns. allNum counts answer columns within the row and indexes
    /// CorrectImageName_FourPanels[i].
    /// </summary>
    public void infDataMatching(List<List<string>>infData)
    {
        int dropdownNum = 0;
        debugInt++;
        int allNum = 0;
        for (int i = 0; i < infData.Count; i++)
        {
            for(int j = 0; j < infData[i].Count; j++)
            {
                // Trace for row 0: after columns 0 to 3 dropdownNum is 4. Column 4 drops it to 3,
                // so dropdownNum - 3 is dropdown 0, and the loop end brings it back to 4. Column 7
                // reaches dropdown 3 the same way, and row 1 then starts at dropdown 4.
                if (j >= 4)
                {
                    dropdownNum--;
                    //一致する画像番号もしくは空白なら
                    switch (j)
                    {
                        case 4:
                            // An answer matches only when it equals the text of the option now
                            // selected in that dropdown, which columns 0 to 3 set just before.
                            if (infData[i][j] == dropDownChildren[dropdownNum - 3].options[dropDownChildren[dropdownNum - 3].value].text)
                            {
                                toggleChildren[dropdownNum - 3].SetIsOnWithoutCallback(true);

                                Debug.Log("ひだりはいる");
                                Debug.Log("infData[" + i + "][" + j + "] : " + infData[i][j]);
                                Debug.Log("dropDownChildren[dropdownNum - 3].options[dropDownChildren[dropdownNum - 3].value].text : " + dropDownChildren[dropdownNum - 3].options[dropDownChildren[dropdownNum - 3].value].text);

                                UseImageSelectManager.CorrectImageName_FourPanels[i][allNum] = infData[i][j];
                            }
                            else
                            {
                                // Setting isOn directly raises the toggle's onValueChanged
                                // listeners.
                                toggleChildren[dropdownNum - 3].isOn = false;
                            }
                            // An empty answer cell is recorded as empty even though it matched no
                            // selection.
                            if(infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FourPanels[i][allNum] = infData[i][j];
                            }

                            break;
                        case 5:
                            if (infData[i][j] == dropDownChildren[dropdownNum - 2].options[dropDownChildren[dropdownNum - 2].value].text)
                            {
                                toggleChildren[dropdownNum - 2].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");

                                UseImageSelectManager.CorrectImageName_FourPanels[i][allNum] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[dropdownNum - 2].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FourPanels[i][allNum] = infData[i][j];
                            }
                            Debug.Log("infData[" + i + "][" + j + "] : " + infData[i][j]);
                            break;
                        case 6:
                            if (infData[i][j] == dropDownChildren[dropdownNum - 1].options[dropDownChildren[dropdownNum - 1].value].text)
                            {
                                toggleChildren[dropdownNum - 1].SetIsOnWithoutCallback(true);
                                Debug.Log("まんなかはいる");

                                UseImageSelectManager.CorrectImageName_FourPanels[i][allNum] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[dropdownNum - 1].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FourPanels[i][allNum] = infData[i][j];
                            }
                            Debug.Log("infData[" + i + "][" + j + "] : " + infData[i][j]);
                            break;
                        case 7:
                            if (infData[i][j] == dropDownChildren[dropdownNum].options[dropDownChildren[dropdownNum].value].text)
                            {
                                toggleChildren[dropdownNum].SetIsOnWithoutCallback(true);
                                Debug.Log("みぎはいる");

                                UseImageSelectManager.CorrectImageName_FourPanels[i][allNum] = infData[i][j];
                            }
                            else
                            {
                                toggleChildren[dropdownNum].isOn = false;
                            }
                            if (infData[i][j] == "")
                            {
                                UseImageSelectManager.CorrectImageName_FourPanels[i][allNum] = infData[i][j];
                            }

                            Debug.Log("infData[" + i + "][" + j + "] : " + infData[i][j]);
                            break;
                    }
                    // Counted for every column from 4 on, so column 5 writes index 1 of the row,
                    // column 6 index 2, and so on.
                    allNum++;
                }
                else
                {
                    bool flag = false;
                    // There is no break, so when several options share the text, the last one
                    // found is the one left selected.
                    for (int k = 0; k < optionData.Count; k++)
                    {
                        //ドロップダウンでマッチしてたらはいる。
                        if (infData[i][j] == optionData[k].text)
                        {
                            Debug.Log("infData[" + i + "][" + j + "]: " + infData[i][j]);
                            Debug.Log("optionData[" + k + "]: " + optionData[k].text);
                            dropDownChildren[dropdownNum].SetIsOnWithoutCallback(k);

                            // The path and name come from the dropdown's value, relying on the
                            // option index being equal to the fileList and fileName index.
                            UseImageSelectManager.FourPanelImages_Path[dropdownNum] = "file://" + (fileList[dropDownChildren[dropdownNum].value]).ToString();
                            UseImageSelectManager.UseImageName_FourPanels[dropdownNum] = fileName[dropDownChildren[dropdownNum].value];
                            flag = true;
                        }
                    }

                    //どこにもマッチしてなかったら、空っぽいのを入れる。
                    if(flag == false)
                    {
                        // A name that matches no option falls back to option 0, which is the first
                        // file by name or the placeholder.
                        dropDownChildren[dropdownNum].SetIsOnWithoutCallback(0);

                        UseImageSelectManager.FourPanelImages_Path[dropdownNum] = "file://" + (fileList[dropDownChildren[dropdownNum].value]).ToString();
                        UseImageSelectManager.UseImageName_FourPanels[dropdownNum] = fileName[dropDownChildren[dropdownNum].value];
                    }
                }
                dropdownNum++;
            }
               
            // Reset for each row so that CorrectImageName_FourPanels[i] is indexed from 0 for
            // every stage.
            allNum = 0;

        }
        // From here on the ValueChanged handlers forward changes to makeSCV.
        loading = true;
        Debug.Log("4Panel Loading Conplete.");
    }

    /// <summary>
    /// Panel 1 handler. Column 0 is sent with the selected text, then the correct-answer column
    /// when the toggle is on.
    /// </summary>
    public void ValueChangedStage1_1()
    {
        // Stage s uses dropdown and toggle indices 4s to 4s + 3; for stage 0 that is 0 to 3, the
        // same formula the later handlers write out.
        int stage = 0;
        Debug.Log("きた");
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel",stage, 0, dropDownChildren[0].options[dropDownChildren[0].value].text);
            // With the toggle on, the answer column is sent again as well, so it follows the new
            // selection instead of keeping the old text.
            if (toggleChildren[0].isOn == true)
            {
                ToggleChangedStage1_1();
                Debug.Log("トグルがオン");
            }
        }
    }
    /// <summary>
    /// Sends column 1 from dropdown 1, then refreshes answer column 5 if toggle 1 is on.
    /// </summary>
    public void ValueChangedStage1_2()
    {
        int stage = 0;
        if (loading)
        {

            Debug.Log("なんで2回も来るの: " + dropDownChildren[1].options[dropDownChildren[1].value].text);
            makeSCV.GetChangesValue("4Panel", stage, 1, dropDownChildren[1].options[dropDownChildren[1].value].text);
            if (toggleChildren[1].isOn == true)
            {
                ToggleChangedStage1_2();
            }
        }
    }
    public void ValueChangedStage1_3()
    {
        int stage = 0;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 2, dropDownChildren[2].options[dropDownChildren[2].value].text);
            if (toggleChildren[2].isOn == true)
            {
                ToggleChangedStage1_3();
            }
        }
    }
    public void ValueChangedStage1_4()
    {
        int stage = 0;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 3, dropDownChildren[3].options[dropDownChildren[3].value].text);
            if (toggleChildren[3].isOn == true)
            {
                ToggleChangedStage1_4();
            }
        }
    }
    /// <summary>
    /// Not gated by loading: it writes column 4 of stage 0, empty when toggle 0 is off and the
    /// current text of dropdown 0 when it is on. Column 4 + k belongs to panel k in every stage.
    /// </summary>
    public void ToggleChangedStage1_1()
    {
        int stage = 0;
        int num = 4 ;//パネル１から数えて４番目の正解情報を表す　→　０は空白テキストを書き込む。　１から数えて４の時は４番目のパネルの画像情報
        if (!toggleChildren[stage * 4].isOn)//待合画像を消す場合ですよ
        {
            Debug.Log("トグルオフなのでmakeSCVに空白送る");
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            Debug.Log("トグルオンなのでmakeSCVに文字送る");
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[stage * 4].options[dropDownChildren[stage * 4].value].text);
        }
    }
    /// <summary>
    /// Column 5 for the second panel of stage 0; the index 1 + stage * 4 is 1 here.
    /// </summary>
    public void ToggleChangedStage1_2()
    {
        int stage = 0;
        int num = 5;
        if (!toggleChildren[1 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[1 + stage * 4].options[dropDownChildren[1 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage1_3()
    {
        int stage = 0;
        int num = 6;
        if (!toggleChildren[2 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[2 + stage * 4].options[dropDownChildren[2 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage1_4()
    {
        int stage = 0;
        int num = 7;
        if (!toggleChildren[3 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[3 + stage * 4].options[dropDownChildren[3 + stage * 4].value].text);
        }
    }
    ///////////ここから二つ目

    public void ValueChangedStage2_1()
    {
        // In the stage 1 block, index 0 + stage * 4 is 4, so this handler sends dropdown 4 and
        // checks toggle 4 for column 0 of stage 1.
        int stage = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 0, dropDownChildren[0 + stage * 4].options[dropDownChildren[0 + stage * 4].value].text);
            if (toggleChildren[0 + stage * 4].isOn == true)
            {
                ToggleChangedStage2_1();
            }
        }
    }
    public void ValueChangedStage2_2()
    {
        int stage = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 1, dropDownChildren[1 + stage * 4].options[dropDownChildren[1 + stage * 4].value].text);
            if (toggleChildren[1 + stage * 4].isOn == true)
            {
                ToggleChangedStage2_2();
            }
        }
    }
    public void ValueChangedStage2_3()
    {
        int stage = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 2, dropDownChildren[2 + stage * 4].options[dropDownChildren[2 + stage * 4].value].text);
            if (toggleChildren[2 + stage * 4].isOn == true)
            {
                ToggleChangedStage2_3();
            }
        }
    }
    public void ValueChangedStage2_4()
    {
        int stage = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 3, dropDownChildren[3 + stage * 4].options[dropDownChildren[3 + stage * 4].value].text);
            if (toggleChildren[3 + stage * 4].isOn == true)
            {
                ToggleChangedStage2_4();
            }
        }
    }
    public void ToggleChangedStage2_1()
    {
        // Answer column 4 of stage 1 comes from toggle 4 and dropdown 4.
        int stage = 1;
        int num = 4;
        if (!toggleChildren[0 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[0 + stage * 4].options[dropDownChildren[0 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage2_2()
    {
        int stage = 1;
        int num = 5;
        if (!toggleChildren[1 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[1 + stage * 4].options[dropDownChildren[1 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage2_3()
    {
        int stage = 1;
        int num = 6;
        if (!toggleChildren[2 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[2 + stage * 4].options[dropDownChildren[2 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage2_4()
    {
        int stage = 1;
        int num = 7;
        if (!toggleChildren[3 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[3 + stage * 4].options[dropDownChildren[3 + stage * 4].value].text);
        }
    }
    /////////ここから三つ目

    public void ValueChangedStage3_1()
    {
        // Stage 2 covers dropdowns 8 to 11, so these handlers need at least 12 dropdowns and
        // toggles in the lists, or the index is out of range.
        int stage = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 0, dropDownChildren[0 + stage * 4].options[dropDownChildren[0 + stage * 4].value].text);
            if (toggleChildren[0 + stage * 4].isOn == true)
            {
                ToggleChangedStage3_1();
            }
        }
    }
    public void ValueChangedStage3_2()
    {
        int stage = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 1, dropDownChildren[1 + stage * 4].options[dropDownChildren[1 + stage * 4].value].text);
            if (toggleChildren[1 + stage * 4].isOn == true)
            {
                ToggleChangedStage3_2();
            }
        }
    }
    public void ValueChangedStage3_3()
    {
        int stage = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 2, dropDownChildren[2 + stage * 4].options[dropDownChildren[2 + stage * 4].value].text);
            if (toggleChildren[2 + stage * 4].isOn == true)
            {
                ToggleChangedStage3_3();
            }
        }
    }
    public void ValueChangedStage3_4()
    {
        int stage = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 3, dropDownChildren[3 + stage * 4].options[dropDownChildren[3 + stage * 4].value].text);
            if (toggleChildren[3 + stage * 4].isOn == true)
            {
                ToggleChangedStage3_4();
            }
        }
    }
    public void ToggleChangedStage3_1()
    {
        int stage = 2;
        int num = 4;
        if (!toggleChildren[0 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[0 + stage * 4].options[dropDownChildren[0 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage3_2()
    {
        int stage = 2;
        int num = 5;
        if (!toggleChildren[1 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[1 + stage * 4].options[dropDownChildren[1 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage3_3()
    {
        int stage = 2;
        int num = 6;
        if (!toggleChildren[2 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[2 + stage * 4].options[dropDownChildren[2 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage3_4()
    {
        int stage = 2;
        int num = 7;
        if (!toggleChildren[3 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[3 + stage * 4].options[dropDownChildren[3 + stage * 4].value].text);
        }
    }

    //////////ここから4番目

    public void ValueChangedStage4_1()
    {
        // Stage 3 covers dropdowns and toggles 12 to 15.
        int stage = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 0, dropDownChildren[0 + stage * 4].options[dropDownChildren[0 + stage * 4].value].text);
            if (toggleChildren[0 + stage * 4].isOn == true)
            {
                ToggleChangedStage4_1();
            }
        }
    }
    public void ValueChangedStage4_2()
    {
        int stage = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 1, dropDownChildren[1 + stage * 4].options[dropDownChildren[1 + stage * 4].value].text);
            if (toggleChildren[1 + stage * 4].isOn == true)
            {
                ToggleChangedStage4_2();
            }
        }
    }
    public void ValueChangedStage4_3()
    {
        int stage = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 2, dropDownChildren[2 + stage * 4].options[dropDownChildren[2 + stage * 4].value].text);
            if (toggleChildren[2 + stage * 4].isOn == true)
            {
                ToggleChangedStage4_3();
            }
        }
    }
    public void ValueChangedStage4_4()
    {
        int stage = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 3, dropDownChildren[3 + stage * 4].options[dropDownChildren[3 + stage * 4].value].text);
            if (toggleChildren[3 + stage * 4].isOn == true)
            {
                ToggleChangedStage4_4();
            }
        }
    }
    public void ToggleChangedStage4_1()
    {
        // Same rule as the other answer handlers, here for dropdown 12: off sends an empty string,
        // on sends the selected option text.
        int stage = 3;
        int num = 4;
        if (!toggleChildren[0 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[0 + stage * 4].options[dropDownChildren[0 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage4_2()
    {
        int stage = 3;
        int num = 5;
        if (!toggleChildren[1 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[1 + stage * 4].options[dropDownChildren[1 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage4_3()
    {
        int stage = 3;
        int num = 6;
        if (!toggleChildren[2 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[2 + stage * 4].options[dropDownChildren[2 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage4_4()
    {
        int stage = 3;
        int num = 7;
        if (!toggleChildren[3 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[3 + stage * 4].options[dropDownChildren[3 + stage * 4].value].text);
        }
    }
    ////////////ここから5番目

    public void ValueChangedStage5_1()
    {
        // Stage 4 covers dropdowns and toggles 16 to 19, the last group with named handlers;
        // SendCSV and StartRandom have no such limit and walk every dropdown.
        int stage = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 0, dropDownChildren[0 + stage * 4].options[dropDownChildren[0 + stage * 4].value].text);
            if (toggleChildren[0 + stage * 4].isOn == true)
            {
                ToggleChangedStage5_1();
            }
        }
    }
    public void ValueChangedStage5_2()
    {
        int stage = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 1, dropDownChildren[1 + stage * 4].options[dropDownChildren[1 + stage * 4].value].text);
            if (toggleChildren[1 + stage * 4].isOn == true)
            {
                ToggleChangedStage5_2();
            }
        }
    }
    public void ValueChangedStage5_3()
    {
        int stage = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 2, dropDownChildren[2 + stage * 4].options[dropDownChildren[2 + stage * 4].value].text);
            if (toggleChildren[2 + stage * 4].isOn == true)
            {
                ToggleChangedStage5_3();
            }
        }
    }
    public void ValueChangedStage5_4()
    {
        int stage = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("4Panel", stage, 3, dropDownChildren[3 + stage * 4].options[dropDownChildren[3 + stage * 4].value].text);
            if (toggleChildren[3 + stage * 4].isOn == true)
            {
                ToggleChangedStage5_4();
            }
        }
    }
    public void ToggleChangedStage5_1()
    {
        int stage = 4;
        int num = 4;
        if (!toggleChildren[0 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[0 + stage * 4].options[dropDownChildren[0 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage5_2()
    {
        int stage = 4;
        int num = 5;
        if (!toggleChildren[1 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[1 + stage * 4].options[dropDownChildren[1 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage5_3()
    {
        int stage = 4;
        int num = 6;
        if (!toggleChildren[2 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[2 + stage * 4].options[dropDownChildren[2 + stage * 4].value].text);
        }
    }
    public void ToggleChangedStage5_4()
    {
        // Column 7 of stage 4 reads toggle 19 and dropdown 19, the highest indices any handler
        // uses.
        int stage = 4;
        int num = 7;
        if (!toggleChildren[3 + stage * 4].isOn)//待合画像を消す場合ですよ
        {
            makeSCV.GetChangesValue("4Panel", stage, num, "");
        }
        else
        {
            makeSCV.GetChangesValue("4Panel", stage, num, dropDownChildren[3 + stage * 4].options[dropDownChildren[3 + stage * 4].value].text);
        }
    }

    /// <summary>
    /// Starts StartRandom by its name as a string, so the string must match the coroutine's method
    /// name.
    /// </summary>
    public void ClickedRamdomBtn()
    {
        selectSE.Play();
        StartCoroutine("StartRandom");
    }

    /// <summary>
    /// Turns every toggle off and returns every dropdown to option 0 through
    /// SetIsOnWithoutCallback.
    /// </summary>
    public void PlayerChange_ToggleAndDropdown()
    {
        for(int i = 0; i < toggleChildren.Count; i++)
        {
            toggleChildren[i].SetIsOnWithoutCallback(false);
        }
        for(int i = 0; i < dropDownChildren.Count; i++)
        {
            dropDownChildren[i].SetIsOnWithoutCallback(0);
        }
    }
    /// <summary>
    /// Copies question n into input field n; Question_FourPanels needs at least as many entries as
    /// there are input fields.
    /// </summary>
    public void PlayerChange_InputField()
    {
        for (int i = 0; i < inputFieldChildren.Count; i++)
        {
            inputFieldChildren[i].text = UseImageSelectManager.Question_FourPanels[i];
        }
    }

    /// <summary>
    /// Shows the overlay, then gives each dropdown a random option, waiting one frame per dropdown
    /// so the bar can redraw, and finally hides the overlay.
    /// </summary>
    IEnumerator StartRandom()
    {
        yield return BackgroundActive();
        int num = 0;
        for (int i = 0; i < dropDownChildren.Count; i++)
        {
            // Integer Random.Range excludes its upper bound, so the result runs from 0 to count -
            // 1; with count 0 it returns 0, the placeholder option.
            int RandomInt = UnityEngine.Random.Range(0, count);
            // Assigning Dropdown.value raises onValueChanged when the value changes, so the
            // ValueChanged handlers run and, once loading is set, send the new pick on.
            dropDownChildren[num].value = RandomInt;
            num++;
            yield return ProgressBarUpdate(i);
        }
        selectingBackground.SetActive(false);
    }

    IEnumerator BackgroundActive()
    {
        // The fill is reset here so a second run starts from an empty bar.
        selectingBackground.SetActive(true);
        progressBarImage.fillAmount = 0;
        yield return null;
    }

    IEnumerator ProgressBarUpdate(int i)
    {
        // The fill is i / Count, computed in float through the 1.0f factor; with 20 dropdowns the
        // last step shows 19/20 = 0.95 before the overlay hides, so the bar never shows full.
        float progress = 1.0f * i / dropDownChildren.Count;
        progressBarImage.fillAmount = progress;
        yield return null;
    }
}
