/*
 * Scans a resource folder beside the application data path for image and video files on the first
 * Awake and builds one shared list of dropdown options, showing video files with a video icon
 * sprite. It then fills every Dropdown under a parent object with those options. Static lists keep
 * the files, options and found controls across instances, so later Awakes only reattach the
 * existing options to newly found dropdowns. Selection changes reach the CSV maker only after a
 * half-second delay counted in Update. CSVDataMatching applies saved names back onto the
 * dropdowns, and a coroutine picks random entries while filling a progress bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LoadImage_1panel : MonoBehaviour
{
    [SerializeField] private GameObject selectingBackground;
    [SerializeField] private Image progressBarImage;
    [SerializeField] private AudioSource selectSE;
    /// <summary>
    /// Static, so these lists outlive this instance; later Awakes rebuild the control lists but
    /// reuse the option data.
    /// </summary>
    private static List<Dropdown> dropDownChildren = new List<Dropdown>();
    private static List<TMP_InputField> InputFieldChildren = new List<TMP_InputField>();
    private static List<Text> inputTextChildren = new List<Text>();
    private static List<Dropdown.OptionData> optionData = new List<Dropdown.OptionData>();

    /// <summary>
    /// Exclusive upper bound for random picks. With an empty folder it stays 0, and Random.Range(0,
    /// 0) returns 0, which is the single placeholder option.
    /// </summary>
    private static int count;
    private static List<string> fileName = new List<string>();
    private DirectoryInfo dir;
    private static List<FileInfo> fileList = new List<FileInfo>();
    private int fileCount;
    private string path;
    private Sprite sprite;
    private Texture2D texture;
    private WWW www;
    /// <summary>
    /// Set after the first full scan; from then on Awake skips scanning and only rebinds dropdowns.
    /// </summary>
    private static bool OnlyAwake = false;
    private static bool OnlyRead = false;
    private float time;
    /// <summary>
    /// Stays false until Update has counted more than 0.5 seconds, so the value assignments made in
    /// Awake are not reported to makeSCV.
    /// </summary>
    private bool loading = false;
    /// <summary>
    /// Maps a name key to the path used as that entry's thumbnail; it is handed to
    /// UseImageSelectManager.Check_Thumbnail in Start.
    /// </summary>
    private static Dictionary<string, string> thumnail_image = new Dictionary<string, string>();
    private List<string> debugString;
    private int debugInt;

    public Text Address_txt;
    public MakeSCVForUseImage makeSCV;
    public Texture2D VideoIcon;
    [SerializeField] private GameObject Dropdown_Parent;
    private static FileInfo[] info;


    void Awake()
    {
        debugString = new List<string>();
        debugInt = 0;
        // Checked before the folder is created below, so on a run where it does not yet exist the
        // label is not set.
        if (Directory.Exists(Application.dataPath + "/../YOUR_RESOURCES/1Panels"))
        {
            string path = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/1Panels").FullName;
            Address_txt.text = "YOUR_RESOURCES_Path: " + path;
        }

        time = 0f;
        loading = false;
        if (!OnlyAwake)
        {
            Directory.CreateDirectory(Application.dataPath + "/../YOUR_RESOURCES/1Panels");
            DirectoryInfo dir = new DirectoryInfo(Application.dataPath + "/../YOUR_RESOURCES/1Panels");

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
            // Sorting fixes the order, so option index k always corresponds to fileList[k];
            // CSVDataMatching relies on this when it maps a selected value back to a file path.
            fileList.Sort((x, y) => x.Name.CompareTo(y.Name));
            fileCount = fileList.Count;
            count = fileCount;
            if (fileCount != 0)
            {
                for (int i = 0; i < fileCount; i++)
                {
                    path = "file://" + fileList[i];


                    // Commas are removed from the display name, so "a,b.png" becomes "ab.png".
                    // These names are the texts later sent to makeSCV and matched in
                    // CSVDataMatching.
                    fileName.Add(Path.GetFileName(path).Replace(",", ""));
                    www = new WWW(path);
                    texture = www.texture;
                    www.Dispose();

                    // Both lower- and upper-case forms of each video extension swap in VideoIcon.
                    // A mixed-case form such as ".Mp4" keeps the texture read from the file.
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

                    // The sprite covers the whole texture, with its pivot at the bottom-left
                    // corner.
                    sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);

                    optionData.Add(new Dropdown.OptionData(fileName[i], sprite));

                    // A reference comparison with VideoIcon is how the video case is detected
                    // here.
                    if (texture == VideoIcon)
                    {
                        string dirPath = fileList[i].FullName;
                        // Only the text before the first dot is passed, so "clip.v2.mp4" becomes
                        // "clip".
                        UseImageSelectManager.Add_Thumbnail("1", fileName[i].Split('.')[0]);
                        string pictPath = Get_Thumnail(dirPath);
                        thumnail_image.Add(Path.GetFileName(fileName[i]), pictPath);
                    }
                    else
                    {
                        string[] _fileName = fileName[i].Split('.');
                        thumnail_image[_fileName[0]] = path;
                    }
                }
            }

            else
            {
                // With no files, one placeholder from StreamingAssets is added, so every dropdown
                // has an option and fileList[0] exists for the loop below.
                string _path = "NoImage.png";
                string noImageUrl = "file://" + Application.streamingAssetsPath + "/" + _path;


                fileList.Add(new FileInfo(Application.streamingAssetsPath + "/" + _path));
                fileName.Add(Path.GetFileNameWithoutExtension(noImageUrl));
                WWW noImageWww = new WWW(noImageUrl);

                texture = noImageWww.texture;

                sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);

                optionData.Add(new Dropdown.OptionData(Path.GetFileNameWithoutExtension(_path), sprite));

                thumnail_image.Add(Path.GetFileNameWithoutExtension(noImageUrl), noImageUrl);

            }

            // GetComponentsInChildren also returns the parent itself. Each object is tested as
            // Dropdown, then input field, then Text, so it lands in one list only.
            foreach (Transform child_dropdown in Dropdown_Parent.GetComponentsInChildren<Transform>())
            {

                if (child_dropdown.GetComponent<Dropdown>() != null)
                {
                    child_dropdown.GetComponent<Dropdown>().ClearOptions();
                    dropDownChildren.Add(child_dropdown.GetComponent<Dropdown>());
                    child_dropdown.GetComponent<Dropdown>().AddOptions(optionData);

                    child_dropdown.GetComponent<Dropdown>().value = 0;
                    debugString.Add(child_dropdown.GetComponent<Dropdown>().captionText.text);
                    // Every dropdown starts at option 0, so the manager receives one entry per
                    // dropdown, all pointing at the first sorted file. CSVDataMatching later
                    // overwrites these entries by index.
                    UseImageSelectManager.OnePanelImages.Add(new WWW("file://" + fileList[0]).texture);
                    UseImageSelectManager.UseImageURL_OnePanels.Add(fileList[0].FullName);
                }
                else if (child_dropdown.GetComponent<TMP_InputField>() != null)
                {
                    InputFieldChildren.Add(child_dropdown.GetComponent<TMP_InputField>());
                }
                else if (child_dropdown.GetComponent<Text>() != null)
                {
                    inputTextChildren.Add(child_dropdown.GetComponent<Text>());
                }
            }
            OnlyAwake = true;
            return;
        }

        // Rebuilds the dropdown and input-field lists from the current hierarchy and reuses the
        // static options. Values are not reset here, and nothing is appended to the manager's
        // lists.
        if (OnlyAwake)
        {
            Debug.Log("入った");
            dropDownChildren.Clear();
            InputFieldChildren.Clear();
            foreach (Transform child_dropdown in Dropdown_Parent.GetComponentsInChildren<Transform>())
            {

                if (child_dropdown.GetComponent<Dropdown>() != null)
                {
                    child_dropdown.GetComponent<Dropdown>().ClearOptions();
                    dropDownChildren.Add(child_dropdown.GetComponent<Dropdown>());
                    child_dropdown.GetComponent<Dropdown>().AddOptions(optionData);
                    debugString.Add(child_dropdown.GetComponent<Dropdown>().captionText.text);
                }
                else if (child_dropdown.GetComponent<TMP_InputField>() != null)
                {
                    InputFieldChildren.Add(child_dropdown.GetComponent<TMP_InputField>());
                }
            }
        }
    }

    private void Start()
    {
        // Runs after every Awake in the scene, so thumnail_image is filled by then.
        UseImageSelectManager.Check_Thumbnail("1", thumnail_image);
    }

    void Update()
    {
        // Once time passes 0.5 seconds, loading turns true for good; time keeps counting
        // afterwards but no longer matters.
        if (loading == false && time > 0.5f)
        {
            loading = true;
        }
        else
        {
            time += Time.deltaTime;
        }

    }

    /// <summary>
    /// Looks in the video's own folder for a file with the same base name and an image extension:
    /// "clip.mp4" beside "clip.png" yields the png path. The extension test is case-sensitive, so
    /// "clip.PNG" is not found, and when nothing matches the video path itself is returned.
    /// </summary>
    private string Get_Thumnail(string file_path)
    {
        string dir_path = Path.GetDirectoryName(file_path);
        string file_name = Path.GetFileName(file_path);
        string[] files = Directory.GetFiles(dir_path);
        string[] ext = new string[] { ".png", ".jpeg", ".jpg", ".gif", ".bmp" };

        foreach (string f in files)
        {
            if (ext.Contains(Path.GetExtension(f)) && Path.GetFileNameWithoutExtension(file_name) == Path.GetFileNameWithoutExtension(f))
            {
                return f;
            }
        }
        return file_path;
    }

    /// <summary>
    /// For each dropdown, appends an empty string and then the selected option text to
    /// ImageName_OnePanels, then hands the whole list to makeSCV as Panel01.
    /// </summary>
    private void SendCSV()
    {
        for (int i = 0; i < dropDownChildren.Count; i++)
        {
            UseImageSelectManager.ImageName_OnePanels.Add("");
            UseImageSelectManager.ImageName_OnePanels.Add(dropDownChildren[i].options[dropDownChildren[i].value].text);
            Debug.Log("name: " + UseImageSelectManager.ImageName_OnePanels[i]);
        }
        Debug.Log("SendCSV");
        makeSCV.WakeUpMakingCSV(MakeSCVForUseImage.PanelNumber.Panel01, UseImageSelectManager.ImageName_OnePanels);
    }

    /// <summary>
    /// Forces each collected Text to rebuild its glyphs after dropdown values were changed without
    /// callbacks.
    /// </summary>
    private void UpdateText()
    {
        for (int i = 0; i < inputTextChildren.Count; i++)
        {
            inputTextChildren[i].FontTextureChanged();
        }
    }

    /// <summary>
    /// CSVData[j] is paired with dropDownChildren[j] and UseImageURL_OnePanels[j], so the data must
    /// not be longer than either list. Each name is compared with every option; a match selects
    /// that option without firing callbacks, and no match falls back to option 0. For example, data
    /// ["b.png","x"] with options [a.png, b.png] sets the first dropdown to 1 and the second to 0.
    /// With duplicate option names, the last match wins.
    /// </summary>
    public void CSVDataMatching(List<string> CSVData)
    {
        int i = 0;
        debugInt++;
        Debug.Log("来た回数: " + debugInt);
        for (int j = 0; j < CSVData.Count; j++)
        {
            bool searched = false;
            for (int k = 0; k < optionData.Count; k++)
            {
                if (CSVData[j] == optionData[k].text)
                {
                    DropDownExt.SetIsOnWithoutCallback(dropDownChildren[j], k);
                    UseImageSelectManager.UseImageURL_OnePanels[j] = fileList[dropDownChildren[j].value].FullName;
                    searched = true;
                    UpdateText();
                }
            }
            if (!searched)
            {
                DropDownExt.SetIsOnWithoutCallback(dropDownChildren[j], 0);
                UseImageSelectManager.UseImageURL_OnePanels[j] = fileList[dropDownChildren[j].value].FullName;
                UpdateText();
            }
            i++;

        }
    }

    /// <summary>
    /// Each stage handler reports dropdown N-1's selected text with index N-1, and is ignored until
    /// loading is true.
    /// </summary>
    public void ValueChangedStage1()
    {
        if (loading)
        {
            makeSCV.GetChangesValue("1Panel", 0, dropDownChildren[0].options[dropDownChildren[0].value].text);
            Debug.Log("Changed!");
        }
    }
    public void ValueChangedStage2()
    {
        if (loading)
        {
            makeSCV.GetChangesValue("1Panel", 1, dropDownChildren[1].options[dropDownChildren[1].value].text);
        }
    }
    public void ValueChangedStage3()
    {
        if (loading)
        {
            Debug.Log("値を変えた");
            makeSCV.GetChangesValue("1Panel", 2, dropDownChildren[2].options[dropDownChildren[2].value].text);
        }
    }
    public void ValueChangedStage4()
    {
        if (loading)
        {
            makeSCV.GetChangesValue("1Panel", 3, dropDownChildren[3].options[dropDownChildren[3].value].text);
        }
    }
    public void ValueChangedStage5()
    {
        if (loading)
        {
            makeSCV.GetChangesValue("1Panel", 4, dropDownChildren[4].options[dropDownChildren[4].value].text);
        }
    }
    public void ClickedRamdomBtn()
    {
        selectSE.Play();
        StartCoroutine("StartRandom");
    }

    /// <summary>
    /// Setting value through the property fires onValueChanged, so the stage handlers report the
    /// reset once loading is true.
    /// </summary>
    public void PlayerChange_ToggleAndDropdown()
    {
        for (int i = 0; i < dropDownChildren.Count; i++)
        {
            dropDownChildren[i].value = 0;
        }
    }

    /// <summary>
    /// Needs at least as many questions in Question_OnePanels as there are input fields.
    /// </summary>
    public void PlayerChange_InputField()
    {
        Debug.Log(InputFieldChildren.Count);
        for (int i = 0; i < InputFieldChildren.Count; i++)
        {
            
            InputFieldChildren[i].text = UseImageSelectManager.Question_OnePanels[i];
        }
    }

    /// <summary>
    /// Shows the overlay, then gives each dropdown a random index in [0, count), waiting a frame
    /// per step. Each assignment fires onValueChanged, so the choices are reported like manual
    /// changes.
    /// </summary>
    IEnumerator StartRandom()
    {
        yield return   BackgroundActive();

        for (int i = 0; i < dropDownChildren.Count; i++)
        {

            int randomNumber = UnityEngine.Random.Range(0, count);

            dropDownChildren[i].value = randomNumber;

            yield return  ProgressBarUpdate(i);
        }

        selectingBackground.SetActive(false);
    }

    IEnumerator BackgroundActive()
    {
        selectingBackground.SetActive(true);
        progressBarImage.fillAmount = 0.0f;
        yield return null;
    }
    IEnumerator ProgressBarUpdate(int i)
    {
              // Computed before step i counts as done: with 5 dropdowns the last step shows 4/5 =
              // 0.8, and the overlay is hidden without the bar reaching 1.
              float normal = (1.0f * i) / dropDownChildren.Count;
               progressBarImage.fillAmount = normal;

        yield return null;
    }


}
