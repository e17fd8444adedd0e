/*
 * Builds a results screen of panels, each showing one selected picture or video with two text
 * labels attached, and later removes them. RespawnImage reads a layout code from Num_Of_Panels.NOP
 * and clones ResultImageObject 2, 3, 4, 9 or 15 times in a fixed grid. For each panel it takes the
 * media path from the current set's block of the matching UseImageSelectManager list. Its labels
 * show per-panel dwell time and gaze distance from StaticVariableField, and the same values are
 * copied into GazeView's logs. Start must run before RespawnImage so the panel list exists, and
 * DestroyImage and DestroyTextObj remove what it created.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Video;

public class DisplayImage : MonoBehaviour
{

    /// <summary>
    /// Uniform x and y scale given to each spawned panel, chosen by layout. Fewer panels get a
    /// larger scale, from 7.66 for two panels down to 2.5 for fifteen. The z scale is always left
    /// as the prefab's own.
    /// </summary>
    private const float SCALE_2PANEL = 7.66f;
    /// <summary>
    /// The three- and four-panel layouts share the value 4.98, so their panels are the same size
    /// and differ only in count and placement.
    /// </summary>
    private const float SCALE_3PANEL = 4.98f;
    private const float SCALE_4PANEL = 4.98f;
    private const float SCALE_9PANEL = 3.17f;
    private const float SCALE_15PANEL = 2.5f;

    /// <summary>
    /// RespawnImage declares locals named Image_N, Image_M, Image_L and Image_LL. Inside it those
    /// names mean the Image child of each spawned panel, and these Inspector fields are not read or
    /// written by any method here.
    /// </summary>
    public GameObject Image_N;
    public GameObject Image_M;
    public GameObject Image_L;
    public GameObject Image_LL;
    /// <summary>
    /// Cloned once per panel. It must contain Canvas/Mask/Image with an Image component and
    /// Canvas/Mask/VideoImage with RawImage and VideoPlayer. RespawnImage finds both children by
    /// these exact paths and calls .gameObject on the result, so a missing child yields null from
    /// Transform.Find and the call throws.
    /// </summary>
    public GameObject ResultImageObject;

    /// <summary>
    /// Template for video output: each video panel gets its own new RenderTexture built with this
    /// one's settings, so the panels do not draw into one shared texture.
    /// </summary>
    public RenderTexture rt;

    /// <summary>
    /// Every panel spawned by RespawnImage is added here so DestroyImage can remove it. The list
    /// stays null until Start creates it, so neither method may run before Start.
    /// </summary>
    private List<GameObject> images = default(List<GameObject>);

    /// <summary>
    /// texture, sprite and ratio are overwritten for each picture panel. After RespawnImage returns
    /// they hold only the values from the last picture loaded.
    /// </summary>
    private Texture2D texture;
    private Sprite sprite;
    /// <summary>
    /// Shorter side's scale after fitting the longer side to 0.02; only meaningful while one
    /// picture is being sized.
    /// </summary>
    private float ratio;

    //  Canvas を instantiate で参照するために用意
    //  Inspectorからはオブジェクトの文字レンダラーを
    //  制御するために文字オブジェクトを参照する
    [SerializeField] private GameObject parentCanvas;
    /// <summary>
    /// Label prefabs cloned once per panel each. Each clone must carry a DwellTimeAndGazeDistance
    /// component and a TMPro TMP_Text, which RespawnImage fetches right after cloning.
    /// </summary>
    [SerializeField] private GameObject DwellTimeText;
    [SerializeField] private GameObject GazeDistanceText;

    /// <summary>
    /// True from Start until the arrow timer in Update clears it. It is read only by the
    /// fifteen-panel assessment branch, to decide whether labels are made and values logged and
    /// zeroed.
    /// </summary>
    private bool isOnce;
    /// <summary>
    /// Seconds accumulated since the first right-arrow press. Nothing in this class resets it, so
    /// once it passes 0.2 it stays past it.
    /// </summary>
    private float delta;
    /// <summary>
    /// Latched true on the first right-arrow press and never set back to false here, so the timer
    /// keeps running on every frame after that.
    /// </summary>
    private bool RightArrowPush;

    // Use this for initialization
    void Start()
    {
        // Created here because RespawnImage and DestroyImage both use the list directly with no
        // null check.
        images = new List<GameObject>();
        // Labels stay enabled for the fifteen-panel assessment layout until the right-arrow timer
        // clears this.
        isOnce = true;
        RightArrowPush = false;
    }

    // Update is called once per frame
    void Update()
    {
        // 矢印が押されたことを検出する用
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            // Only the first press starts the timer; later presses find the flag already set and
            // change nothing.
            if (!RightArrowPush)
            {
                RightArrowPush = true;
            }
        }
        if (RightArrowPush == true)
        {
            delta += Time.deltaTime; //  経過時間をカウント
            if (delta >= 0.2f)       //  0.2f秒経過したら処理
            {
                // For example, at 60 frames per second delta reaches 0.2 after roughly 12 frames.
                // From then on every RespawnImage call in the fifteen-panel assessment layout
                // skips its labels, logging and reset.
                isOnce = false;
            }
        }
    }

    /// <summary>
    /// Spawns one panel per slot for the current layout and fills each with its label pair and
    /// media. It adds to images without clearing the list first, so two calls with no DestroyImage
    /// between them leave both sets of panels in the scene.
    /// </summary>
    public void RespawnImage()
    {
        int NOP = Num_Of_Panels.NOP;
        // Layout codes run opposite to panel counts: 4 gives 2 panels, 3 gives 3, 2 gives 4, 1
        // gives 9 and 0 gives 15. Any other value spawns nothing.
        switch (NOP)
        {
            // 2パネル
            case 4:
                // Each pass builds one panel in this order: clone, scale, record in images,
                // labels, then media.
                for (int i = 0; i < 2; i++)
                {
                    // Two panels side by side at height 0.9314. x = i % 2 * 9.65 + 244.54 gives
                    // 244.54 for i = 0 and 254.19 for i = 1.
                    GameObject obj = Instantiate(ResultImageObject, new Vector3(i % 2 * 9.65f + 244.54f, 0.9314f, 0.05f), new Quaternion(0, 180, 0, 0));
                    // Only x and y are replaced; the prefab's z scale is carried over.
                    obj.transform.localScale = new Vector3(SCALE_2PANEL, SCALE_2PANEL, obj.transform.localScale.z);
                    // Recorded so DestroyImage can remove this clone later.
                    images.Add(obj);

                    // Both children are looked up inside this clone. The extension test further
                    // down decides whether the picture child or the video child carries the media.
                    GameObject Image_N = obj.transform.Find("Canvas/Mask/Image").gameObject;
                    GameObject VideoImage = obj.transform.Find("Canvas/Mask/VideoImage").gameObject;

                    // Assessment mode reads per-panel values from DwellTime_flo_arr and
                    // GazeDistance_flo_arr and zeroes them afterwards. Normal mode reads the arr2
                    // arrays and leaves them as they are. Both index by the panel number i.
                    if (AssessmentMode.Assessment == true)
                    {
                        // 実験用表示（ Prefab に指定した Canvas を参照する Text を表示するフィールド ）
                        // Mode : true のとき実験モード
                        // 実験用：滞留時間，注視点広がり
                        GameObject Text_1 = Instantiate(DwellTimeText, new Vector3(0, 0, 0), Quaternion.identity);
                        GameObject Text_2 = Instantiate(GazeDistanceText, new Vector3(0, 0, 0), Quaternion.identity);
                        // Each label is cloned at the origin and then reparented to parentCanvas.
                        // Assigning transform.parent keeps the label's world position, and
                        // TransformChange is then handed this panel's transform.
                        Text_1.transform.parent = parentCanvas.transform;
                        Text_2.transform.parent = parentCanvas.transform;
                        Text_1.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_2.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        // N1 gives one decimal, so a dwell of 3.46 shows as "3.5[s]". N0 rounds
                        // and adds group separators for the current culture, so a distance of
                        // 1234.6 shows as "1,235[px]" under an English culture.
                        Text_1.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.DwellTime_flo_arr[i].ToString("N1") + "[s]";
                        Text_2.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.GazeDistance_flo_arr[i].ToString("N0") + "[px]";

                        // The shown values are copied into GazeView's logs at slot i before the
                        // source slots are cleared below.
                        GazeView.DwellTime_flo_Log[i] = StaticVariableField.DwellTime_flo_arr[i];
                        GazeView.GazeDistance_flo_Log[i] = StaticVariableField.GazeDistance_flo_arr[i];
                        // Kept in the shared list so DestroyTextObj can remove these labels later.
                        StaticVariableField.textObj_list.Add(Text_1);
                        StaticVariableField.textObj_list.Add(Text_2);

                        //  リセットは余裕を持って（ 代入のとき ）
                        StaticVariableField.DwellTime_flo_arr[i] = 0.0f;
                        // Zeroed only in assessment mode, and only after display and logging, so
                        // the next set's measurements start from zero in this slot.
                        StaticVariableField.GazeDistance_flo_arr[i] = 0.0f;
                    }
                    else if (AssessmentMode.Assessment == false)
                    {
                        // 通常モード
                        // 実験用：滞留時間，注視点広がり
                        GameObject Text_1 = Instantiate(DwellTimeText, new Vector3(0, 0, 0), Quaternion.identity);
                        GameObject Text_2 = Instantiate(GazeDistanceText, new Vector3(0, 0, 0), Quaternion.identity);
                        Text_1.transform.parent = parentCanvas.transform;
                        Text_2.transform.parent = parentCanvas.transform;
                        Text_1.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_2.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        // Normal mode shows and logs the arr2 values but does not clear them, so
                        // the same values reappear on the next RespawnImage call unless something
                        // else changes them.
                        Text_1.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.DwellTime_flo_arr2[i].ToString("N1") + "[s]";
                        Text_2.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.GazeDistance_flo_arr2[i].ToString("N0") + "[px]";

                        GazeView.DwellTime_flo_Log[i] = StaticVariableField.DwellTime_flo_arr2[i];
                        GazeView.GazeDistance_flo_Log[i] = StaticVariableField.GazeDistance_flo_arr2[i];
                        StaticVariableField.textObj_list.Add(Text_1);
                        StaticVariableField.textObj_list.Add(Text_2);
                    }

                    //selectパネルのimage引き継いで表示
                    //jpg,png対応
                    string[] samples ={".BMP",".JPEG",".JPG",".GIF",".PNG",".png",".bmp",".jpg",".jpeg","gif"};
                    // The path index is (Set_Counter - 1) * Panel_Max + i, so each set owns a
                    // block of Panel_Max entries. With Set_Counter 2 and Panel_Max 15, panel i = 1
                    // reads entry 16. The extension is upper-cased before the lookup, so "a.jpg"
                    // gives ".JPG" and loads as a picture, while "clip.mp4" gives ".MP4" and takes
                    // this video branch.
                    if(!samples.Contains(Path.GetExtension(UseImageSelectManager.TwoPanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]).ToUpper()))
                    {
                        // The picture child is hidden so only the video surface shows in this
                        // panel.
                        Image_N.SetActive(false);

                        // A fresh RenderTexture with rt's settings is made for each panel; reusing
                        // rt itself would make every video panel draw into one texture.
                        RenderTexture r = new RenderTexture(rt);
                        // The RawImage shows the same texture the VideoPlayer renders into, so
                        // both must point at r.
                        VideoImage.GetComponent<RawImage>().texture = r;
                        VideoPlayer videoPlayer = VideoImage.GetComponent<VideoPlayer>();
                        videoPlayer.targetTexture = r;
                        // The VideoPlayer plays from this path.
                        videoPlayer.url = UseImageSelectManager.TwoPanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i];
                        // Only the two-panel layout stops the player after setting its URL. The
                        // other layouts leave the player as its component settings make it.
                        videoPlayer.Stop();
                    }else{
                        // The WWW texture is read once the download has finished, and the request
                        // is then released.
                        WWW w = new WWW(UseImageSelectManager.TwoPanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]);
                        // Spins until the request finishes, so the frame and the whole
                        // RespawnImage call wait on each picture in turn.
                        while (!w.isDone) { }
                        texture = w.texture;
                        w.Dispose();
                        // Fits the longer side to 0.02 and scales the shorter side by the aspect
                        // ratio. A 1920x1080 picture gives ratio = 0.02 * 1080 / 1920 = 0.01125
                        // and scale (0.02, 0.01125, 1). A square picture also takes this branch,
                        // with ratio 0.02.
                        if (texture.width >= texture.height)
                        {
                            ratio = 0.02f * texture.height / texture.width;
                            Image_N.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
                        }
                        else if (texture.height >= texture.width)
                        {
                            // Portrait case: a 1080x1920 picture gives ratio 0.01125 and scale
                            // (0.01125, 0.02, 1), the same fit with the axes swapped.
                            ratio = 0.02f * texture.width / texture.height;
                            Image_N.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
                        }
                        else if (texture.height == texture.width)
                        {
                            Image_N.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
                        }

                        // The sprite covers the whole texture, and its pivot Vector2.zero sits at
                        // the sprite's bottom-left corner.
                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        Image_N.GetComponent<Image>().sprite = sprite;
                        // White tint with alpha 0.7, so the picture draws at 70% opacity over
                        // whatever lies behind it.
                        Image_N.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
                    }
                }

                break;
            // 3パネル
            case 3:
                for (int i = 0; i < 3; i++)
                {
                    // Three panels in one row at height 0.76. Since i < 3, i % 3 is i, giving x =
                    // 243.0, 249.23 and 255.46.
                    GameObject obj = Instantiate(ResultImageObject, new Vector3(i % 3 * 6.23f + 243.0f, 0.76f, 0.05f), new Quaternion(0, 180, 0, 0)) as GameObject;
                    obj.transform.localScale = new Vector3(SCALE_3PANEL, SCALE_3PANEL, obj.transform.localScale.z);
                    // Recorded so DestroyImage can remove this clone later.
                    images.Add(obj);
                    GameObject Image_M = obj.transform.Find("Canvas/Mask/Image").gameObject;
                    GameObject VideoImage2 = obj.transform.Find("Canvas/Mask/VideoImage").gameObject;

                    // Label handling matches the two-panel layout: assessment mode reads and then
                    // zeroes arr, and normal mode reads arr2 and leaves it as it is.
                    if (AssessmentMode.Assessment == true)
                    {
                        // 実験用表示（ Prefab に指定した Canvas を参照する Text を表示するフィールド ）
                        // Mode : true のとき実験モード
                        // 実験用：滞留時間，注視点広がり
                        GameObject Text_1 = Instantiate(DwellTimeText, new Vector3(0, 0, 0), Quaternion.identity);
                        GameObject Text_2 = Instantiate(GazeDistanceText, new Vector3(0, 0, 0), Quaternion.identity);
                        Text_1.transform.parent = parentCanvas.transform;
                        Text_2.transform.parent = parentCanvas.transform;
                        Text_1.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_2.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_1.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.DwellTime_flo_arr[i].ToString("N1") + "[s]";
                        Text_2.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.GazeDistance_flo_arr[i].ToString("N0") + "[px]";

                        GazeView.DwellTime_flo_Log[i] = StaticVariableField.DwellTime_flo_arr[i];
                        GazeView.GazeDistance_flo_Log[i] = StaticVariableField.GazeDistance_flo_arr[i];
                        StaticVariableField.textObj_list.Add(Text_1);
                        StaticVariableField.textObj_list.Add(Text_2);

                        //  リセットは余裕を持って（ 代入のとき ）
                        StaticVariableField.DwellTime_flo_arr[i] = 0.0f;
                        StaticVariableField.GazeDistance_flo_arr[i] = 0.0f;
                    }
                    else if (AssessmentMode.Assessment == false)
                    {
                        // 通常モード
                        // 実験用：滞留時間，注視点広がり
                        GameObject Text_1 = Instantiate(DwellTimeText, new Vector3(0, 0, 0), Quaternion.identity);
                        GameObject Text_2 = Instantiate(GazeDistanceText, new Vector3(0, 0, 0), Quaternion.identity);
                        Text_1.transform.parent = parentCanvas.transform;
                        Text_2.transform.parent = parentCanvas.transform;
                        Text_1.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_2.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_1.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.DwellTime_flo_arr2[i].ToString("N1") + "[s]";
                        Text_2.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.GazeDistance_flo_arr2[i].ToString("N0") + "[px]";

                        GazeView.DwellTime_flo_Log[i] = StaticVariableField.DwellTime_flo_arr2[i];
                        GazeView.GazeDistance_flo_Log[i] = StaticVariableField.GazeDistance_flo_arr2[i];
                        StaticVariableField.textObj_list.Add(Text_1);
                        StaticVariableField.textObj_list.Add(Text_2);
                    }

                    //selectパネルのimage引き継いで表示
                    //jpg,png対応
                    string[] samples ={".BMP",".JPEG",".JPG",".GIF",".PNG",".png",".bmp",".jpg",".jpeg","gif"};
                    // Same set-block index and extension test, applied to the three-panel path
                    // list.
                    if(!samples.Contains(Path.GetExtension(UseImageSelectManager.ThreePanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]).ToUpper()))
                    {
                        Image_M.SetActive(false);

                        RenderTexture r1 = new RenderTexture(rt);
                        VideoImage2.GetComponent<RawImage>().texture = r1;
                        VideoPlayer videoPlayer1 = VideoImage2.GetComponent<VideoPlayer>();
                        videoPlayer1.targetTexture = r1;
                        // Unlike the two-panel layout, Stop is not called after the URL is set.
                        videoPlayer1.url = UseImageSelectManager.ThreePanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i];
                    }else{
                        // Loading, aspect fit, sprite and tint follow the two-panel steps exactly.
                        WWW w1 = new WWW(UseImageSelectManager.ThreePanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]);
                        while (!w1.isDone) { }
                        texture = w1.texture;
                        w1.Dispose();
                        if (texture.width >= texture.height)
                        {
                            ratio = 0.02f * texture.height / texture.width;
                            Image_M.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
                        }
                        else if (texture.height >= texture.width)
                        {
                            ratio = 0.02f * texture.width / texture.height;
                            Image_M.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
                        }
                        else if (texture.height == texture.width)
                        {
                            Image_M.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
                        }

                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        Image_M.GetComponent<Image>().sprite = sprite;
                        Image_M.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
                    }
                }
                break;
            // 4パネル
            case 2:
                for (int i = 0; i < 4; i++)
                {
                    // A 2x2 grid. x uses i % 2 for the column, giving 244.54 or 254.19. y uses
                    // integer division i / 2 for the row, so i = 0 and 1 sit at 4.093 and i = 2
                    // and 3 at 4.093 - 6.0 = -1.907.
                    GameObject obj = Instantiate(ResultImageObject, new Vector3(i % 2 * 9.65f + 244.54f, i / 2 * -6.0f + 4.093f, 0.05f), new Quaternion(0, 180, 0, 0)) as GameObject;
                    obj.transform.localScale = new Vector3(SCALE_4PANEL, SCALE_4PANEL, obj.transform.localScale.z);
                    // Recorded so DestroyImage can remove this clone later.
                    images.Add(obj);
                    GameObject Image_L = obj.transform.Find("Canvas/Mask/Image").gameObject;
                    GameObject VideoImage3 = obj.transform.Find("Canvas/Mask/VideoImage").gameObject;

                    // Same label handling as the other layouts: the mode decides which arrays are
                    // shown and logged, and whether they are zeroed.
                    if (AssessmentMode.Assessment == true)
                    {
                        // 実験用表示（ Prefab に指定した Canvas を参照する Text を表示するフィールド ）
                        // Mode : true のとき実験モード
                        // 実験用：滞留時間，注視点広がり
                        GameObject Text_1 = Instantiate(DwellTimeText, new Vector3(0, 0, 0), Quaternion.identity);
                        GameObject Text_2 = Instantiate(GazeDistanceText, new Vector3(0, 0, 0), Quaternion.identity);
                        Text_1.transform.parent = parentCanvas.transform;
                        Text_2.transform.parent = parentCanvas.transform;
                        Text_1.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_2.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_1.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.DwellTime_flo_arr[i].ToString("N1") + "[s]";
                        Text_2.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.GazeDistance_flo_arr[i].ToString("N0") + "[px]";

                        GazeView.DwellTime_flo_Log[i] = StaticVariableField.DwellTime_flo_arr[i];
                        GazeView.GazeDistance_flo_Log[i] = StaticVariableField.GazeDistance_flo_arr[i];
                        StaticVariableField.textObj_list.Add(Text_1);
                        StaticVariableField.textObj_list.Add(Text_2);

                        //  リセットは余裕を持って（ 代入のとき ）
                        StaticVariableField.DwellTime_flo_arr[i] = 0.0f;
                        StaticVariableField.GazeDistance_flo_arr[i] = 0.0f;
                    }
                    else if (AssessmentMode.Assessment == false)
                    {
                        // 通常モード
                        // 実験用：滞留時間，注視点広がり
                        GameObject Text_1 = Instantiate(DwellTimeText, new Vector3(0, 0, 0), Quaternion.identity);
                        GameObject Text_2 = Instantiate(GazeDistanceText, new Vector3(0, 0, 0), Quaternion.identity);
                        Text_1.transform.parent = parentCanvas.transform;
                        Text_2.transform.parent = parentCanvas.transform;
                        Text_1.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_2.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_1.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.DwellTime_flo_arr2[i].ToString("N1") + "[s]";
                        Text_2.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.GazeDistance_flo_arr2[i].ToString("N0") + "[px]";

                        GazeView.DwellTime_flo_Log[i] = StaticVariableField.DwellTime_flo_arr2[i];
                        GazeView.GazeDistance_flo_Log[i] = StaticVariableField.GazeDistance_flo_arr2[i];
                        StaticVariableField.textObj_list.Add(Text_1);
                        StaticVariableField.textObj_list.Add(Text_2);
                    }

                    //selectパネルのimage引き継いで表示
                    //jpg,png対応
                    string[] samples ={".BMP",".JPEG",".JPG",".GIF",".PNG",".png",".bmp",".jpg",".jpeg","gif"};
                    // Same set-block index and extension test, applied to the four-panel path
                    // list.
                    if(!samples.Contains(Path.GetExtension(UseImageSelectManager.FourPanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]).ToUpper()))
                    {
                        Image_L.SetActive(false);

                        RenderTexture r2 = new RenderTexture(rt);
                        VideoImage3.GetComponent<RawImage>().texture = r2;
                        VideoPlayer videoPlayer2 = VideoImage3.GetComponent<VideoPlayer>();
                        videoPlayer2.targetTexture = r2;
                        // As in the three-panel layout, the player is not stopped after the URL is
                        // set.
                        videoPlayer2.url = UseImageSelectManager.FourPanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i];
                    }else{
                        // Loading, aspect fit, sprite and tint follow the two-panel steps.
                        WWW w2 = new WWW(UseImageSelectManager.FourPanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]);
                        while (!w2.isDone) { }
                        texture = w2.texture;
                        w2.Dispose();
                        if (texture.width >= texture.height)
                        {
                            ratio = 0.02f * texture.height / texture.width;
                            Image_L.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
                        }
                        else if (texture.height >= texture.width)
                        {
                            ratio = 0.02f * texture.width / texture.height;
                            Image_L.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
                        }
                        else if (texture.height == texture.width)
                        {
                            Image_L.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
                        }

                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        Image_L.GetComponent<Image>().sprite = sprite;
                        Image_L.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
                    }
                }
                break;
            // 9パネル
            case 1:
                for (int i = 0; i < 9; i++)
                {
                    // A 3x3 grid: i % 3 picks the column (x = 242, 249.23, 256.46) and i / 3 picks
                    // the row (y = 5.689, 1.682, -2.325). For example, i = 4 is column 1, row 1,
                    // placed at (249.23, 1.682).
                    GameObject obj = Instantiate(ResultImageObject, new Vector3(i % 3 * 7.23f + 242, i / 3 * -4.007f + 5.689f, 0.05f), new Quaternion(0, 180, 0, 0)) as GameObject;
                    obj.transform.localScale = new Vector3(SCALE_9PANEL, SCALE_9PANEL, obj.transform.localScale.z);
                    // Recorded so DestroyImage can remove this clone later.
                    images.Add(obj);
                    GameObject Image_LL = obj.transform.Find("Canvas/Mask/Image").gameObject;
                    GameObject VideoImage4 = obj.transform.Find("Canvas/Mask/VideoImage").gameObject;

                    // Same label handling as the other layouts; the nine-panel layout ignores
                    // isOnce.
                    if (AssessmentMode.Assessment == true)
                    {
                        // 実験用表示（ Prefab に指定した Canvas を参照する Text を表示するフィールド ）
                        // Mode : true のとき実験モード
                        // 実験用：滞留時間，注視点広がり
                        GameObject Text_1 = Instantiate(DwellTimeText, new Vector3(0, 0, 0), Quaternion.identity);
                        GameObject Text_2 = Instantiate(GazeDistanceText, new Vector3(0, 0, 0), Quaternion.identity);
                        Text_1.transform.parent = parentCanvas.transform;
                        Text_2.transform.parent = parentCanvas.transform;
                        Text_1.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_2.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_1.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.DwellTime_flo_arr[i].ToString("N1") + "[s]";
                        Text_2.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.GazeDistance_flo_arr[i].ToString("N0") + "[px]";

                        GazeView.DwellTime_flo_Log[i] = StaticVariableField.DwellTime_flo_arr[i];
                        GazeView.GazeDistance_flo_Log[i] = StaticVariableField.GazeDistance_flo_arr[i];
                        StaticVariableField.textObj_list.Add(Text_1);
                        StaticVariableField.textObj_list.Add(Text_2);

                        //  リセットは余裕を持って（ 代入のとき ）
                        StaticVariableField.DwellTime_flo_arr[i] = 0.0f;
                        StaticVariableField.GazeDistance_flo_arr[i] = 0.0f;
                    }
                    else if (AssessmentMode.Assessment == false)
                    {
                        // 通常モード
                        // 実験用：滞留時間，注視点広がり
                        GameObject Text_1 = Instantiate(DwellTimeText, new Vector3(0, 0, 0), Quaternion.identity);
                        GameObject Text_2 = Instantiate(GazeDistanceText, new Vector3(0, 0, 0), Quaternion.identity);
                        Text_1.transform.parent = parentCanvas.transform;
                        Text_2.transform.parent = parentCanvas.transform;
                        Text_1.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_2.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_1.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.DwellTime_flo_arr2[i].ToString("N1") + "[s]";
                        Text_2.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.GazeDistance_flo_arr2[i].ToString("N0") + "[px]";

                        GazeView.DwellTime_flo_Log[i] = StaticVariableField.DwellTime_flo_arr2[i];
                        GazeView.GazeDistance_flo_Log[i] = StaticVariableField.GazeDistance_flo_arr2[i];
                        StaticVariableField.textObj_list.Add(Text_1);
                        StaticVariableField.textObj_list.Add(Text_2);
                    }

                    //selectパネルのimage引き継いで表示
                    //jpg,png対応
                    string[] samples ={".BMP",".JPEG",".JPG",".GIF",".PNG",".png",".bmp",".jpg",".jpeg","gif"};
                    // Same set-block index and extension test, applied to the nine-panel path
                    // list.
                    if(!samples.Contains(Path.GetExtension(UseImageSelectManager.NinePanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]).ToUpper()))
                    {
                        Image_LL.SetActive(false);

                        RenderTexture r3 = new RenderTexture(rt);
                        VideoImage4.GetComponent<RawImage>().texture = r3;
                        VideoPlayer videoPlayer3 = VideoImage4.GetComponent<VideoPlayer>();
                        videoPlayer3.targetTexture = r3;
                        // Writes to the Unity console the path of each nine-panel entry that takes
                        // the video branch, with the prefix exactly as written.
                        Debug.Log("Error URL : " + UseImageSelectManager.NinePanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]);
                        videoPlayer3.url = UseImageSelectManager.NinePanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i];
                    }else{
                        // Loading, aspect fit, sprite and tint follow the two-panel steps.
                        WWW w3 = new WWW(UseImageSelectManager.NinePanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]);
                        while (!w3.isDone) { }
                        texture = w3.texture;
                        w3.Dispose();
                        if (texture.width >= texture.height)
                        {
                            ratio = 0.02f * texture.height / texture.width;
                            Image_LL.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
                        }
                        else if (texture.height >= texture.width)
                        {
                            ratio = 0.02f * texture.width / texture.height;
                            Image_LL.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
                        }
                        else if (texture.height == texture.width)
                        {
                            Image_LL.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
                        }

                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        Image_LL.GetComponent<Image>().sprite = sprite;
                        Image_LL.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
                    }
                }
                break;
            // 15パネル
            case 0:
                for (int i = 0; i < 15; i++)
                {
                    // Three rows of five: i % 5 picks the column (x = 242, 245.53, 249.06, 252.59,
                    // 256.12) and i / 5 picks the row (y = 5.309, 1.302, -2.705). For example, i =
                    // 7 is column 2, row 1, placed at (249.06, 1.302).
                    GameObject obj = Instantiate(ResultImageObject, new Vector3(i % 5 * 3.53f + 242, i / 5 * -4.007f + 5.309f, 0.05f), new Quaternion(0, 180, 0, 0)) as GameObject;
                    obj.transform.localScale = new Vector3(SCALE_15PANEL, SCALE_15PANEL, obj.transform.localScale.z);
                    // Recorded so DestroyImage can remove this clone later.
                    images.Add(obj);
                    GameObject Image_LL = obj.transform.Find("Canvas/Mask/Image").gameObject;
                    GameObject VideoImage5 = obj.transform.Find("Canvas/Mask/VideoImage").gameObject;

                    // Only this layout checks isOnce. Once the right-arrow timer clears it,
                    // assessment mode makes no labels for these panels and neither logs nor zeroes
                    // DwellTime_flo_arr and GazeDistance_flo_arr.
                    if (AssessmentMode.Assessment == true)
                    {
                        // 実験用表示（ Prefab に指定した Canvas を参照する Text を表示するフィールド ）
                        // Mode : true のとき実験モード
                        if (isOnce == true)
                        {
                            // 実験用：滞留時間，注視点広がり
                            GameObject Text_1 = Instantiate(DwellTimeText, new Vector3(0, 0, 0), Quaternion.identity);
                            GameObject Text_2 = Instantiate(GazeDistanceText, new Vector3(0, 0, 0), Quaternion.identity);
                            Text_1.transform.parent = parentCanvas.transform;
                            Text_2.transform.parent = parentCanvas.transform;
                            Text_1.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                            Text_2.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                            Text_1.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.DwellTime_flo_arr[i].ToString("N1") + "[s]";
                            Text_2.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.GazeDistance_flo_arr[i].ToString("N0") + "[px]";

                            GazeView.DwellTime_flo_Log[i] = StaticVariableField.DwellTime_flo_arr[i];
                            GazeView.GazeDistance_flo_Log[i] = StaticVariableField.GazeDistance_flo_arr[i];
                            StaticVariableField.textObj_list.Add(Text_1);
                            StaticVariableField.textObj_list.Add(Text_2);

                            //  リセットは余裕を持って（ 代入のとき ）
                            StaticVariableField.DwellTime_flo_arr[i] = 0.0f;
                            // Reached only inside the isOnce gate, so after the gate closes these
                            // slots are no longer zeroed by RespawnImage.
                            StaticVariableField.GazeDistance_flo_arr[i] = 0.0f;
                        }
                    }
                    else if (AssessmentMode.Assessment == false)
                    {
                        // 通常モード
                        // 実験用：滞留時間，注視点広がり
                        GameObject Text_1 = Instantiate(DwellTimeText, new Vector3(0, 0, 0), Quaternion.identity);
                        GameObject Text_2 = Instantiate(GazeDistanceText, new Vector3(0, 0, 0), Quaternion.identity);
                        Text_1.transform.parent = parentCanvas.transform;
                        Text_2.transform.parent = parentCanvas.transform;
                        Text_1.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        Text_2.GetComponent<DwellTimeAndGazeDistance>().TransformChange(obj.transform);
                        // Normal mode does not check isOnce, so labels are made here whatever the
                        // arrow timer's state.
                        Text_1.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.DwellTime_flo_arr2[i].ToString("N1") + "[s]";
                        Text_2.GetComponent<TMPro.TMP_Text>().text = StaticVariableField.GazeDistance_flo_arr2[i].ToString("N0") + "[px]";

                        GazeView.DwellTime_flo_Log[i] = StaticVariableField.DwellTime_flo_arr2[i];
                        GazeView.GazeDistance_flo_Log[i] = StaticVariableField.GazeDistance_flo_arr2[i];
                        StaticVariableField.textObj_list.Add(Text_1);
                        StaticVariableField.textObj_list.Add(Text_2);
                    }

                    //selectパネルのimage引き継いで表示
                    //jpg,png対応
                    string[] samples ={".BMP",".JPEG",".JPG",".GIF",".PNG",".png",".bmp",".jpg",".jpeg","gif"};
                    // Same set-block index and extension test, applied to the fifteen-panel path
                    // list.
                    if(!samples.Contains(Path.GetExtension(UseImageSelectManager.FifteenPanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]).ToUpper()))
                    {
                        Image_LL.SetActive(false);

                        RenderTexture r4 = new RenderTexture(rt);
                        VideoImage5.GetComponent<RawImage>().texture = r4;
                        VideoPlayer videoPlayer4 = VideoImage5.GetComponent<VideoPlayer>();
                        videoPlayer4.targetTexture = r4;
                        // As in the other layouts except the two-panel one, the player is not
                        // stopped after the URL is set.
                        videoPlayer4.url = UseImageSelectManager.FifteenPanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i];
                    }else{
                        // Loading, aspect fit, sprite and tint follow the two-panel steps.
                        WWW w2 = new WWW(UseImageSelectManager.FifteenPanelImages_Path[(shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max + i]);
                        while (!w2.isDone) { }
                        texture = w2.texture;
                        w2.Dispose();
                        if (texture.width >= texture.height)
                        {
                            ratio = 0.02f * texture.height / texture.width;
                            Image_LL.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
                        }
                        else if (texture.height >= texture.width)
                        {
                            ratio = 0.02f * texture.width / texture.height;
                            Image_LL.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
                        }
                        else if (texture.height == texture.width)
                        {
                            Image_LL.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
                        }

                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        Image_LL.GetComponent<Image>().sprite = sprite;
                        Image_LL.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
                    }
                }
                break;
            // Unknown layout codes return without touching the scene or images.
            default:
                break;

        }
    }

    /// <summary>
    /// Removes only the panel clones. The labels made alongside them are tracked separately in
    /// textObj_list and are removed by DestroyTextObj.
    /// </summary>
    public void DestroyImage()
    {
        // Destroy is deferred until the end of the frame. The list is cleared, so a later
        // RespawnImage starts it anew and a second call here destroys only the newer panels.
        for (int i = 0; i < images.Count; i++)
        {
            // The list holds GameObjects, so .gameObject here returns the same object.
            Destroy(images[i].gameObject);
        }
        images.Clear();
    }

    //  文字オブジェクトの削除
    public void DestroyTextObj()
    {
        // This leaves textObj_list holding references to the destroyed labels.
        foreach (GameObject obj in StaticVariableField.textObj_list)
        {
            // Each label was parented to parentCanvas by RespawnImage, so destroying it also
            // removes it from that canvas at the end of the frame.
            Destroy(obj);
        }
    }
}
