/*
 * Builds the choice lists for a two-panel image selection screen from a YOUR_RESOURCES/2Panels
 * folder beside the data path, loads them into every Dropdown under a parent object, and sends the
 * user's picks to a CSV writer. The first Awake scans the folder for pictures and videos and keeps
 * the files, names, options and a thumbnail map in static lists. Any later Awake reuses that data
 * and only rebuilds the lists of UI controls. Controls are paired by position: pair k uses
 * dropdowns 2k and 2k+1, toggles 2k and 2k+1, and CSV slots 4k to 4k+3. CSVDataMatching must run
 * before the dropdown handlers report anything, because only it sets loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Linq;
using TMPro;

/// <summary>
/// Most lists are static, so they outlive this component. A new instance of the screen reuses the
/// scanned files and options and only collects its own controls again.
/// </summary>
public class LoadImage_2panel : MonoBehaviour
{
    /// <summary>
    /// Shown over the panel while StartRandom runs and hidden when it ends.
    /// </summary>
    [SerializeField] GameObject selectingBackground;
    [SerializeField] Image progressBarImage;
    [SerializeField] private AudioSource selectSE;

    /// <summary>
    /// Number of scanned files, set only in the first Awake. StartRandom draws indexes from 0 up to
    /// but not including this value.
    /// </summary>
    private static int count = 0;
    /// <summary>
    /// Index i in the dropdown list pairs with index i in the toggle list. The handlers below
    /// hard-code these indexes, so the hierarchy order under Dropdown_Parent decides which controls
    /// they touch.
    /// </summary>
    static List<Dropdown> dropDownChildren = new List<Dropdown>();
    static List<Toggle> toggleChildren = new List<Toggle>();
    static List<TMP_InputField> InputFieldChildren = new List<TMP_InputField>();
    static List<Text> inputTextChildren = new List<Text>();
    /// <summary>
    /// optionData, fileName and fileList share indexes: entry k in each describes the same file, so
    /// one dropdown value can index all three.
    /// </summary>
    static List<Dropdown.OptionData> optionData = new List<Dropdown.OptionData>();
    static List<string> fileName = new List<string>();
    static List<FileInfo> fileList = new List<FileInfo>();
    /// <summary>
    /// Set true at the end of the first Awake. It decides whether Awake scans the folder or only
    /// collects controls.
    /// </summary>
    private static bool OnlyAwake = false;
    private static bool OnlyRead = false;
    private DirectoryInfo dir;
    private int fileCount;
    string path;
    Sprite sprite;
    private Texture2D texture;
    WWW www;
    private float time;
    /// <summary>
    /// False until CSVDataMatching finishes. While it is false, the dropdown value handlers send
    /// nothing.
    /// </summary>
    private bool loading;
    /// <summary>
    /// Maps a name key to the path used as its thumbnail. Start passes it to the manager.
    /// </summary>
    private static Dictionary<string,string>thumnail_image=new Dictionary<string, string>();
    private List<string> debugString;
    private int debugInt;

    public Text Address_txt;
    public MakeSCVForUseImage makeSCV;

    public Texture2D VideoIcon;

    [SerializeField] UnityEngine.GameObject Dropdown_Parent;

    private static FileInfo[] info;


    void Awake()
    {
        debugString = new List<string>();
        debugInt=0;
        // The path label is set only if the folder already exists. CreateDirectory runs later, so
        // on a first run the label is left as it was.
        if (Directory.Exists(Application.dataPath + "/../YOUR_RESOURCES/2Panels"))
        {
            string resourcePath = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/2Panels").FullName;
            Address_txt.text = "YOUR_RESOURCES_Path: " + resourcePath;
        }

        time = 0f;
        loading = false;
        if (OnlyAwake==false)
        {
            Directory.CreateDirectory(Application.dataPath + "/../YOUR_RESOURCES/2Panels");
            DirectoryInfo dirinfo = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/2Panels");
            // Each extension is a separate search. The combined list is then sorted by file name,
            // so the dropdown order does not depend on the order of the searches.
            fileList.AddRange(dirinfo.GetFiles("*.png"));
            fileList.AddRange(dirinfo.GetFiles("*.jpg"));
            fileList.AddRange(dirinfo.GetFiles("*.jpeg"));
            fileList.AddRange(dirinfo.GetFiles("*.bmp"));
            fileList.AddRange(dirinfo.GetFiles("*.gif"));
            fileList.AddRange(dirinfo.GetFiles("*.mp4"));
            fileList.AddRange(dirinfo.GetFiles("*.mov"));
            fileList.AddRange(dirinfo.GetFiles("*.avi"));
            fileList.AddRange(dirinfo.GetFiles("*.m4v"));
            fileList.AddRange(dirinfo.GetFiles("*.wmv"));
            fileList.Sort((x, y) => x.Name.CompareTo(y.Name));

            fileCount = fileList.Count;
            count = fileCount;

            if (fileCount != 0)
            {
                for (int k = 0; k < fileCount; k++)
                {
                    // The prefix turns the FileInfo's string form into a file URL that WWW can
                    // load.
                    path = "file://" + fileList[k];
                    // Commas are removed from the stored name. CSVDataMatching compares CSV text
                    // against these names, so the CSV must carry the comma-free form.
                    fileName.Add(Path.GetFileName(path).Replace(",", ""));
                    www = new WWW(path);
                    texture = www.texture;
                    www.Dispose();

                    string extentionName = Path.GetExtension(fileList[k].FullName);
                    switch (extentionName)
                    {
                        case ".mp4":
                        case ".MP4":
                        case ".mov":
                        case ".MOV":
                        case ".avi":
                        case ".AVI":
                        case ".m4v":
                        case ".M4V":
                        case ".wmv":
                        case ".WMV":
                            texture = VideoIcon;
                            break;
                    }

                    // The sprite covers the whole texture, with its pivot at the bottom-left
                    // corner.
                    sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                    optionData.Add(new Dropdown.OptionData(fileName[k], sprite));

                    // Comparing against VideoIcon separates video entries from pictures after the
                    // switch.
                    if(texture==VideoIcon)
                    {
                        string video_path = fileList[k].FullName;
                        // The manager gets the name up to the first dot, so "my.clip.mp4" is
                        // registered as "my".
                        UseImageSelectManager.Add_Thumbnail("2",fileName[k].Split('.')[0]);
                        string thumnail_path=Get_Thumnail(video_path);
                        // Video entries are keyed by the full file name, but picture entries below
                        // are keyed by the part before the first dot. When two pictures give the
                        // same key, for example "a.png" and "a.jpg", the later one is kept.
                        thumnail_image.Add(Path.GetFileName(fileName[k]), thumnail_path);
                    }
                    else
                    {
                        string[] name=fileName[k].Split('.');
                        thumnail_image[name[0]]=path;
                    }
                }
            }
            else
            {
                // With no media files, one NoImage.png option from StreamingAssets is used, so
                // every dropdown still has an option at index 0. This local name hides the static
                // list, which is why the next lines qualify that list with the class name.
                string fileName = "NoImage.png";

                string PATH = "file://" + Application.streamingAssetsPath + "/" + fileName;
                fileList.Add(new FileInfo(Application.streamingAssetsPath + "/" + fileName));

                LoadImage_2panel.fileName.Add(Path.GetFileNameWithoutExtension(PATH));

                www = new WWW(PATH);
                texture = www.texture;
                sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                optionData.Add(new Dropdown.OptionData(Path.GetFileNameWithoutExtension(PATH), sprite));

                thumnail_image.Add(Path.GetFileNameWithoutExtension(PATH), PATH);
            }

            Debug.Log(Dropdown_Parent);
            // This overload skips inactive objects and returns the rest depth-first, which fixes
            // the index order of the four control lists. The else-if chain puts each object into
            // at most one list, checking Dropdown first.
            foreach (Transform child in Dropdown_Parent.GetComponentsInChildren<Transform>())
            {
                if (child.GetComponent<Dropdown>()!=null)
                {
                    child.GetComponent<Dropdown>().ClearOptions();
                    dropDownChildren.Add(child.GetComponent<Dropdown>());
                    child.GetComponent<Dropdown>().AddOptions(optionData);
                    // Every dropdown starts on the first sorted entry.
                    child.GetComponent<Dropdown>().value = 0;
                    // Each dropdown adds one entry to the manager's path and name lists, so
                    // CSVDataMatching can later overwrite them by dropdown index. The value added
                    // is the path the file loop last assigned.
                    UseImageSelectManager.TwoPanelImages_Path.Add(path);
                    UseImageSelectManager.UseImageName_TwoPanels.Add(Path.GetFileNameWithoutExtension(path));
                }
                else if (child.GetComponent<Toggle>()!=null)
                {
                    toggleChildren.Add(child.GetComponent<Toggle>());
                }
                else if (child.GetComponent<TMP_InputField>()!=null)
                {
                    InputFieldChildren.Add(child.GetComponent<TMP_InputField>());
                }
                else if (child.GetComponent<Text>()!=null)
                {
                    inputTextChildren.Add(child.GetComponent<Text>());
                }
            }

            OnlyAwake = true;
        }
        else if(OnlyAwake==true)
        {
            Debug.Log("入った");
            // The scanned data is kept. Only the control lists are cleared and refilled, because
            // the controls belong to the newly loaded objects.
            dropDownChildren.Clear();
            toggleChildren.Clear();
            InputFieldChildren.Clear();
            inputTextChildren.Clear();

            foreach (Transform child in Dropdown_Parent.GetComponentsInChildren<Transform>())
            {
                if (child.GetComponent<Dropdown>()!=null)
                {
                    child.GetComponent<Dropdown>().ClearOptions();
                    dropDownChildren.Add(child.GetComponent<Dropdown>());
                    // Options come from the stored optionData. No selection is set here.
                    child.GetComponent<Dropdown>().AddOptions(optionData);
                    debugString.Add(child.GetComponent<Dropdown>().captionText.text);
                }
                else if (child.GetComponent<Toggle>()!=null)
                {
                    toggleChildren.Add(child.GetComponent<Toggle>());
                }
                else if (child.GetComponent<TMP_InputField>()!=null)
                {
                    InputFieldChildren.Add(child.GetComponent<TMP_InputField>());
                }
                else if (child.GetComponent<Text>()!=null)
                {
                    inputTextChildren.Add(child.GetComponent<Text>());
                }
            }
        }
    }

    void Start()
    {
        Debug.Log("thumnail_image::"+thumnail_image.Count);
        // Hands the thumbnail map, tagged "2", to the manager. Start runs after every Awake.
        UseImageSelectManager.Check_Thumbnail("2",thumnail_image);
    }

    // Update is called once per frame
    void Update()
    {
        // Logs the loading flag every frame.
        Debug.Log(loading);
    }

    /// <summary>
    /// Returns the first image in the video's folder whose name without extension equals the
    /// video's, for example "clip.png" for "clip.mp4". With no such image it returns the video path
    /// itself. The extension test is case-sensitive against lowercase names, and the folder listing
    /// order decides which image wins when several match.
    /// </summary>
    private string Get_Thumnail(string file_path)
    {
        string parentPath=Path.GetDirectoryName(file_path);
        string fileName = Path.GetFileName(file_path);

        string[] files=System.IO.Directory.GetFiles(parentPath);
        string[] imageExtension=new string[]{".png",".jpeg",".jpg",".gif",".bmp"};

        foreach(var file in files)
        {
            if(imageExtension.Contains(Path.GetExtension(file)))
            {
                if (Path.GetFileNameWithoutExtension(fileName) == Path.GetFileNameWithoutExtension(file))
                {
                    return file;
                }
            }
        }

        return file_path;
    }

    //ドロップダウンで選択された画像を送る
    private void SendCSV()
    {

        for (int i = 0; i < dropDownChildren.Count; i++)
        {
            UseImageSelectManager.ImageName_TwoPanels.Add(dropDownChildren[i].options[dropDownChildren[i].value].text);
            //書込を容易にするためにトグルにも空文字挿入
            if (i % 2 == 1)
            {
                for (int j = 0; j < 2; j++)
                {
                    UseImageSelectManager.ImageName_TwoPanels.Add("");
                }
            }
        }

        Debug.Log("SendCSV");

        makeSCV.WakeUpMakingCSV(MakeSCVForUseImage.PanelNumber.Panel02, UseImageSelectManager.ImageName_TwoPanels);
    }

    void UpdateText()
    {
        for (int i = 0; i < inputTextChildren.Count; i++)
        {
            inputTextChildren[i].FontTextureChanged();
        }
    }


    /// <summary>
    /// Reads the CSV in rows of four: left image, right image, left toggle text and right toggle
    /// text. Image slots select dropdowns and update the manager's path and name lists. Toggle
    /// slots set toggles and fill the manager's CorrectImageName table. Finally it sets loading,
    /// which lets the value handlers report changes.
    /// </summary>
    public void CSVDataMatching(List<string> CSVData)
    {
        Debug.Log("呼び");
        Debug.Log("中身: " + string.Join(",", CSVData.ToArray()));

        int dropDownCnt = 0;
        // Counts the calls on this instance, for the log line below.
        debugInt++;
        Debug.Log("来た回数: " + debugInt);

        int CSVData_2Dimen = 0;
        int CSVData_1Dimen_index = 0;

        for (int i = 0; i < CSVData.Count; i++)
        {
            //トグルとインプットが後に配置されてるのでインデックスを引いて読み込み
            if (i % 4 >= 2)
            {
                // For slots 2 and 3 the counter first steps back, and the increment at the end of
                // the loop restores it. Trace: after i=1 it is 2. At i=2 it becomes 1 and index 0
                // (dropDownCnt - 1) is used. At i=3 it becomes 1 again and index 1 is used. At i=4
                // it is 2, for the next pair.
                dropDownCnt--;
                //トグルが0かどうか

                if (i % 4 == 2)
                {
                    // A toggle column counts as set only when its text equals the paired
                    // dropdown's current caption. A match is stored at row CSVData_2Dimen, column
                    // CSVData_1Dimen_index.
                    if (CSVData[i] == dropDownChildren[dropDownCnt - 1].options[dropDownChildren[dropDownCnt - 1].value].text)
                    {
                        toggleChildren[dropDownCnt - 1].SetIsOnWithoutCallback(true);
                        UseImageSelectManager.CorrectImageName_TwoPanels[CSVData_2Dimen][CSVData_1Dimen_index] = CSVData[i];
                    }
                    else
                    {
                        toggleChildren[dropDownCnt - 1].isOn = false;
                    }
                }

                if (i % 4 == 3)
                {
                    if (CSVData[i] == dropDownChildren[dropDownCnt].options[dropDownChildren[dropDownCnt].value].text)
                    {
                        toggleChildren[dropDownCnt].SetIsOnWithoutCallback(true);
                        UseImageSelectManager.CorrectImageName_TwoPanels[CSVData_2Dimen][CSVData_1Dimen_index] = CSVData[i];
                    }
                    else
                    {
                        toggleChildren[dropDownCnt].isOn = false;
                    }
                }

                // An empty toggle column is also written into the table.
                if (CSVData[i] == "")
                {
                    UseImageSelectManager.CorrectImageName_TwoPanels[CSVData_2Dimen][CSVData_1Dimen_index] = CSVData[i];
                }

                // The column is 0 then 1 within a row. Slot 3 ends the row and moves on to the
                // next one.
                CSVData_1Dimen_index++;

                if (i % 4 == 3)
                {
                    CSVData_2Dimen++;
                    CSVData_1Dimen_index = 0;
                }
            }
            else
            {
                bool find=false;
                // Every option is compared, so if several options share the text, the last match
                // decides. Each match also rewrites the manager's path and name for this dropdown.
                for (int j = 0; j < optionData.Count; j++)
                {
                    if (CSVData[i] == optionData[j].text)
                    {
                        dropDownChildren[dropDownCnt].SetIsOnWithoutCallback(j);
                        // The dropdown value indexes fileList and fileName directly, which relies
                        // on their order matching optionData.
                        UseImageSelectManager.TwoPanelImages_Path[dropDownCnt] = $"file://{fileList[dropDownChildren[dropDownCnt].value]}";
                        UseImageSelectManager.UseImageName_TwoPanels[dropDownCnt] = fileName[dropDownChildren[dropDownCnt].value];
                        //InputField.textComponent.FontTextureChanged()のようなやり方で再更新 
                        UpdateText();
                        find=true;
                    }
                }

                // A name with no matching option falls back to option 0.
                if(!find)
                {
                    Debug.Log(dropDownChildren[dropDownCnt].value);
                    dropDownChildren[dropDownCnt].SetIsOnWithoutCallback(0);
                    UseImageSelectManager.TwoPanelImages_Path[dropDownCnt] = $"file://{fileList[dropDownChildren[dropDownCnt].value]}";
                    UseImageSelectManager.UseImageName_TwoPanels[dropDownCnt] = fileName[dropDownChildren[dropDownCnt].value];
                    //InputField.textComponent.FontTextureChanged()のようなやり方で再更新 
                    UpdateText();
                }
            }
            dropDownCnt++;
        }
        loading = true;
        Debug.Log("2Panel Loading Conplete.");
    }

    //上のCSVDataMatching使用時にonValueChangedが起動するのでそれが動かないように制御
    public void ValueChangedStage1_Left1()
    {
        if (loading)
        {
            // Pair k sends its left dropdown to slot 4k and, when its toggle is on, also to slot
            // 4k+2. Here k is 0, so slots 0 and 2. The right handlers use slots 4k+1 and 4k+3.
            makeSCV.GetChangesValue("2Panel", 0, dropDownChildren[0].options[dropDownChildren[0].value].text);
            //toggleのを参照しているのは読み込んでる時に値が書き換わり、再書き込みが起こらないため
            if(toggleChildren[0].isOn)
            {
                makeSCV.GetChangesValue("2Panel", 2, dropDownChildren[0].options[dropDownChildren[0].value].text);
            }
        }
    }


    public void ValueChangedStage1_Right1()
    {
        if (loading)
        {
            makeSCV.GetChangesValue("2Panel", 1, dropDownChildren[1].options[dropDownChildren[1].value].text);
            if(toggleChildren[1].isOn)
            {
            makeSCV.GetChangesValue("2Panel", 3, dropDownChildren[1].options[dropDownChildren[1].value].text);
            }
        }
    }

    public void ToggleChanged_Left1()
    {
        // Toggle handlers do not check loading. Turning a toggle off writes an empty string to its
        // slot; turning it on writes the current caption of the paired dropdown.
        if (!toggleChildren[0].isOn)
        {
            makeSCV.GetChangesValue("2Panel", 2, "");
        }
        else
        {
            makeSCV.GetChangesValue("2Panel", 2, dropDownChildren[0].options[dropDownChildren[0].value].text);
        }
    }

    public void ToggleChanged_Right1()
    {
        if (!toggleChildren[1].isOn)
        {
            makeSCV.GetChangesValue("2Panel", 3, "");
        }
        else
        {
            makeSCV.GetChangesValue("2Panel", 3, dropDownChildren[1].options[dropDownChildren[1].value].text);
        }
    }

    public void ValueChangedStage1_Left2()
    {
        if (loading)
        {
            // Pair 1: dropdown 2 feeds slots 4 and 6.
            makeSCV.GetChangesValue("2Panel", 4, dropDownChildren[2].options[dropDownChildren[2].value].text);
            if (toggleChildren[2].isOn)
            {
                makeSCV.GetChangesValue("2Panel", 6, dropDownChildren[2].options[dropDownChildren[2].value].text);
            }
        }
    }


    public void ValueChangedStage1_Right2()
    {
        if (loading)
        {
            // Dropdown 3 feeds slots 5 and 7.
            makeSCV.GetChangesValue("2Panel", 5, dropDownChildren[3].options[dropDownChildren[3].value].text);
            if (toggleChildren[3].isOn)
            {
                makeSCV.GetChangesValue("2Panel", 7, dropDownChildren[3].options[dropDownChildren[3].value].text);
            }
        }
    }

    public void ToggleChanged_Left2()
    {
        if (!toggleChildren[2].isOn)
        {
            makeSCV.GetChangesValue("2Panel", 6, "");
        }
        else
        {
            makeSCV.GetChangesValue("2Panel", 6, dropDownChildren[2].options[dropDownChildren[2].value].text);
        }
    }

    public void ToggleChanged_Right2()
    {
        if (!toggleChildren[3].isOn)
        {
            makeSCV.GetChangesValue("2Panel", 7, "");
        }
        else
        {
            makeSCV.GetChangesValue("2Panel", 7, dropDownChildren[3].options[dropDownChildren[3].value].text);
        }
    }

    public void ValueChangedStage1_Left3()
    {
        if (loading)
        {
            // Pair 2: dropdown 4 feeds slots 8 and 10.
            makeSCV.GetChangesValue("2Panel", 8, dropDownChildren[4].options[dropDownChildren[4].value].text);
            if (toggleChildren[4].isOn)
            {
                makeSCV.GetChangesValue("2Panel", 10, dropDownChildren[4].options[dropDownChildren[4].value].text);
            }
        }
    }


    public void ValueChangedStage1_Right3()
    {
        if (loading)
        {
            makeSCV.GetChangesValue("2Panel", 9, dropDownChildren[5].options[dropDownChildren[5].value].text);
            if (toggleChildren[5].isOn)
            {
                makeSCV.GetChangesValue("2Panel", 11, dropDownChildren[5].options[dropDownChildren[5].value].text);
            }
        }
    }

    public void ToggleChanged_Left3()
    {
        if (!toggleChildren[4].isOn)
        {
            makeSCV.GetChangesValue("2Panel", 10, "");
        }
        else
        {
            makeSCV.GetChangesValue("2Panel", 10, dropDownChildren[4].options[dropDownChildren[4].value].text);
        }
    }

    public void ToggleChanged_Right3()
    {
        if (!toggleChildren[5].isOn)
        {
            makeSCV.GetChangesValue("2Panel", 11, "");
        }
        else
        {
            makeSCV.GetChangesValue("2Panel", 11, dropDownChildren[5].options[dropDownChildren[5].value].text);
        }
    }

    public void ValueChangedStage1_Left4()
    {
        if (loading)
        {
            // Pair 3: dropdown 6 feeds slots 12 and 14.
            makeSCV.GetChangesValue("2Panel", 12, dropDownChildren[6].options[dropDownChildren[6].value].text);
            if (toggleChildren[6].isOn==true)
            {
                makeSCV.GetChangesValue("2Panel", 14, dropDownChildren[6].options[dropDownChildren[6].value].text);
            }
        }
    }

    public void ValueChangedStage1_Right4()
    {
        if (loading)
        {
            makeSCV.GetChangesValue("2Panel", 13, dropDownChildren[7].options[dropDownChildren[7].value].text);
            if (toggleChildren[7].isOn)
            {
                makeSCV.GetChangesValue("2Panel", 15, dropDownChildren[7].options[dropDownChildren[7].value].text);
            }
        }
    }

    public void ToggleChanged_Left4()
    {
        if (!toggleChildren[6].isOn)
        {
            makeSCV.GetChangesValue("2Panel", 14, "");
        }
        else
        {
            makeSCV.GetChangesValue("2Panel", 14, dropDownChildren[6].options[dropDownChildren[6].value].text);
        }
    }

    public void ToggleChanged_Right4()
    {
        if (!toggleChildren[7].isOn)
        {
            makeSCV.GetChangesValue("2Panel", 15, "");
        }
        else
        {
            makeSCV.GetChangesValue("2Panel", 15, dropDownChildren[7].options[dropDownChildren[7].value].text);
        }
    }

    public void ValueChangedStage1_Left5()
    {
        if (loading)
        {
            // Pair 4: dropdown 8 feeds slots 16 and 18.
            makeSCV.GetChangesValue("2Panel", 16, dropDownChildren[8].options[dropDownChildren[8].value].text);
            if (toggleChildren[8].isOn==true)
            {
                makeSCV.GetChangesValue("2Panel", 18, dropDownChildren[8].options[dropDownChildren[8].value].text);
            }
        }
    }

    public void ValueChangedStage1_Right5()
    {
        if (loading)
        {
            // Slots 17 and 19 are the right-hand columns of pair 4.
            makeSCV.GetChangesValue("2Panel", 17, dropDownChildren[0].options[dropDownChildren[9].value].text);
            if (toggleChildren[9].isOn)
            {
                makeSCV.GetChangesValue("2Panel", 19, dropDownChildren[0].options[dropDownChildren[9].value].text);
            }
        }
    }

    public void ToggleChanged_Left5()
    {
        if (!toggleChildren[8].isOn)
        {
            makeSCV.GetChangesValue("2Panel", 18, "");
        }
        else
        {
            makeSCV.GetChangesValue("2Panel", 18, dropDownChildren[8].options[dropDownChildren[8].value].text);
        }
    }

    public void ToggleChanged_Right5()
    {
        if (!toggleChildren[9].isOn)
        {
            makeSCV.GetChangesValue("2Panel", 19, "");
        }
        else
        {
            makeSCV.GetChangesValue("2Panel", 19, dropDownChildren[0].options[dropDownChildren[9].value].text);
        }
    }

    public void ClickedRamdomBtn()
    {
        selectSE.Play();
        // Starting a coroutine by name finds only a coroutine method on this component.
        StartCoroutine("StartRandom");
    }

    public void PlayerChange_InputField()
    {
        // Input field i gets question i from the manager, so that list must be at least as long as
        // the input field list.
        for (int i = 0; i < InputFieldChildren.Count; i++)
        {
            InputFieldChildren[i].text = UseImageSelectManager.Question_TwoPanels[i];
        }
    }

    IEnumerator StartRandom()
    {

        // Yielding a nested IEnumerator makes Unity run BackgroundActive to the end, one frame,
        // before the picks start.
        yield return BackgroundActive();

        for (int i = 0; i < dropDownChildren.Count; i++)
        {
            // The int overload excludes the upper bound, so picks run from 0 to count - 1.
            int ramdom = UnityEngine.Random.Range(0, count);
            // Setting value raises the dropdown's change event, so once loading is true the
            // handlers above send each random pick to the CSV writer.
            dropDownChildren[i].value = ramdom;
            yield return ProgressBarUpdate(i);
        }

        selectingBackground.SetActive(false);
    }

    IEnumerator BackgroundActive()
    {
        selectingBackground.SetActive(true);
        progressBarImage.fillAmount = 0;
        yield return null;
    }

    IEnumerator ProgressBarUpdate(int i)
    {
        // The fill is set before each pick is counted. With 10 dropdowns it goes 0, 0.1, up to
        // 0.9, and the background is hidden before it reaches 1.
        float amount = 1f * i / dropDownChildren.Count;
        progressBarImage.fillAmount = amount;
        yield return null;
    }

}
