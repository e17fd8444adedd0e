/*
 * Builds a grid of file pickers for image panels. On the first Awake of a session it scans a
 * YOUR_RESOURCES/9Panels folder next to the data folder for image and video files. Each file
 * becomes a dropdown option with a thumbnail sprite, and all videos share VideoIcon; the results
 * are kept in static lists that outlive later scene loads. Awake then walks the descendants of
 * Dropdown_Parent and collects Dropdowns, Toggles and TMP input fields in hierarchy order, so the
 * handlers reach each control at index stage*9+panel. infDataMatching applies saved rows of
 * eighteen names per stage (nine picks, then nine answers) and then sets loading, which every
 * ValueChanged handler needs before it forwards edits to makeSCV.GetChangesValue using the same
 * column layout. A random button gives every dropdown a random file index while a progress bar
 * advances one frame per dropdown.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Collections.Generic;
using TMPro;

#pragma warning disable 0618

/// <summary>
/// Lives on a scene object. The Inspector has to supply Dropdown_Parent, Address_txt, makeSCV,
/// VideoIcon, selectSE, selectingBackground and progressBarImage, because the code below uses each
/// of them directly.
/// </summary>
public class LoadImage_9panel : MonoBehaviour
{
    /// <summary>
    /// Overlay shown while StartRandom runs; BackgroundActive turns it on and StartRandom turns it
    /// off after the last dropdown has been assigned.
    /// </summary>
    [SerializeField] private GameObject selectingBackground;
    /// <summary>
    /// Image whose fillAmount, between 0 and 1, shows how far randomisation has got; it is reset to
    /// 0 each time StartRandom begins.
    /// </summary>
    [SerializeField] private Image progressBarImage;
    /// <summary>
    /// Played once each time ClickedRamdomBtn runs, before the random coroutine starts.
    /// </summary>
    [SerializeField] private AudioSource selectSE;
    /// <summary>
    /// Static copy of the number of scanned files, set only in the first Awake. StartRandom uses it
    /// as the exclusive upper bound for random option indexes. It is 0 when the folder held no
    /// files, and then Random.Range(0, 0) returns 0, the NoImage option.
    /// </summary>
    private static int count;
    /// <summary>
    /// Per-instance count from the first scan; it stays 0 on later Awakes because they skip the
    /// scan.
    /// </summary>
    private int fileCount;
    /// <summary>
    /// path, sprite, texture and www are scratch values for the loading loop in Awake; each
    /// iteration overwrites them.
    /// </summary>
    private string path;
    private Sprite sprite;
    private Texture2D texture;
    private WWW www;
    private float time;
    /// <summary>
    /// The control lists are static, so they outlive this component. The first Awake fills them,
    /// and later Awakes clear and refill them from the current hierarchy. With children laid out
    /// nine per stage, index k is stage k / 9, panel k % 9; for example, index 20 is stage 2, panel
    /// 2, counting from 0.
    /// </summary>
    private static List<Dropdown> dropDownChildren = new List<Dropdown>();
    /// <summary>
    /// One Toggle per panel, matched to dropDownChildren by index. infDataMatching and every
    /// handler assume both lists share the same order and have at least as many entries as the
    /// highest index they use.
    /// </summary>
    private static List<Toggle> toggleChildren = new List<Toggle>();
    /// <summary>
    /// Input fields that PlayerChange_InputField fills from
    /// UseImageSelectManager.Question_NinePanels, matched by position.
    /// </summary>
    private static List<TMP_InputField> inputFieldChildren = new List<TMP_InputField>();
    /// <summary>
    /// Built once from the scan, one option per file in sorted order, so option j, fileList[j] and
    /// fileName[j] all describe the same file.
    /// </summary>
    private static List<Dropdown.OptionData> optionData = new List<Dropdown.OptionData>();
    /// <summary>
    /// Display names: for scanned files, the file name with its extension and with commas removed;
    /// the NoImage fallback is stored without an extension.
    /// </summary>
    private static List<string> fileName = new List<string>();
    /// <summary>
    /// Sorted scan results. Their indexes line up with optionData, which is how a dropdown's value
    /// is turned back into a file path.
    /// </summary>
    private static List<FileInfo> fileList = new List<FileInfo>();
    /// <summary>
    /// Static flag that limits the folder scan and option building to once per session; it is set
    /// at the end of the first Awake.
    /// </summary>
    private static bool OnlyAwake = false;
    private static bool OnlyRead = false;
    /// <summary>
    /// Instance flag that stays false until infDataMatching finishes. Every ValueChanged handler
    /// ignores calls while it is false, so option changes made during setup are not sent to
    /// makeSCV.
    /// </summary>
    private bool loading;
    private const int MAXSIZE = 8;
    private List<string> s;
    private List<string> debugString;
    private int debugInt;
    private static Dictionary<string, string> thumnail_image = new Dictionary<string, string>();
    /// <summary>
    /// Label that shows the resource folder's full path; it is filled only if the folder already
    /// existed when Awake began.
    /// </summary>
    public Text Address_txt;
    /// <summary>
    /// Receives every edit through GetChangesValue(group, stage, column, text). Columns 0 to 8
    /// carry a panel's picked name and columns 9 to 17 its answer name.
    /// </summary>
    public MakeSCVForUseImage makeSCV;

    /// <summary>
    /// Texture shown in place of a video's own image. Awake also compares a texture with it by
    /// reference to tell video entries from images.
    /// </summary>
    public Texture2D VideoIcon;

    /// <summary>
    /// Root whose descendants hold the panel controls; their order in the hierarchy sets each
    /// control's list index.
    /// </summary>
    [SerializeField]
    private GameObject Dropdown_Parent;

    private static FileInfo[] info;

    // Use this for initialization
    void Awake()
    {
        // debugString is rebuilt per instance and only collects each dropdown's caption text after
        // its options are set.
        debugString = new List<string>();
        debugInt = 0;
        // This check runs before CreateDirectory below, so on a run that has to create the folder
        // the address label is not updated.
        if (Directory.Exists(Application.dataPath + "/../YOUR_RESOURCES/9Panels"))
        {
            DirectoryInfo dirInfo = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/9Panels");
            String dirInfoList = dirInfo.FullName;
            Address_txt.text = "YOUR_RESOURCES_Path: " + dirInfoList;
        }
        // These instance values reset on every Awake. loading has to wait for infDataMatching even
        // when the static data is already cached.
        time = 0f;
        loading = false;
        // First Awake of the session: scan the folder, build the options and register the panel
        // controls. Later Awakes take the else branch and reuse the static data.
        if (OnlyAwake == false)
        {
            //ここがフォルダの作成
            System.IO.Directory.CreateDirectory(Application.dataPath + "/../YOUR_RESOURCES/9Panels");
            // CreateDirectory does nothing when the folder already exists, so the scan below
            // always has a directory to read.
            DirectoryInfo dir = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/9Panels");
            // Each extension is queried on its own, so the files arrive grouped by type; the sort
            // below merges them into one name order.
            fileList.AddRange(dir.GetFiles("*.png"));
            fileList.AddRange(dir.GetFiles("*.jpg"));
            fileList.AddRange(dir.GetFiles("*.jpeg"));
            fileList.AddRange(dir.GetFiles("*.bmp"));
            fileList.AddRange(dir.GetFiles("*.gif"));

            //以下追加分
            fileList.AddRange(dir.GetFiles("*.mp4"));
            fileList.AddRange(dir.GetFiles("*.mov"));
            fileList.AddRange(dir.GetFiles("*.avi"));
            fileList.AddRange(dir.GetFiles("*.m4v"));
            fileList.AddRange(dir.GetFiles("*.wmv"));

            //ソートを追加して、順序を保証する。
            fileList.Sort(delegate (FileInfo x, FileInfo y) { return x.Name.CompareTo(y.Name); });
            fileCount = fileList.Count;
            // count keeps the scan size for StartRandom, including after this component has been
            // destroyed.
            count = fileCount;
            // With no files, a single NoImage.png from StreamingAssets becomes the only option.
            // Every dropdown then still has an option 0, and fileList[0] exists for the default
            // paths registered below.
            if (fileCount == 0)
            {
                //NoImage.pngをStreamingAssetの部分から読み込ませるコードを追加

                //Dropdownに入るリストをストリーミングアセット前提で作ってみる
                String noImagepath = "NoImage.png";

                //最初にオプションデータリストを作って、そこからstreamingassetsにアクセスして作るように変えてみる
                String streamingpath = "file://" + Application.streamingAssetsPath + "/" + noImagepath;
                // A FileInfo is added so that fileList[0] resolves to the fallback image wherever
                // a dropdown value is turned into a path.
                fileList.Add(new FileInfo(Application.streamingAssetsPath + "/" + noImagepath));
                fileName.Add(Path.GetFileNameWithoutExtension(streamingpath));
                WWW noImageWww = new WWW(streamingpath);
                texture = noImageWww.texture;
                // The sprite covers the whole texture, with its pivot at the bottom-left corner
                // (Vector2.zero).
                sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                optionData.Add(new Dropdown.OptionData(Path.GetFileNameWithoutExtension(noImagepath), sprite));
                // On this path the key is "NoImage" with no extension, and it is the only
                // thumbnail entry written.
                thumnail_image.Add(Path.GetFileNameWithoutExtension(streamingpath), streamingpath);
            }
            else
            {
                // One pass per sorted file builds its display name, option sprite and thumbnail
                // entry, all at the same index i.
                for (int i = 0; i < fileCount; i++)
                {
                    path = "file://" + fileList[i];
                    // Commas are removed from the display name; for example, "a,b.png" becomes
                    // "ab.png". This text is what the dropdown options show and what makeSCV
                    // receives.
                    fileName.Add(Path.GetFileName(path).Replace(",", ""));
                    www = new WWW(path);
                    texture = www.texture;
                    // The texture is kept after Dispose and is either used for the sprite or
                    // replaced by VideoIcon below.
                    www.Dispose();
                    // The match is case-sensitive: only all-lowercase or all-uppercase video
                    // extensions get VideoIcon. A file such as "clip.Mp4" keeps whatever texture
                    // WWW produced.
                    switch (System.IO.Path.GetExtension(fileList[i].FullName))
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

                    // The sprite spans the full texture, so for a video it takes the size of
                    // VideoIcon.
                    sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                    optionData.Add(new Dropdown.OptionData(fileName[i], sprite));
                    // The reference comparison with VideoIcon identifies videos. Videos go to
                    // Add_Thumbnail with group "9" and the name up to the first dot, while still
                    // images go into thumnail_image.
                    if (texture == VideoIcon)
                    {
                        UseImageSelectManager.Add_Thumbnail("9", fileName[i].Split('.')[0]);
                    }
                    else
                    {
                        // Split('.')[0] keeps the text before the first dot, so "cat.small.png" is
                        // stored under "cat".
                        string[] FileNames_Values = fileName[i].Split('.');
                        thumnail_image[FileNames_Values[0]] = path;
                    }
                }
            }

            // GetComponentsInChildren<Transform> returns the parent first and then its descendants
            // depth-first, skipping inactive objects by default, so list order follows the
            // hierarchy.
            foreach (Transform child in Dropdown_Parent.GetComponentsInChildren<Transform>())
            {
                //なぜ、<Dropdown>をとるのを一番上にすると、<TMP_InputField>は取らなくなるのか
                if (child.GetComponent<Dropdown>() != null)
                {
                    // Existing options are cleared so that each dropdown ends up with exactly the
                    // scanned options, in the same order as fileList.
                    child.GetComponent<Dropdown>().ClearOptions();
                    dropDownChildren.Add(child.GetComponent<Dropdown>());
                    child.GetComponent<Dropdown>().AddOptions(optionData);
                    debugString.Add(child.GetComponent<Dropdown>().captionText.text);

                    // Each dropdown appends one default path and name, taken from the first sorted
                    // file, so the manager's lists gain an entry at the same index as
                    // dropDownChildren. infDataMatching later overwrites these entries by index.
                    UseImageSelectManager.NinePanelImages_Path.Add("file://" + fileList[0]);
                    UseImageSelectManager.UseImageName_NinePanels.Add(fileName[0]);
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

            // From now on, Awake only re-registers controls and reuses the cached options, names
            // and files.
            OnlyAwake = true;
        }
        //初回プレイ以降の時の処理
        else if (OnlyAwake == true)
        {
            Debug.Log("入った");
            //リストを空にする処理
            dropDownChildren.Clear();
            toggleChildren.Clear();
            inputFieldChildren.Clear();

            // Same walk as the first pass, but the manager's path and name lists are left alone;
            // their entries from the first pass keep serving the same indexes.
            foreach (Transform child in Dropdown_Parent.GetComponentsInChildren<Transform>())
            {
                //なぜ、<Dropdown>をとるのを一番上にすると、<TMP_InputField>は取らなくなるのか
                if (child.GetComponent<Dropdown>() != null)
                {
                    // Options come from the cached optionData, so files added to the folder after
                    // the first scan are not listed here.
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

    /// <summary>
    /// Unity runs Start after Awake, so the name-to-URL map is complete when it is handed to
    /// Check_Thumbnail under group "9".
    /// </summary>
    void Start()
    {
        //サムネイルの更新チェック
        UseImageSelectManager.Check_Thumbnail("9", thumnail_image);
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Applies saved data with one row per stage: entries 0 to 8 name the picked file for the
    /// stage's nine panels, and entries 9 to 17 name the answer for the same panels. UIcount walks
    /// the flat control lists across rows without being reset, so row n reaches controls n*9 to
    /// n*9+8. Each row needs nine matching dropdowns, toggles and manager entries, and
    /// CorrectImageName_NinePanels[n] needs at least nine slots.
    /// </summary>
    public void infDataMatching(List<List<string>> infData)
    {
        int UIcount = 0;
        debugInt++;
        //ドロップダウンのすべてのindexの値を調べて、fileNameとマッチングさせる
        int count = 0;
        for (int n = 0; n < infData.Count; n++)
        {
            for (int i = 0; i < infData[n].Count; i++)
            {
                // Answer entries. UIcount equals n*9+9 between these entries and is decremented to
                // n*9+8 inside the switch, so case i reaches panel n*9 + (i - 9). Trace for row 0:
                // at i = 9, UIcount - 8 = 0; at i = 17, UIcount itself is 8.
                if (i >= 9)
                {
                    UIcount--;
                    switch (i)
                    {
                        case 9:
                            // Panel 0 of the row. A saved answer equal to the panel's current
                            // option text turns the toggle on and records the name as that panel's
                            // answer; any other value turns the toggle off.
                            if (infData[n][i] == dropDownChildren[UIcount - 8].options[dropDownChildren[UIcount - 8].value].text)
                            {
                                toggleChildren[UIcount - 8].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                // count equals i - 9 here, so case 9 writes slot 0 of row n.
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            else
                            {
                                // Setting isOn directly goes through the Toggle's normal setter,
                                // which in Unity notifies onValueChanged listeners when the state
                                // changes.
                                toggleChildren[UIcount - 8].isOn = false;
                            }

                            // An empty saved answer is recorded as an empty string in the panel's
                            // slot.
                            if (infData[n][i] == "")
                            {
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            break;
                        case 10:
                            // Panel 1: with UIcount at n*9+8, UIcount - 7 gives n*9+1; on a match,
                            // answer slot 1 is written.
                            if (infData[n][i] == dropDownChildren[UIcount - 7].options[dropDownChildren[UIcount - 7].value].text)
                            {
                                toggleChildren[UIcount - 7].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            else
                            {
                                toggleChildren[UIcount - 7].isOn = false;
                            }

                            if (infData[n][i] == "")
                            {
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            break;
                        case 11:
                            // Panel 2: UIcount - 6 gives n*9+2, and the same match, toggle and
                            // empty-answer rules apply.
                            if (infData[n][i] == dropDownChildren[UIcount - 6].options[dropDownChildren[UIcount - 6].value].text)
                            {
                                toggleChildren[UIcount - 6].SetIsOnWithoutCallback(true);
                                Debug.Log("まんなかはいる");
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            else
                            {
                                toggleChildren[UIcount - 6].isOn = false;
                            }

                            if (infData[n][i] == "")
                            {
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            break;
                        case 12:
                            // Panel 3: UIcount - 5 gives n*9+3; for row 1 that is control 12.
                            if (infData[n][i] == dropDownChildren[UIcount - 5].options[dropDownChildren[UIcount - 5].value].text)
                            {
                                toggleChildren[UIcount - 5].SetIsOnWithoutCallback(true);
                                Debug.Log("みぎはいる");
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            else
                            {
                                toggleChildren[UIcount - 5].isOn = false;
                            }
                            if (infData[n][i] == "")
                            {
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            break;
                        case 13:
                            // Panel 4, the fifth of the row: UIcount - 4 gives n*9+4.
                            if (infData[n][i] == dropDownChildren[UIcount - 4].options[dropDownChildren[UIcount - 4].value].text)
                            {
                                toggleChildren[UIcount - 4].SetIsOnWithoutCallback(true);
                                Debug.Log("みぎはいる");
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            else
                            {
                                toggleChildren[UIcount - 4].isOn = false;
                            }

                            if (infData[n][i] == "")
                            {
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            break;
                        case 14:
                            // Panel 5: UIcount - 3 gives n*9+5, and a match writes answer slot 5.
                            if (infData[n][i] == dropDownChildren[UIcount - 3].options[dropDownChildren[UIcount - 3].value].text)
                            {
                                toggleChildren[UIcount - 3].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            else
                            {
                                toggleChildren[UIcount - 3].isOn = false;
                            }

                            if (infData[n][i] == "")
                            {
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            break;
                        case 15:
                            // Panel 6: UIcount - 2 gives n*9+6.
                            if (infData[n][i] == dropDownChildren[UIcount - 2].options[dropDownChildren[UIcount - 2].value].text)
                            {
                                toggleChildren[UIcount - 2].SetIsOnWithoutCallback(true);
                                Debug.Log("ひだりはいる");
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            else
                            {
                                toggleChildren[UIcount - 2].isOn = false;
                            }

                            if (infData[n][i] == "")
                            {
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            break;
                        case 16:
                            // Panel 7: UIcount - 1 gives n*9+7.
                            if (infData[n][i] == dropDownChildren[UIcount - 1].options[dropDownChildren[UIcount - 1].value].text)
                            {
                                toggleChildren[UIcount - 1].SetIsOnWithoutCallback(true);
                                Debug.Log("まんなかはいる");
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            else
                            {
                                toggleChildren[UIcount - 1].isOn = false;
                            }

                            if (infData[n][i] == "")
                            {
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            break;
                        case 17:
                            // Panel 8, the last of the row: UIcount itself is n*9+8, for example
                            // 44 in row 4.
                            if (infData[n][i] == dropDownChildren[UIcount].options[dropDownChildren[UIcount].value].text)
                            {
                                toggleChildren[UIcount].SetIsOnWithoutCallback(true);
                                Debug.Log("みぎはいる");
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            else
                            {
                                toggleChildren[UIcount].isOn = false;
                            }

                            if (infData[n][i] == "")
                            {
                                UseImageSelectManager.CorrectImageName_NinePanels[n][count] = infData[n][i];
                            }
                            break;
                    }

                    // Advances the answer slot in step with i, keeping slot = i - 9.
                    count++;
                }
                else
                {
                    // Pick entries: search the options for the saved name. Option texts are the
                    // display names, so a match at j also identifies fileList[j].
                    bool valueflag = false;
                    // The loop does not stop at the first hit, so if two options have the same
                    // text the last matching index wins.
                    for (int j = 0; j < optionData.Count; j++)
                    {
                        if (infData[n][i] == optionData[j].text)
                        {
                            // Selects option j on the panel's dropdown, then reads the dropdown's
                            // value back to find the file, so the stored path and name follow
                            // whatever value the dropdown holds afterwards.
                            dropDownChildren[UIcount].SetIsOnWithoutCallback(j);
                            //画像のPath,NameのGets。
                            UseImageSelectManager.NinePanelImages_Path[UIcount] = "file://" + fileList[dropDownChildren[UIcount].value];
                            UseImageSelectManager.UseImageName_NinePanels[UIcount] = fileName[dropDownChildren[UIcount].value];
                            valueflag = true;
                        }
                    }
                    // A saved name that matches no option falls back to option 0, the first sorted
                    // file or NoImage.
                    if (!valueflag)
                    {
                        dropDownChildren[UIcount].SetIsOnWithoutCallback(0);
                        UseImageSelectManager.NinePanelImages_Path[UIcount] = "file://" + fileList[dropDownChildren[UIcount].value];
                        UseImageSelectManager.UseImageName_NinePanels[UIcount] = fileName[dropDownChildren[UIcount].value];
                    }
                }
                // This increment runs for every entry; together with the decrement in the answer
                // branch, it moves UIcount forward only on pick entries.
                UIcount++;
            }
            // The answer slot starts again at 0 for the next row.
            count = 0;
        }
        // Only after every row has been applied do the ValueChanged handlers start forwarding
        // edits.
        loading = true;
        Debug.Log("9Panel Loading Conplete.");
    }

    /// <summary>
    /// Dropdown handler for stage 1, panel 1 (index 0). Once loading is set, it sends the selected
    /// option text as column 0 of stage 0; if the panel's toggle is on, it also resends the answer
    /// column so the answer follows the new pick.
    /// </summary>
    public void ValueChangedStage1_1()
    {
        int stageNum = 0;
        Debug.Log("きた");
        if (loading)
        {
            // The column is the panel's position, 0 to 8, within the stage; the Stage1 handlers
            // index the lists directly because stageNum * 9 is 0.
            makeSCV.GetChangesValue("9Panel", stageNum, 0, dropDownChildren[0].options[dropDownChildren[0].value].text);
            if (toggleChildren[0].isOn)
            {
                ToggleChangedStage1_1();
            }
        }
    }

    /// <summary>
    /// Stage 1, panel 2: index 1 in both lists, column 1, with answer column 10 refreshed when the
    /// toggle is on.
    /// </summary>
    public void ValueChangedStage1_2()
    {
        int stageNum = 0;
        if (loading)
        {
            Debug.Log("なんで2回も来るの: " + dropDownChildren[1].options[dropDownChildren[1].value].text);
            makeSCV.GetChangesValue("9Panel", stageNum, 1, dropDownChildren[1].options[dropDownChildren[1].value].text);
            if (toggleChildren[1].isOn)
            {
                ToggleChangedStage1_2();
            }
        }
    }

    /// <summary>
    /// Stage 1, panel 3: index 2 and column 2, with answer column 11 when the toggle is on.
    /// </summary>
    public void ValueChangedStage1_3()
    {
        int stageNum = 0;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 2, dropDownChildren[2].options[dropDownChildren[2].value].text);
            if (toggleChildren[2].isOn)
            {
                ToggleChangedStage1_3();
            }
        }
    }

    /// <summary>
    /// Stage 1, panel 4: index 3 and column 3; ToggleChangedStage1_4 writes column 12.
    /// </summary>
    public void ValueChangedStage1_4()
    {
        int stageNum = 0;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 3, dropDownChildren[3].options[dropDownChildren[3].value].text);
            if (toggleChildren[3].isOn)
            {
                ToggleChangedStage1_4();
            }
        }
    }

    /// <summary>
    /// Stage 1, panel 5: index 4 and column 4; the answer column is 13.
    /// </summary>
    public void ValueChangedStage1_5()
    {
        int stageNum = 0;
        Debug.Log("きた");
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 4, dropDownChildren[4].options[dropDownChildren[4].value].text);
            if (toggleChildren[4].isOn)
            {
                ToggleChangedStage1_5();
            }
        }
    }

    /// <summary>
    /// Stage 1, panel 6: index 5 and column 5; the answer column is 14.
    /// </summary>
    public void ValueChangedStage1_6()
    {
        int stageNum = 0;
        if (loading)
        {
            Debug.Log("なんで2回も来るの: " + dropDownChildren[5].options[dropDownChildren[5].value].text);
            makeSCV.GetChangesValue("9Panel", stageNum, 5, dropDownChildren[5].options[dropDownChildren[5].value].text);
            if (toggleChildren[5].isOn)
            {
                ToggleChangedStage1_6();
            }
        }
    }

    /// <summary>
    /// Stage 1, panel 7: index 6 and column 6; the answer column is 15.
    /// </summary>
    public void ValueChangedStage1_7()
    {
        int stageNum = 0;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 6, dropDownChildren[6].options[dropDownChildren[6].value].text);

            if (toggleChildren[6].isOn)
            {
                ToggleChangedStage1_7();
            }
        }
    }

    /// <summary>
    /// Stage 1, panel 8: index 7 and column 7; the answer column is 16.
    /// </summary>
    public void ValueChangedStage1_8()
    {
        int stageNum = 0;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 7, dropDownChildren[7].options[dropDownChildren[7].value].text);
            if (toggleChildren[7].isOn)
            {
                ToggleChangedStage1_8();
            }
        }
    }

    /// <summary>
    /// Stage 1, panel 9: index 8 and column 8; the answer column is 17.
    /// </summary>
    public void ValueChangedStage1_9()
    {
        int stageNum = 0;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 8, dropDownChildren[8].options[dropDownChildren[8].value].text);
            if (toggleChildren[8].isOn)
            {
                ToggleChangedStage1_9();
            }
        }
    }

    //数値を入れるが抜けた時の処理
    public void ToggleChangedStage1_1()
    {
        // Toggle handler for stage 1, panel 1, also called from ValueChangedStage1_1. Unlike the
        // ValueChanged handlers, it does not check loading.
        int stageNum = 0;
        // The answer column is the panel position plus 9, matching entries 9 to 17 of an infData
        // row.
        int selectNum = 9;

        // Toggle off sends an empty answer; toggle on sends the dropdown's current option text,
        // the same text infDataMatching compares saved answers against.
        if (toggleChildren[0 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[0 + stageNum * 9].options[dropDownChildren[0 + stageNum * 9].value].text);
        }
    }
    /// <summary>
    /// Stage 1, panel 2: list index 1 + 0 * 9 = 1, answer column 10.
    /// </summary>
    public void ToggleChangedStage1_2()
    {
        int stageNum = 0;
        int selectNum = 10;

        if (toggleChildren[1 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[1 + stageNum * 9].options[dropDownChildren[1 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 1, panel 3: list index 2, answer column 11.
    /// </summary>
    public void ToggleChangedStage1_3()
    {
        int stageNum = 0;
        int selectNum = 11;

        if (toggleChildren[2 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[2 + stageNum * 9].options[dropDownChildren[2 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 1, panel 4: list index 3, answer column 12.
    /// </summary>
    public void ToggleChangedStage1_4()
    {
        int stageNum = 0;
        int selectNum = 12;

        if (toggleChildren[3 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[3 + stageNum * 9].options[dropDownChildren[3 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 1, panel 5: list index 4, answer column 13.
    /// </summary>
    public void ToggleChangedStage1_5()
    {
        int stageNum = 0;
        int selectNum = 13;

        if (toggleChildren[4 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[4 + stageNum * 9].options[dropDownChildren[4 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 1, panel 6: list index 5, answer column 14.
    /// </summary>
    public void ToggleChangedStage1_6()
    {
        int stageNum = 0;
        int selectNum = 14;

        if (toggleChildren[5 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[5 + stageNum * 9].options[dropDownChildren[5 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 1, panel 7: list index 6, answer column 15.
    /// </summary>
    public void ToggleChangedStage1_7()
    {
        int stageNum = 0;
        int selectNum = 15;

        if (toggleChildren[6 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[6 + stageNum * 9].options[dropDownChildren[6 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 1, panel 8: list index 7, answer column 16.
    /// </summary>
    public void ToggleChangedStage1_8()
    {
        int stageNum = 0;
        int selectNum = 16;

        if (toggleChildren[7 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[7 + stageNum * 9].options[dropDownChildren[7 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 1, panel 9: list index 8, answer column 17.
    /// </summary>
    public void ToggleChangedStage1_9()
    {
        int stageNum = 0;
        int selectNum = 17;

        if (toggleChildren[8 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[8 + stageNum * 9].options[dropDownChildren[8 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 2 uses stageNum 1, so panel k is list index k + 9. This handler reads index 9 and
    /// sends column 0 of stage 1.
    /// </summary>
    public void ValueChangedStage2_1()
    {
        int stageNum = 1;
        
        
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 0, dropDownChildren[0 + stageNum * 9].options[dropDownChildren[0 + stageNum * 9].value].text);

            if (toggleChildren[0 + stageNum * 9].isOn)
            {
                ToggleChangedStage2_1();
            }
        }

    }

    /// <summary>
    /// Stage 2, panel 2: index 1 + 1 * 9 = 10, column 1.
    /// </summary>
    public void ValueChangedStage2_2()
    {
        int stageNum = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 1, dropDownChildren[1 + stageNum * 9].options[dropDownChildren[1 + stageNum * 9].value].text);
            if (toggleChildren[1 + stageNum * 9].isOn)
            {
                ToggleChangedStage2_2();
            }
        }
    }

    /// <summary>
    /// Stage 2, panel 3: index 11, column 2.
    /// </summary>
    public void ValueChangedStage2_3()
    {
        int stageNum = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 2, dropDownChildren[2 + stageNum * 9].options[dropDownChildren[2 + stageNum * 9].value].text);
            if (toggleChildren[2 + stageNum * 9].isOn)
            {
                ToggleChangedStage2_3();
            }
        }
    }

    /// <summary>
    /// Stage 2, panel 4: index 12, column 3.
    /// </summary>
    public void ValueChangedStage2_4()
    {
        int stageNum = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 3, dropDownChildren[3 + stageNum * 9].options[dropDownChildren[3 + stageNum * 9].value].text);
            if (toggleChildren[3 + stageNum * 9].isOn)
            {
                ToggleChangedStage2_4();
            }
        }
    }

    /// <summary>
    /// Stage 2, panel 5: index 13, column 4.
    /// </summary>
    public void ValueChangedStage2_5()
    {
        int stageNum = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 4, dropDownChildren[4 + stageNum * 9].options[dropDownChildren[4 + stageNum * 9].value].text);
            if (toggleChildren[4 + stageNum * 9].isOn)
            {
                ToggleChangedStage2_5();
            }
        }
    }

    /// <summary>
    /// Stage 2, panel 6: index 14, column 5.
    /// </summary>
    public void ValueChangedStage2_6()
    {
        int stageNum = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 5, dropDownChildren[5 + stageNum * 9].options[dropDownChildren[5 + stageNum * 9].value].text);
            if (toggleChildren[5 + stageNum * 9].isOn)
            {
                ToggleChangedStage2_6();
            }
        }
    }

    /// <summary>
    /// Stage 2, panel 7: index 15, column 6.
    /// </summary>
    public void ValueChangedStage2_7()
    {
        int stageNum = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 6, dropDownChildren[6 + stageNum * 9].options[dropDownChildren[6 + stageNum * 9].value].text);
            if (toggleChildren[6 + stageNum * 9].isOn)
            {
                ToggleChangedStage2_7();
            }
        }
    }

    /// <summary>
    /// Stage 2, panel 8: index 16, column 7.
    /// </summary>
    public void ValueChangedStage2_8()
    {
        int stageNum = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 7, dropDownChildren[7 + stageNum * 9].options[dropDownChildren[7 + stageNum * 9].value].text);
            if (toggleChildren[7 + stageNum * 9].isOn)
            {
                ToggleChangedStage2_8();
            }
        }
    }

    /// <summary>
    /// Stage 2, panel 9: index 17, column 8; the lists need at least 18 entries for this stage.
    /// </summary>
    public void ValueChangedStage2_9()
    {
        int stageNum = 1;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 8, dropDownChildren[8 + stageNum * 9].options[dropDownChildren[8 + stageNum * 9].value].text);
            if (toggleChildren[8 + stageNum * 9].isOn)
            {
                ToggleChangedStage2_9();
            }
        }
    }

    /// <summary>
    /// Stage 2 toggle for panel 1: index 9, answer column 9 of stage 1; it runs whether or not
    /// loading is set.
    /// </summary>
    public void ToggleChangedStage2_1()
    {
        int stageNum = 1;
        int selectNum = 9;

        if (toggleChildren[0 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[0 + stageNum * 9].options[dropDownChildren[0 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 2, panel 2: index 10, answer column 10.
    /// </summary>
    public void ToggleChangedStage2_2()
    {
        int stageNum = 1;
        int selectNum = 10;

        if (toggleChildren[1 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[1 + stageNum * 9].options[dropDownChildren[1 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 2, panel 3: index 11, answer column 11.
    /// </summary>
    public void ToggleChangedStage2_3()
    {
        int stageNum = 1;
        int selectNum = 11;

        if (toggleChildren[2 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[2 + stageNum * 9].options[dropDownChildren[2 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 2, panel 4: index 12, answer column 12.
    /// </summary>
    public void ToggleChangedStage2_4()
    {
        int stageNum = 1;
        int selectNum = 12;

        if (toggleChildren[3 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[3 + stageNum * 9].options[dropDownChildren[3 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 2, panel 5: index 13, answer column 13.
    /// </summary>
    public void ToggleChangedStage2_5()
    {
        int stageNum = 1;
        int selectNum = 13;

        if (toggleChildren[4 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[4 + stageNum * 9].options[dropDownChildren[4 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 2, panel 6: index 14, answer column 14.
    /// </summary>
    public void ToggleChangedStage2_6()
    {
        int stageNum = 1;
        int selectNum = 14;

        if (toggleChildren[5 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[5 + stageNum * 9].options[dropDownChildren[5 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 2, panel 7: index 15, answer column 15.
    /// </summary>
    public void ToggleChangedStage2_7()
    {
        int stageNum = 1;
        int selectNum = 15;

        if (toggleChildren[6 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[6 + stageNum * 9].options[dropDownChildren[6 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 2, panel 8: index 16, answer column 16.
    /// </summary>
    public void ToggleChangedStage2_8()
    {
        int stageNum = 1;
        int selectNum = 16;

        if (toggleChildren[7 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[7 + stageNum * 9].options[dropDownChildren[7 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 2, panel 9: index 17, answer column 17.
    /// </summary>
    public void ToggleChangedStage2_9()
    {
        int stageNum = 1;
        int selectNum = 17;

        if (toggleChildren[8 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[8 + stageNum * 9].options[dropDownChildren[8 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 3 uses stageNum 2, so its panels are indexes 18 to 26; this is panel 1 at index 18,
    /// column 0.
    /// </summary>
    public void ValueChangedStage3_1()
    {
        int stageNum = 2;
        
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 0, dropDownChildren[0 + stageNum * 9].options[dropDownChildren[0 + stageNum * 9].value].text);

            if (toggleChildren[0 + stageNum * 9].isOn)
            {
                ToggleChangedStage3_1();
            }
        }
    }

    /// <summary>
    /// Stage 3, panel 2: index 19, column 1.
    /// </summary>
    public void ValueChangedStage3_2()
    {
        int stageNum = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 1, dropDownChildren[1 + stageNum * 9].options[dropDownChildren[1 + stageNum * 9].value].text);
            if (toggleChildren[1 + stageNum * 9].isOn)
            {
                ToggleChangedStage3_2();
            }
        }
    }

    /// <summary>
    /// Stage 3, panel 3: index 20, column 2.
    /// </summary>
    public void ValueChangedStage3_3()
    {
        int stageNum = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 2, dropDownChildren[2 + stageNum * 9].options[dropDownChildren[2 + stageNum * 9].value].text);
            if (toggleChildren[2 + stageNum * 9].isOn)
            {
                ToggleChangedStage3_3();
            }
        }
    }

    /// <summary>
    /// Stage 3, panel 4: index 21, column 3.
    /// </summary>
    public void ValueChangedStage3_4()
    {
        int stageNum = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 3, dropDownChildren[3 + stageNum * 9].options[dropDownChildren[3 + stageNum * 9].value].text);
            if (toggleChildren[3 + stageNum * 9].isOn)
            {
                ToggleChangedStage3_4();
            }
        }
    }

    /// <summary>
    /// Stage 3, panel 5: index 22, column 4.
    /// </summary>
    public void ValueChangedStage3_5()
    {
        int stageNum = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 4, dropDownChildren[4 + stageNum * 9].options[dropDownChildren[4 + stageNum * 9].value].text);
            if (toggleChildren[4 + stageNum * 9].isOn)
            {
                ToggleChangedStage3_5();
            }
        }
    }

    /// <summary>
    /// Stage 3, panel 6: index 23, column 5.
    /// </summary>
    public void ValueChangedStage3_6()
    {
        int stageNum = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 5, dropDownChildren[5 + stageNum * 9].options[dropDownChildren[5 + stageNum * 9].value].text);
            if (toggleChildren[5 + stageNum * 9].isOn)
            {
                ToggleChangedStage3_6();
            }
        }
    }

    /// <summary>
    /// Stage 3, panel 7: index 24, column 6.
    /// </summary>
    public void ValueChangedStage3_7()
    {
        int stageNum = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 6, dropDownChildren[6 + stageNum * 9].options[dropDownChildren[6 + stageNum * 9].value].text);
            if (toggleChildren[6 + stageNum * 9].isOn)
            {
                ToggleChangedStage3_7();
            }
        }
    }

    /// <summary>
    /// Stage 3, panel 8: index 25, column 7.
    /// </summary>
    public void ValueChangedStage3_8()
    {
        int stageNum = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 7, dropDownChildren[7 + stageNum * 9].options[dropDownChildren[7 + stageNum * 9].value].text);
            if (toggleChildren[7 + stageNum * 9].isOn)
            {
                ToggleChangedStage3_8();
            }
        }
    }

    /// <summary>
    /// Stage 3, panel 9: index 26, column 8.
    /// </summary>
    public void ValueChangedStage3_9()
    {
        int stageNum = 2;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 8, dropDownChildren[8 + stageNum * 9].options[dropDownChildren[8 + stageNum * 9].value].text);
            if (toggleChildren[8 + stageNum * 9].isOn)
            {
                ToggleChangedStage3_9();
            }
        }
    }

    /// <summary>
    /// Stage 3 toggle for panel 1: index 18, answer column 9 of stage 2.
    /// </summary>
    public void ToggleChangedStage3_1()
    {
        int stageNum = 2;
        int selectNum = 9;

        if (toggleChildren[0 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[0 + stageNum * 9].options[dropDownChildren[0 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 3, panel 2: index 19, answer column 10.
    /// </summary>
    public void ToggleChangedStage3_2()
    {
        int stageNum = 2;
        int selectNum = 10;

        if (toggleChildren[1 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[1 + stageNum * 9].options[dropDownChildren[1 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 3, panel 3: index 20, answer column 11.
    /// </summary>
    public void ToggleChangedStage3_3()
    {
        int stageNum = 2;
        int selectNum = 11;

        if (toggleChildren[2 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[2 + stageNum * 9].options[dropDownChildren[2 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 3, panel 4: index 21, answer column 12.
    /// </summary>
    public void ToggleChangedStage3_4()
    {
        int stageNum = 2;
        int selectNum = 12;

        if (toggleChildren[3 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[3 + stageNum * 9].options[dropDownChildren[3 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 3, panel 5: index 22, answer column 13.
    /// </summary>
    public void ToggleChangedStage3_5()
    {
        int stageNum = 2;
        int selectNum = 13;

        if (toggleChildren[4 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[4 + stageNum * 9].options[dropDownChildren[4 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 3, panel 6: index 23, answer column 14.
    /// </summary>
    public void ToggleChangedStage3_6()
    {
        int stageNum = 2;
        int selectNum = 14;

        if (toggleChildren[5 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[5 + stageNum * 9].options[dropDownChildren[5 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 3, panel 7: index 24, answer column 15.
    /// </summary>
    public void ToggleChangedStage3_7()
    {
        int stageNum = 2;
        int selectNum = 15;

        if (toggleChildren[6 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[6 + stageNum * 9].options[dropDownChildren[6 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 3, panel 8: index 25, answer column 16.
    /// </summary>
    public void ToggleChangedStage3_8()
    {
        int stageNum = 2;
        int selectNum = 16;

        if (toggleChildren[7 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[7 + stageNum * 9].options[dropDownChildren[7 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 3, panel 9: index 26, answer column 17.
    /// </summary>
    public void ToggleChangedStage3_9()
    {
        int stageNum = 2;
        int selectNum = 17;

        if (toggleChildren[8 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[8 + stageNum * 9].options[dropDownChildren[8 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 4 uses stageNum 3, so its panels are indexes 27 to 35; this is panel 1 at index 27,
    /// column 0.
    /// </summary>
    public void ValueChangedStage4_1()
    {
        int stageNum = 3;
        
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 0, dropDownChildren[0 + stageNum * 9].options[dropDownChildren[0 + stageNum * 9].value].text);
            if (toggleChildren[0 + stageNum * 9].isOn)
            {
                ToggleChangedStage4_1();
            }
        }
    }

    /// <summary>
    /// Stage 4, panel 2: index 28, column 1.
    /// </summary>
    public void ValueChangedStage4_2()
    {
        int stageNum = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 1, dropDownChildren[1 + stageNum * 9].options[dropDownChildren[1 + stageNum * 9].value].text);
            if (toggleChildren[1 + stageNum * 9].isOn)
            {
                ToggleChangedStage4_2();
            }
        }
    }

    /// <summary>
    /// Stage 4, panel 3: index 29, column 2.
    /// </summary>
    public void ValueChangedStage4_3()
    {
        int stageNum = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 2, dropDownChildren[2 + stageNum * 9].options[dropDownChildren[2 + stageNum * 9].value].text);
            if (toggleChildren[2 + stageNum * 9].isOn)
            {
                ToggleChangedStage4_3();
            }
        }
    }

    /// <summary>
    /// Stage 4, panel 4: index 30, column 3.
    /// </summary>
    public void ValueChangedStage4_4()
    {
        int stageNum = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 3, dropDownChildren[3 + stageNum * 9].options[dropDownChildren[3 + stageNum * 9].value].text);
            if (toggleChildren[3 + stageNum * 9].isOn)
            {
                ToggleChangedStage4_4();
            }
        }
    }

    /// <summary>
    /// Stage 4, panel 5: index 31, column 4.
    /// </summary>
    public void ValueChangedStage4_5()
    {
        int stageNum = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 4, dropDownChildren[4 + stageNum * 9].options[dropDownChildren[4 + stageNum * 9].value].text);
            if (toggleChildren[4 + stageNum * 9].isOn)
            {
                ToggleChangedStage4_5();
            }
        }
    }

    /// <summary>
    /// Stage 4, panel 6: index 32, column 5.
    /// </summary>
    public void ValueChangedStage4_6()
    {
        int stageNum = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 5, dropDownChildren[5 + stageNum * 9].options[dropDownChildren[5 + stageNum * 9].value].text);
            if (toggleChildren[5 + stageNum * 9].isOn)
            {
                ToggleChangedStage4_6();
            }
        }
    }

    /// <summary>
    /// Stage 4, panel 7: index 33, column 6.
    /// </summary>
    public void ValueChangedStage4_7()
    {
        int stageNum = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 6, dropDownChildren[6 + stageNum * 9].options[dropDownChildren[6 + stageNum * 9].value].text);
            if (toggleChildren[6 + stageNum * 9].isOn)
            {
                ToggleChangedStage4_7();
            }
        }
    }

    /// <summary>
    /// Stage 4, panel 8: index 34, column 7.
    /// </summary>
    public void ValueChangedStage4_8()
    {
        int stageNum = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 7, dropDownChildren[7 + stageNum * 9].options[dropDownChildren[7 + stageNum * 9].value].text);
            if (toggleChildren[7 + stageNum * 9].isOn)
            {
                ToggleChangedStage4_8();
            }
        }
    }

    /// <summary>
    /// Stage 4, panel 9: index 35, column 8.
    /// </summary>
    public void ValueChangedStage4_9()
    {
        int stageNum = 3;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 8, dropDownChildren[8 + stageNum * 9].options[dropDownChildren[8 + stageNum * 9].value].text);
            if (toggleChildren[8 + stageNum * 9].isOn)
            {
                ToggleChangedStage4_9();
            }
        }
    }

    /// <summary>
    /// Stage 4 toggle for panel 1: index 27, answer column 9 of stage 3.
    /// </summary>
    public void ToggleChangedStage4_1()
    {
        int stageNum = 3;
        int selectNum = 9;

        if (toggleChildren[0 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[0 + stageNum * 9].options[dropDownChildren[0 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 4, panel 2: index 28, answer column 10.
    /// </summary>
    public void ToggleChangedStage4_2()
    {
        int stageNum = 3;
        int selectNum = 10;

        if (toggleChildren[1 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[1 + stageNum * 9].options[dropDownChildren[1 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 4, panel 3: index 29, answer column 11.
    /// </summary>
    public void ToggleChangedStage4_3()
    {
        int stageNum = 3;
        int selectNum = 11;

        if (toggleChildren[2 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[2 + stageNum * 9].options[dropDownChildren[2 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 4, panel 4: index 30, answer column 12.
    /// </summary>
    public void ToggleChangedStage4_4()
    {
        int stageNum = 3;
        int selectNum = 12;

        if (toggleChildren[3 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[3 + stageNum * 9].options[dropDownChildren[3 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 4, panel 5: index 31, answer column 13.
    /// </summary>
    public void ToggleChangedStage4_5()
    {
        int stageNum = 3;
        int selectNum = 13;

        if (toggleChildren[4 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[4 + stageNum * 9].options[dropDownChildren[4 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 4, panel 6: index 32, answer column 14.
    /// </summary>
    public void ToggleChangedStage4_6()
    {
        int stageNum = 3;
        int selectNum = 14;

        if (toggleChildren[5 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[5 + stageNum * 9].options[dropDownChildren[5 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 4, panel 7: index 33, answer column 15.
    /// </summary>
    public void ToggleChangedStage4_7()
    {
        int stageNum = 3;
        int selectNum = 15;

        if (toggleChildren[6 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[6 + stageNum * 9].options[dropDownChildren[6 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 4, panel 8: index 34, answer column 16.
    /// </summary>
    public void ToggleChangedStage4_8()
    {
        int stageNum = 3;
        int selectNum = 16;

        if (toggleChildren[7 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[7 + stageNum * 9].options[dropDownChildren[7 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 4, panel 9: index 35, answer column 17.
    /// </summary>
    public void ToggleChangedStage4_9()
    {
        int stageNum = 3;
        int selectNum = 17;

        if (toggleChildren[8 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[8 + stageNum * 9].options[dropDownChildren[8 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 5 uses stageNum 4, so its panels are indexes 36 to 44 and the lists need 45 entries;
    /// this is panel 1 at index 36.
    /// </summary>
    public void ValueChangedStage5_1()
    {
        int stageNum = 4;

        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 0, dropDownChildren[0 + stageNum * 9].options[dropDownChildren[0 + stageNum * 9].value].text);
            if (toggleChildren[0 + stageNum * 9].isOn)
            {
                ToggleChangedStage5_1();
            }
        }
    }

    /// <summary>
    /// Stage 5, panel 2: index 37, column 1.
    /// </summary>
    public void ValueChangedStage5_2()
    {
        int stageNum = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 1, dropDownChildren[1 + stageNum * 9].options[dropDownChildren[1 + stageNum * 9].value].text);
            if (toggleChildren[1 + stageNum * 9].isOn)
            {
                ToggleChangedStage5_2();
            }
        }
    }

    /// <summary>
    /// Stage 5, panel 3: index 38, column 2.
    /// </summary>
    public void ValueChangedStage5_3()
    {
        int stageNum = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 2, dropDownChildren[2 + stageNum * 9].options[dropDownChildren[2 + stageNum * 9].value].text);
            if (toggleChildren[2 + stageNum * 9].isOn)
            {
                ToggleChangedStage5_3();
            }
        }
    }

    /// <summary>
    /// Stage 5, panel 4: index 39, column 3.
    /// </summary>
    public void ValueChangedStage5_4()
    {
        int stageNum = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 3, dropDownChildren[3 + stageNum * 9].options[dropDownChildren[3 + stageNum * 9].value].text);
            if (toggleChildren[3 + stageNum * 9].isOn)
            {
                ToggleChangedStage5_4();
            }
        }
    }

    /// <summary>
    /// Stage 5, panel 5: index 40, column 4.
    /// </summary>
    public void ValueChangedStage5_5()
    {
        int stageNum = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 4, dropDownChildren[4 + stageNum * 9].options[dropDownChildren[4 + stageNum * 9].value].text);
            if (toggleChildren[4 + stageNum * 9].isOn)
            {
                ToggleChangedStage5_5();
            }
        }
    }

    /// <summary>
    /// Stage 5, panel 6: index 41, column 5.
    /// </summary>
    public void ValueChangedStage5_6()
    {
        int stageNum = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 5, dropDownChildren[5 + stageNum * 9].options[dropDownChildren[5 + stageNum * 9].value].text);
            if (toggleChildren[5 + stageNum * 9].isOn)
            {
                ToggleChangedStage5_6();
            }
        }
    }

    /// <summary>
    /// Stage 5, panel 7: index 42, column 6.
    /// </summary>
    public void ValueChangedStage5_7()
    {
        int stageNum = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 6, dropDownChildren[6 + stageNum * 9].options[dropDownChildren[6 + stageNum * 9].value].text);
            if (toggleChildren[6 + stageNum * 9].isOn)
            {
                ToggleChangedStage5_7();
            }
        }
    }

    /// <summary>
    /// Stage 5, panel 8: index 43, column 7.
    /// </summary>
    public void ValueChangedStage5_8()
    {
        int stageNum = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 7, dropDownChildren[7 + stageNum * 9].options[dropDownChildren[7 + stageNum * 9].value].text);
            if (toggleChildren[7 + stageNum * 9].isOn)
            {
                ToggleChangedStage5_8();
            }
        }
    }

    /// <summary>
    /// Stage 5, panel 9: index 44, the highest list index any handler uses, column 8.
    /// </summary>
    public void ValueChangedStage5_9()
    {
        int stageNum = 4;
        if (loading)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, 8, dropDownChildren[8 + stageNum * 9].options[dropDownChildren[8 + stageNum * 9].value].text);
            if (toggleChildren[8 + stageNum * 9].isOn)
            {
                ToggleChangedStage5_9();
            }
        }
    }

    /// <summary>
    /// Stage 5 toggle for panel 1: index 36, answer column 9 of stage 4.
    /// </summary>
    public void ToggleChangedStage5_1()
    {
        int stageNum = 4;
        int selectNum = 9;

        if (toggleChildren[0 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[0 + stageNum * 9].options[dropDownChildren[0 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 5, panel 2: index 37, answer column 10.
    /// </summary>
    public void ToggleChangedStage5_2()
    {
        int stageNum = 4;
        int selectNum = 10;

        if (toggleChildren[1 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[1 + stageNum * 9].options[dropDownChildren[1 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 5, panel 3: index 38, answer column 11.
    /// </summary>
    public void ToggleChangedStage5_3()
    {
        int stageNum = 4;
        int selectNum = 11;

        if (toggleChildren[2 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[2 + stageNum * 9].options[dropDownChildren[2 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 5, panel 4: index 39, answer column 12.
    /// </summary>
    public void ToggleChangedStage5_4()
    {
        int stageNum = 4;
        int selectNum = 12;

        if (toggleChildren[3 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[3 + stageNum * 9].options[dropDownChildren[3 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 5, panel 5: index 40, answer column 13.
    /// </summary>
    public void ToggleChangedStage5_5()
    {
        int stageNum = 4;
        int selectNum = 13;

        if (toggleChildren[4 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[4 + stageNum * 9].options[dropDownChildren[4 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 5, panel 6: index 41, answer column 14.
    /// </summary>
    public void ToggleChangedStage5_6()
    {
        int stageNum = 4;
        int selectNum = 14;

        if (toggleChildren[5 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[5 + stageNum * 9].options[dropDownChildren[5 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 5, panel 7: index 42, answer column 15.
    /// </summary>
    public void ToggleChangedStage5_7()
    {
        int stageNum = 4;
        int selectNum = 15;

        if (toggleChildren[6 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[6 + stageNum * 9].options[dropDownChildren[6 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 5, panel 8: index 43, answer column 16.
    /// </summary>
    public void ToggleChangedStage5_8()
    {
        int stageNum = 4;
        int selectNum = 16;

        if (toggleChildren[7 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[7 + stageNum * 9].options[dropDownChildren[7 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Stage 5, panel 9: index 44, answer column 17.
    /// </summary>
    public void ToggleChangedStage5_9()
    {
        int stageNum = 4;
        int selectNum = 17;

        if (toggleChildren[8 + stageNum * 9].isOn == false)
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, "");
        }
        else
        {
            makeSCV.GetChangesValue("9Panel", stageNum, selectNum, dropDownChildren[8 + stageNum * 9].options[dropDownChildren[8 + stageNum * 9].value].text);
        }
    }

    /// <summary>
    /// Plays the select sound and starts StartRandom by its string name, so renaming that coroutine
    /// means changing this string too.
    /// </summary>
    public void ClickedRamdomBtn()
    {
        selectSE.Play();
        StartCoroutine("StartRandom");
    }

    /// <summary>
    /// Resets every panel: each toggle is turned off and each dropdown is set to option 0 through
    /// the without-callback helpers. This method itself does not touch UseImageSelectManager's
    /// lists.
    /// </summary>
    public void PlayerChange_ToggleAndDropdown()
    {
        for (int i = 0; i < toggleChildren.Count; i++)
        {
            toggleChildren[i].SetIsOnWithoutCallback(false);
        }

        for (int j = 0; j < dropDownChildren.Count; j++)
        {
            dropDownChildren[j].SetIsOnWithoutCallback(0);
        }
    }

    /// <summary>
    /// Copies question text by index, so Question_NinePanels needs at least as many entries as
    /// there are input fields.
    /// </summary>
    public void PlayerChange_InputField()
    {
        for(int i = 0; i < inputFieldChildren.Count; i++)
        {
            inputFieldChildren[i].text = UseImageSelectManager.Question_NinePanels[i];
        }
    }

    /// <summary>
    /// Shows the overlay, then gives each dropdown a random option index, one frame per dropdown,
    /// updating the bar after each. Assigning value uses the Dropdown's normal setter, so its
    /// onValueChanged listeners run, and once loading is set the edits reach makeSCV.
    /// </summary>
    IEnumerator StartRandom()
    {
        // Yielding the nested enumerator runs BackgroundActive as a sub-coroutine that lasts one
        // frame.
        yield return BackgroundActive();
        int i = 0;
        foreach (Dropdown dd in dropDownChildren)
        {
            //現状はUIとして存在しているならランダムに回す模様
            int num = UnityEngine.Random.Range(0, count);
            dd.value = num;
            // The index is passed before it is incremented, so with 45 dropdowns the bar shows 0,
            // 1/45, and so on up to 44/45.
            yield return ProgressBarUpdate(i++);
        }
        // The overlay is hidden right after the last dropdown's frame, so the bar is never drawn
        // completely full.
        selectingBackground.SetActive(false);
    }

    /// <summary>
    /// Turns on the overlay and empties the bar, then waits one frame so both are drawn before the
    /// first dropdown changes.
    /// </summary>
    IEnumerator BackgroundActive()
    {
        selectingBackground.SetActive(true);
        progressBarImage.fillAmount = 0.0f;
        yield return null;
    }

    /// <summary>
    /// Sets the bar to the share of dropdowns already handled, then waits one frame.
    /// </summary>
    IEnumerator ProgressBarUpdate(int i)
    {
        // Multiplying by 1.0f first makes this float division; integer division would give 0 for
        // every i below the count.
        float progress = 1.0f * i / dropDownChildren.Count;
        progressBarImage.fillAmount = progress;

        yield return null;
    }
}
