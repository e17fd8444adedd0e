/*
 * Builds the scene's target panels from the media chosen in UseImageSelectManager, and in the
 * single panel layout lets that one panel switch between still images, videos and up to three
 * cameras. Awake calls CreatePanels in panel mode. CreatePanels picks a layout from
 * Num_Of_Panels.NOP, instantiates and wires the prefabs, and gives each panel either a sprite or a
 * video render texture with an optional thumbnail. In the single panel layout, PanelCreate_One
 * shows the next entry: an image is sized at once, while a video is sized by Update once the
 * player is prepared. WebCamStart and WebCamOff swap a camera in and out. They share stock (the
 * current camera, 10 for none), mode and panelCounter_One to restore the media, and WaitWebCamData
 * keeps retrying a camera that has not started.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Its static fields are overwritten each time a layout runs in CreatePanels; Awake resets only
/// RespawnPos and webCamTexture among them.
/// </summary>
public class Create_Panel : MonoBehaviour
{
    /// <summary>
    /// Requested capture size for each WebCamTexture. Inspector values do not last: Awake and
    /// WebCamStart both set 1920 by 1080, and WaitWebCamData reuses whatever is stored here.
    /// </summary>
    [SerializeField] private int webCamWidth;
    [SerializeField] private int webCamHeight;

    /// <summary>
    /// Template for the video panels: each one gets a new RenderTexture built from it, then resized
    /// to that layout's square resolution.
    /// </summary>
    [SerializeField] private RenderTexture rt;

    /// <summary>
    /// Prefab for the 15 panel grid. The other grids use the M, L and LL prefabs, and
    /// Prefab_Panel_Ex is the single large panel, which is shown rather than instantiated.
    /// </summary>
    public GameObject prefab_Panel;

    public GameObject Prefab_Panel_M;
    public GameObject Prefab_Panel_L;
    public GameObject Prefab_Panel_LL;
    public GameObject Prefab_Panel_Ex;
    /// <summary>
    /// Side length in pixels of the square video texture for each layout. Fewer panels get more
    /// pixels, from 1024 for two down to 64 for fifteen.
    /// </summary>
    private const int RESOLUTION_2PANEL = 1024;
    private const int RESOLUTION_3PANEL = 512;
    private const int RESOLUTION_4PANEL = 512;
    private const int RESOLUTION_9PANEL = 128;
    private const int RESOLUTION_15PANEL = 64;
    public GameObject Floor;
    public GameObject Roof;
    /// <summary>
    /// Size of the most recently loaded texture. Each load overwrites it, and MakeThumnail rounds
    /// it down to a multiple of 4.
    /// </summary>
    private int tex_width =0;
    private int tex_height =0;
    private int tex_s_width = 0;
    private int tex_s_height = 0;

    /// <summary>
    /// Panels in one set for the current layout. Besides bounding the build loops, it gives the
    /// per-set offset (Set_Counter - 1) × Panel_Max into the image lists and the thumbnail setting
    /// key, e.g. "thumbnail_9".
    /// </summary>
    public static int Panel_Max = 0;

    /// <summary>
    /// Built panels. Only the first Panel_Max slots are filled, though the array is sized from a
    /// list count plus 9.
    /// </summary>
    private GameObject[] Panel;
    [SerializeField] private Material panelMaterial;
    /// <summary>
    /// The current panel's Image child. CreatePanels points it at each new panel before
    /// MakeThumnail runs, because MakeThumnail writes its sprite and scale here.
    /// </summary>
    private GameObject panel_Image;
    public static string path;
    public static string path_s;
    private WWW www;
    private WWW www_s;
    private FileInfo[] info;
    private Texture2D texture, texture_s;
    private float ratio, ratio_s;
    private Sprite sprite;
    public static Sprite[] Stack_Sprite;
    /// <summary>
    /// Count of chosen files for the current layout, taken from that layout's list in
    /// UseImageSelectManager.
    /// </summary>
    public static int FileCount = 0;
    /// <summary>
    /// Index into UseImageURL_OnePanels of the next entry PanelCreate_One shows. It advances at
    /// once for an image, but for a video only in Update once the video is prepared. So after an
    /// image, entry panelCounter_One - 1 is the one on screen, which is what WebCamOff reloads.
    /// </summary>
    private int panelCounter_One = 0;
    /// <summary>
    /// True when PanelCreate_One last treated its entry as a still image, false for a video;
    /// WebCamOff reads it to decide what to put back. The two panel layout declares a local of the
    /// same name, which leaves this field alone.
    /// </summary>
    private bool mode;
    /// <summary>
    /// Grid positions of the panels in build order for the 9, 4, 3 and 2 panel layouts; the 15
    /// panel layout adds none. Awake starts a fresh list and each later build appends to it.
    /// </summary>
    public static List<Vector3> RespawnPos;
    /// <summary>
    /// Camera texture on the single panel, or null before any camera starts. WaitWebCamData may
    /// replace it with a fresh instance while retrying.
    /// </summary>
    public static WebCamTexture webCamTexture;
    private GameObject webCamCanvas;

    [SerializeField] private RawImage sample_Image;

    /// <summary>
    /// Video player of Prefab_Panel_Ex, assigned only in the single panel layout. PanelCreate_One,
    /// Update, WebCamOff and the Movie methods all use it, so that layout must be built first.
    /// </summary>
    public static VideoPlayer PanelVideoPlayer = null;

    /// <summary>
    /// Buttons under WebCamCanvas in hierarchy order, filled in the single panel layout. Entries 0
    /// to 2 stand for cameras 1 to 3 throughout, so the canvas needs at least three buttons in that
    /// order.
    /// </summary>
    private List<Button> buttonList;

    /// <summary>
    /// offColor goes on the child Image of each inactive camera button. The other four colours make
    /// up the ColorBlock that ResetWebCam and WebCamStart give those buttons.
    /// </summary>
    private Color offColor;
    private Color normalColor;
    private Color highlightedColor;
    private Color pressedColor;
    private Color disabledColor;
    /// <summary>
    /// Scratch ColorBlock. As a struct it holds a copy of a button's block, so edits take effect
    /// only when it is assigned back to a button's colors.
    /// </summary>
    private ColorBlock colors;

    /// <summary>
    /// Index of the camera on the single panel, or 10 when there is none. Update holds off on
    /// movies while it is not 10, WebCamStart treats a press on the same index as off, and
    /// WaitWebCamData reopens the device at this index.
    /// </summary>
    private int stock = 0;

    private bool load;

    Thread getMovieResolution;

    /// <summary>
    /// Pixel size of the last prepared video, set in Update. WebCamOff uses it to resize the panel
    /// when going from a camera back to a video. It is 0 until a video has prepared.
    /// </summary>
    private float movieResolutionX = 0;

    private float movieResolutionY = 0;

    private bool scaleChange;

    /// <summary>
    /// Raised by PanelCreate_One when a video URL is handed to the player, and cleared by Update
    /// once that video has been sized.
    /// </summary>
    private bool movieStart;

    private void Awake()
    {
        // Lists and camera state are set up before CreatePanels runs at the end of this method,
        // because the single panel layout fills buttonList and the grid layouts append to
        // RespawnPos.
        buttonList = new List<Button>();
        RespawnPos = new List<Vector3>();
        panelCounter_One = 0;

        // GameObject.Find returns only active objects, so WebCamCanvas must be active in the scene
        // at this point; each layout then shows or hides it.
        webCamCanvas = GameObject.Find("WebCamCanvas");

        webCamTexture = null;
        webCamWidth = 1920;
        webCamHeight = 1080;

        offColor = new Color(1f, 1f, 1f);
        normalColor = new Color(0.3f, 0.3f, 0.3f, 1);
        highlightedColor = new Color(0.8f, 0.8f, 0.8f, 1);
        pressedColor = new Color(0f, 0f, 0f, 1);
        disabledColor = new Color(0.8f, 0.8f, 0.8f, 0.5f);

        // Fills the default colours into the scratch block. WebCamStart and ResetWebCam later copy
        // a button's own block over it before editing.
        colors.normalColor = normalColor;
        colors.highlightedColor = highlightedColor;
        colors.pressedColor = pressedColor;
        colors.disabledColor = disabledColor;

        scaleChange = false;
        movieStart = false;

        // Starts with no camera, so Update may size a movie as soon as one is set.
        stock = 10;

        // Panels are built only in panel mode. Otherwise the lists stay empty and PanelVideoPlayer
        // stays null.
        if (TitleManager.Shateki_mode == "Panel_Mode")
            CreatePanels();
    }

    private void Update()
    {
        // Number keys 1 to 3 pick a camera only in the single panel layout, where buttonList was
        // filled. The device count check keeps a key for an absent camera away from its button.
        // The else-if chain handles at most one key per frame, lowest number first.
        if (Num_Of_Panels.NOP == 5)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                if (WebCamTexture.devices.Length >= 1)
                    buttonList[0].GetComponentInChildren<WebCamBtn>().WebCam_1();
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                if (WebCamTexture.devices.Length >= 2)
                    buttonList[1].GetComponentInChildren<WebCamBtn>().WebCam_2();
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                if (WebCamTexture.devices.Length >= 3)
                    buttonList[2].GetComponentInChildren<WebCamBtn>().WebCam_3();
            }
        }

        // PanelCreate_One only sets the URL and raises movieStart. This block runs every frame
        // until the player reports prepared, then sizes the panel once and clears the flag. While a
        // camera shows (stock is not 10) it waits, and goes on once the camera is off.
        if (movieStart && stock == 10)
        {
            // WebCamStart disables the player while a camera shows, so the player has to be
            // enabled again before it can play and prepare.
            if (!PanelVideoPlayer.enabled)
            {
                PanelVideoPlayer.enabled = true;
            }
            if (!PanelVideoPlayer.isPlaying)
            {
                PanelVideoPlayer.Play();
            }
            // Sizing waits for isPrepared, since the player's texture and its size are not known
            // before then. Until that point this block only keeps the player enabled and playing.
            if (PanelVideoPlayer.isPrepared)
            {
                var x = PanelVideoPlayer.texture;

                Debug.Log("AspectRatio : X." + x.width + ", Y." + x.height);

                // Kept for WebCamOff, which gives the panel the same shape when a camera is
                // switched off over a video.
                movieResolutionX = x.width;
                movieResolutionY = x.height;
                Debug.Log("X : " + movieResolutionX);
                Debug.Log("Y : " + movieResolutionY);

                // The panel starts at 3 by 1.6875. A landscape video grows to width 3 × w / h and,
                // if that is over 3, is capped at 3 with the height shrunk to keep the aspect. For
                // 1920×1080, 3 × 1920 / 1080 ≈ 5.33, so the result is 3 by 3 × 1080 / 1920 =
                // 1.6875. A portrait or square video keeps the height 1.6875 and narrows the width
                // to 1.6875 × w / h.
                float horizontalRatio = 3;
                float verticalRatio = 1.6875f;

                // If the texture reports 0 by 0, neither branch runs and the panel keeps 3 by
                // 1.6875.
                if (movieResolutionX > movieResolutionY)
                {
                    horizontalRatio = (horizontalRatio * movieResolutionX) / movieResolutionY;
                    if (horizontalRatio > 3)
                    {
                        verticalRatio = (3 * movieResolutionY) / movieResolutionX;
                        horizontalRatio = 3;
                    }
                }
                else if (movieResolutionY != 0)
                {
                    horizontalRatio = (verticalRatio * movieResolutionX) / movieResolutionY;
                }

                // The cloth was turned off in PanelCreate_One and comes back on only after the new
                // scale is set, as in the image and camera paths.
                Prefab_Panel_Ex.GetComponent<Transform>().localScale = new Vector3(horizontalRatio, 1, verticalRatio);
                Prefab_Panel_Ex.GetComponent<Cloth>().enabled = true;
                Roof.GetComponent<Transform>().localScale = new Vector3(Roof.GetComponent<Transform>().localScale.x,
                    Roof.GetComponent<Transform>().localScale.y, 0.2f);
                // The counter moves on only now, so a video that is still loading is not skipped.
                // After this, panelCounter_One - 1 is the video on screen.
                panelCounter_One++;
                movieStart = false;
            }
        }
    }

    /// <summary>
    /// Builds the layout chosen by Num_Of_Panels.NOP: 0 to 4 are grids of 15, 9, 4, 3 and 2 panels,
    /// 5 is the single large panel, and any other value builds nothing. The grid cases run the same
    /// per-panel steps. They differ in prefab, spacing, video resolution, thumbnail size string and
    /// which UseImageSelectManager lists they index.
    /// </summary>
    public void CreatePanels()
    {
        switch (Num_Of_Panels.NOP)
        {
            case 0: //15Panels
                // Among the grids, this one alone sizes the array from the path list, indexes
                // names and paths with i without a set offset, always adds floors and records no
                // respawn positions.
                webCamCanvas.SetActive(false);
                FileCount = UseImageSelectManager.FifteenPanelImages_Path.Count;
                var fifteenPanelImagesCount = UseImageSelectManager.FifteenPanelImages_Path.Count;
                Panel = new GameObject[fifteenPanelImagesCount + 9];
                Panel_Max = 15;
                shateki_manege.Target_Total = UseImageSelectManager.UseImageName_FifteenPanels.Count;
                // Three floors at y = -4, 0 and 4 for the three rows.
                for (int j = 0; j <= 2; j++)
                {
                    Instantiate(Floor, new Vector3(249.12f, (j * 4) - 4, 0), new Quaternion(0, 0, 0, 0));
                }

                for (int i = 0; i < Panel_Max; i++)
                {
                    // Column i % 5 and row i / 5 (integer division) give the position. For i = 7
                    // that is column 2, row 1, so x = 242 + 2 × 3.53 = 249.06 and y = 5.309 -
                    // 4.007 = 1.302.
                    Panel[i] = Instantiate(prefab_Panel, new Vector3((i % 5 * 3.53f) + 242, (i / 5 * -4.007f) + 5.309f, 0),
                        new Quaternion(0, 180, 0, 0));
                    Panel[i].name = "Target_Panel (" + i + ")";
                    // The lookup uses the name set just above, so the name must be assigned first.
                    // GameObject.Find returns an active match, which is this new panel as long as
                    // no other active object has the same path.
                    panel_Image = GameObject.Find("Target_Panel (" + i + ")/Canvas/Mask/Image");
                    // The second argument is i % Panel_Max, which equals i here because i stays
                    // below Panel_Max.
                    Panel[i].GetComponent<PanelObjectContorol>()
                        .GetImageName(UseImageSelectManager.UseImageName_FifteenPanels[i], i % Panel_Max);
                    var Panel15VideoImage = Panel[i].transform.Find("Canvas/Mask/VideoImage").gameObject;
                    Panel[i].GetComponent<Mouse_on_judge>().PanelNum_int = i;
                    // RespawnObjectManager gets the renderer's material as it stands before the
                    // copy of panelMaterial replaces it, so the order of these lines decides which
                    // material it keeps.
                    Panel[i].GetComponent<RespawnObjectManager>().thisMaterial = Panel[i].GetComponent<Renderer>().material;
                    Panel[i].GetComponent<RespawnObjectManager>().thisImage = panel_Image.GetComponent<Image>();
                    Panel[i].GetComponent<RespawnObjectManager>().thisRawImage = Panel15VideoImage.GetComponent<RawImage>();
                    Panel[i].GetComponent<Renderer>().material = new Material(panelMaterial);
                    // The extension is upper-cased before the lookup, so .bmp, .jpeg, .jpg, .gif
                    // and .png in any case count as still images. Every other extension, including
                    // none, goes down the video path.
                    if (new[]
                    {
                        ".BMP", ".JPEG", ".JPG", ".GIF", ".PNG", ".png", ".bmp", ".jpg", ".jpeg",
                        "gif"
                    }.Contains(Path.GetExtension(UseImageSelectManager.FifteenPanelImages_Path[i]).ToUpper()) == false)
                    {
                        var gifPath = UseImageSelectManager.FifteenPanelImages_Path[i];
                        panel_Image.SetActive(false);
                        // Each panel gets its own render texture, copied from rt and shrunk to 64
                        // by 64 for this layout, so panels do not draw into one shared target.
                        var outputVideoTexture = new RenderTexture(rt);
                        outputVideoTexture.width = RESOLUTION_15PANEL;
                        outputVideoTexture.height = RESOLUTION_15PANEL;
                        Panel15VideoImage.GetComponent<RawImage>().texture = outputVideoTexture;
                        var videoPlayer15 = Panel15VideoImage.GetComponent<VideoPlayer>();
                        videoPlayer15.targetTexture = outputVideoTexture;
                        videoPlayer15.url = gifPath;
                        // The player has its URL but is left stopped here; PanelManager is given
                        // the same URL and texture.
                        videoPlayer15.Stop();
                        Panel[i].GetComponent<PanelManager>().thisVideoPlayerEnabled = true;
                        Panel[i].GetComponent<PanelManager>().thisVideoImage = outputVideoTexture;
                        Panel[i].GetComponent<PanelManager>().VideoURL = gifPath;
                        // A thumbnail is tried only when the saved setting "thumbnail_15" is true.
                        // With a path, the image child is shown again with the thumbnail and
                        // thumnail_flag becomes 1. Without a path, the flag becomes 2 and the
                        // image stays hidden. When the setting is false, the flag is not set here.
                        // Any exception is logged and the panel keeps its video setup.
                        try
                        {
                            if (SaveGame.Load<bool>("thumbnail_" + Panel_Max))
                            {
                                var thumnailPath = UseImageSelectManager.Get_Thumbnail_Path("15", gifPath);
                                if (thumnailPath != null)
                                {
                                    MakeThumnail(thumnailPath);
                                    panel_Image.SetActive(true);
                                    Panel[i].GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = 1;
                                }
                                else
                                {
                                    Panel[i].GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = 2;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e);
                        }
                    }
                    else
                    {
                        www = new WWW(UseImageSelectManager.FifteenPanelImages_Path[i]);
                        texture = www.texture;
                        tex_width = texture.width;
                        tex_height = texture.height;

                        // The longer side gets scale 0.02 and the shorter side keeps the aspect:
                        // 800 × 600 gives 0.02 by 0.015, and 600 × 800 gives 0.015 by 0.02. A
                        // square takes the first branch and gets 0.02 by 0.02.
                        if (texture.width >= texture.height)
                        {
                            ratio = 0.02f * texture.height / texture.width;
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
                        }
                        else if (texture.height >= texture.width)
                        {
                            ratio = 0.02f * texture.width / texture.height;
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
                        }
                        else if (texture.height == texture.width)
                        {
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
                        }

                        // The sprite covers the whole texture, with its pivot at the bottom-left
                        // corner (Vector2.zero).
                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        panel_Image.GetComponent<Image>().sprite = sprite;
                    }
                }

                break;
            case 1: //9Panels
                Debug.Log("Black_1");
                webCamCanvas.SetActive(false);
                // Nine panels per set, and Set_Counter picks the set: the entry is (Set_Counter -
                // 1) × 9 + i, so on set 2, panel 4 uses entry 13. The lists must hold at least
                // Set_Counter × 9 entries. Floors are added on the first set only.
                FileCount = UseImageSelectManager.UseImageName_NinePanels.Count;
                shateki_manege.Target_Total = UseImageSelectManager.UseImageName_NinePanels.Count;
                Panel = new GameObject[shateki_manege.Target_Total + 9];
                Panel_Max = 9;
                if (shateki_manege.Set_Counter == 1)
                {
                    for (int j = 0; j <= 2; j++)
                    {
                        Instantiate(Floor, new Vector3(249.12f, (j * 4) - 4, 0), new Quaternion(0, 0, 0, 0));
                    }
                }

                for (int i = 0; i < Panel_Max; i++)
                {
                    if (0 <= i && i <= 8)
                    {
                        // A 3 by 3 grid: i = 5 is column 2, row 1, giving x = 242 + 14.46 = 256.46
                        // and y = 5.689 - 4.007 = 1.682. The same position is recorded in
                        // RespawnPos.
                        Panel[i] = Instantiate(Prefab_Panel_M,
                            new Vector3((i % 3 * 7.23f) + 242, (i / 3 * -4.007f) + 5.689f, 0), new Quaternion(0, 180, 0, 0));
                        RespawnPos.Add(new Vector3((i % 3 * 7.23f) + 242, (i / 3 * -4.007f) + 5.689f, 0));
                    }

                    Panel[i].name = "Target_Panel (" + i + ")";
                    // Looked up under this panel rather than by scene name, so it cannot pick up a
                    // child of another panel.
                    panel_Image = Panel[i].transform.Find("Canvas/Mask/Image").gameObject;
                    Debug.Log("作成オブジェクト : " + (((shateki_manege.Set_Counter - 1) * Panel_Max) + i));
                    Panel[i].GetComponent<PanelObjectContorol>()
                        .GetImageName(
                            UseImageSelectManager.UseImageName_NinePanels[((shateki_manege.Set_Counter - 1) * Panel_Max) + i],
                            i % Panel_Max);
                    var Panel9VideoImage = Panel[i].transform.Find("Canvas/Mask/VideoImage").gameObject;
                    Panel[i].GetComponent<Mouse_on_judge>().PanelNum_int = i;
                    Panel[i].GetComponent<RespawnObjectManager>().thisMaterial = Panel[i].GetComponent<Renderer>().material;
                    Panel[i].GetComponent<RespawnObjectManager>().thisImage = panel_Image.GetComponent<Image>();
                    Panel[i].GetComponent<RespawnObjectManager>().thisRawImage = Panel9VideoImage.GetComponent<RawImage>();
                    Panel[i].GetComponent<Renderer>().material = new Material(panelMaterial);
                    // Same extension rule as the 15 grid. Videos here render at 128 by 128, and
                    // the thumbnail key is "thumbnail_9".
                    if (new[]
                    {
                        ".BMP", ".JPEG", ".JPG", ".GIF", ".PNG", ".png", ".bmp", ".jpg", ".jpeg",
                        "gif"
                    }.Contains(
                        Path.GetExtension(UseImageSelectManager
                                .NinePanelImages_Path[((shateki_manege.Set_Counter - 1) * Panel_Max) + i])
                            .ToUpper()) == false)
                    {
                        var gifPath =
                            UseImageSelectManager.NinePanelImages_Path[((shateki_manege.Set_Counter - 1) * Panel_Max) + i];
                        panel_Image.SetActive(false);
                        var outputVideoTexture = new RenderTexture(rt);
                        outputVideoTexture.width = RESOLUTION_9PANEL;
                        outputVideoTexture.height = RESOLUTION_9PANEL;
                        Panel9VideoImage.GetComponent<RawImage>().texture = outputVideoTexture;
                        var videoPlayer9 = Panel9VideoImage.GetComponent<VideoPlayer>();
                        videoPlayer9.targetTexture = outputVideoTexture;
                        videoPlayer9.url = gifPath;
                        videoPlayer9.Stop();
                        Panel[i].GetComponent<PanelManager>().thisVideoPlayerEnabled = true;
                        Panel[i].GetComponent<PanelManager>().thisVideoImage = outputVideoTexture;
                        Panel[i].GetComponent<PanelManager>().VideoURL = gifPath;
                        try
                        {
                            if (SaveGame.Load<bool>("thumbnail_" + Panel_Max))
                            {
                                var thumnailPath = UseImageSelectManager.Get_Thumbnail_Path("9", gifPath);
                                if (thumnailPath != null)
                                {
                                    MakeThumnail(thumnailPath);
                                    panel_Image.SetActive(true);
                                    Panel[i].GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = 1;
                                }
                                else
                                {
                                    Panel[i].GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = 2;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e);
                        }
                    }
                    else
                    {
                        www = new WWW(
                            UseImageSelectManager.NinePanelImages_Path[
                                ((shateki_manege.Set_Counter - 1) * Panel_Max) + i]);
                        texture = www.texture;
                        tex_width = texture.width;
                        tex_height = texture.height;

                        if (texture.width >= texture.height)
                        {
                            ratio = 0.02f * texture.height / texture.width;
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
                        }
                        else if (texture.height >= texture.width)
                        {
                            ratio = 0.02f * texture.width / texture.height;
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
                        }
                        else if (texture.height == texture.width)
                        {
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
                        }

                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        panel_Image.GetComponent<Image>().sprite = sprite;
                    }
                }
                break;
            case 2: //4Panels
                webCamCanvas.SetActive(false);
                // Four panels per set, with entry (Set_Counter - 1) × 4 + i. Two floors go at y =
                // -4.5 and 1.5, on the first set only.
                shateki_manege.Target_Total = UseImageSelectManager.UseImageName_FourPanels.Count;
                FileCount = UseImageSelectManager.UseImageName_FourPanels.Count;
                Panel = new GameObject[shateki_manege.Target_Total + 9];
                Panel_Max = 4;
                if (shateki_manege.Set_Counter == 1)
                {
                    for (int j = 0; j <= 1; j++)
                    {
                        Instantiate(Floor, new Vector3(249.12f, (j * 6) - 4.5f, 0), new Quaternion(0, 0, 0, 0));
                    }
                }

                for (int i = 0; i < Panel_Max; i++)
                {
                    if (0 <= i && i <= 3)
                    {
                        // A 2 by 2 grid: i = 3 is column 1, row 1, giving x = 244.54 + 9.65 =
                        // 254.19 and y = 4.093 - 6 = -1.907.
                        Panel[i] = Instantiate(Prefab_Panel_L,
                            new Vector3((i % 2 * 9.65f) + 244.54f, (i / 2 * -6f) + 4.093f, 0), new Quaternion(0, 180, 0, 0));
                        RespawnPos.Add(new Vector3((i % 2 * 9.65f) + 244.54f, (i / 2 * -6f) + 4.093f, 0));
                    }

                    Panel[i].name = "Target_Panel (" + i + ")";
                    // Found by scene name, so, as in the 15 grid, it relies on the name just set.
                    panel_Image = GameObject.Find("Target_Panel (" + i + ")/Canvas/Mask/Image");
                    Panel[i].GetComponent<PanelObjectContorol>()
                        .GetImageName(UseImageSelectManager.UseImageName_FourPanels[
                            ((shateki_manege.Set_Counter - 1) * Panel_Max) + i], i % Panel_Max);
                    var Panel4VideoImage = Panel[i].transform.Find("Canvas/Mask/VideoImage").gameObject;
                    Panel[i].GetComponent<Mouse_on_judge>().PanelNum_int = i;
                    Panel[i].GetComponent<RespawnObjectManager>().thisMaterial = Panel[i].GetComponent<Renderer>().material;
                    Panel[i].GetComponent<RespawnObjectManager>().thisImage = panel_Image.GetComponent<Image>();
                    Panel[i].GetComponent<RespawnObjectManager>().thisRawImage = Panel4VideoImage.GetComponent<RawImage>();
                    Panel[i].GetComponent<Renderer>().material = new Material(panelMaterial);
                    if (new[]
                    {
                        ".BMP", ".JPEG", ".JPG", ".GIF", ".PNG", ".png", ".bmp", ".jpg", ".jpeg",
                        "gif"
                    }.Contains(
                        Path.GetExtension(UseImageSelectManager
                            .FourPanelImages_Path[((shateki_manege.Set_Counter - 1) * Panel_Max) + i]).ToUpper()) == false)
                    {
                        var gifPath =
                            UseImageSelectManager.FourPanelImages_Path[((shateki_manege.Set_Counter - 1) * Panel_Max) + i];
                        panel_Image.SetActive(false);
                        // Videos here render at 512 by 512, and the thumbnail key is
                        // "thumbnail_4".
                        var outputVideoTexture = new RenderTexture(rt);
                        outputVideoTexture.width = RESOLUTION_4PANEL;
                        outputVideoTexture.height = RESOLUTION_4PANEL;
                        Panel4VideoImage.GetComponent<RawImage>().texture = outputVideoTexture;
                        var videoPlayer4 = Panel4VideoImage.GetComponent<VideoPlayer>();
                        videoPlayer4.targetTexture = outputVideoTexture;
                        videoPlayer4.url = gifPath;
                        videoPlayer4.Stop();
                        Panel[i].GetComponent<PanelManager>().thisVideoPlayerEnabled = true;
                        Panel[i].GetComponent<PanelManager>().thisVideoImage = outputVideoTexture;
                        Panel[i].GetComponent<PanelManager>().VideoURL = gifPath;
                        try
                        {
                            if (SaveGame.Load<bool>("thumbnail_" + Panel_Max))
                            {
                                var thumnailPath = UseImageSelectManager.Get_Thumbnail_Path("4", gifPath);
                                Debug.Log(thumnailPath);
                                if (thumnailPath != null)
                                {
                                    MakeThumnail(thumnailPath);
                                    panel_Image.SetActive(true);
                                    Panel[i].GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = 1;
                                }
                                else
                                {
                                    Panel[i].GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = 2;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e);
                        }
                    }
                    else
                    {
                        www = new WWW(
                            UseImageSelectManager.FourPanelImages_Path[
                                ((shateki_manege.Set_Counter - 1) * Panel_Max) + i]);
                        texture = www.texture;
                        tex_width = texture.width;
                        tex_height = texture.height;

                        if (texture.width >= texture.height)
                        {
                            ratio = 0.02f * texture.height / texture.width;
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
                        }
                        else if (texture.height >= texture.width)
                        {
                            ratio = 0.02f * texture.width / texture.height;
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
                        }
                        else if (texture.height == texture.width)
                        {
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
                        }

                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        panel_Image.GetComponent<Image>().sprite = sprite;
                    }
                }

                break;
            case 3: //3Panel
                webCamCanvas.SetActive(false);
                // Three panels in one row, with entry (Set_Counter - 1) × 3 + i, and one floor at
                // y = -1.83 on the first set.
                shateki_manege.Target_Total = UseImageSelectManager.UseImageName_ThreePanels.Count;
                FileCount = UseImageSelectManager.UseImageName_ThreePanels.Count;
                Panel = new GameObject[shateki_manege.Target_Total + 9];
                Panel_Max = 3;
                if (shateki_manege.Set_Counter == 1)
                {
                    Instantiate(Floor, new Vector3(249.12f, -1.83f, 0), new Quaternion(0, 0, 0, 0));
                }

                for (int i = 0; i < Panel_Max; i++)
                {
                    if (0 <= i && i <= 2)
                    {
                        // x = 243 + i × 6.23, which gives 243, 249.23 and 255.46, all at y = 0.76.
                        // This uses the same L prefab as the four panel grid.
                        Panel[i] = Instantiate(Prefab_Panel_L,
                            new Vector3((i % 3 * 6.23f) + 243f, 0.76f, 0), new Quaternion(0, 180, 0, 0));
                        RespawnPos.Add(new Vector3((i % 3 * 6.23f) + 243f, 0.76f, 0));
                    }

                    Panel[i].name = "Target_Panel (" + i + ")";
                    Panel[i].GetComponent<PanelObjectContorol>()
                        .GetImageName(UseImageSelectManager.UseImageName_ThreePanels[
                            ((shateki_manege.Set_Counter - 1) * Panel_Max) + i], i % Panel_Max);
                    panel_Image = GameObject.Find("Target_Panel (" + i + ")/Canvas/Mask/Image");
                    var Panel3VideoImage = Panel[i].transform.Find("Canvas/Mask/VideoImage").gameObject;
                    Panel[i].GetComponent<Mouse_on_judge>().PanelNum_int = i;
                    Panel[i].GetComponent<RespawnObjectManager>().thisMaterial = Panel[i].GetComponent<Renderer>().material;
                    Panel[i].GetComponent<RespawnObjectManager>().thisImage = panel_Image.GetComponent<Image>();
                    Panel[i].GetComponent<RespawnObjectManager>().thisRawImage = Panel3VideoImage.GetComponent<RawImage>();
                    Panel[i].GetComponent<Renderer>().material = new Material(panelMaterial);
                    if (new[]
                    {
                        ".BMP", ".JPEG", ".JPG", ".GIF", ".PNG", ".png", ".bmp", ".jpg", ".jpeg",
                        "gif"
                    }.Contains(
                        Path.GetExtension(UseImageSelectManager.ThreePanelImages_Path[
                                ((shateki_manege.Set_Counter - 1) * Panel_Max) + i])
                            .ToUpper()) == false)
                    {
                        // The image child is hidden before the video setup; a thumbnail below may
                        // show it again.
                        panel_Image.SetActive(false);
                        var gifPath =
                            UseImageSelectManager.ThreePanelImages_Path[((shateki_manege.Set_Counter - 1) * Panel_Max) + i];
                        var outputVideoTexture = new RenderTexture(rt);
                        outputVideoTexture.width = RESOLUTION_3PANEL;
                        outputVideoTexture.height = RESOLUTION_3PANEL;
                        Panel3VideoImage.GetComponent<RawImage>().texture = outputVideoTexture;
                        var videoPlayer3 = Panel3VideoImage.GetComponent<VideoPlayer>();
                        videoPlayer3.targetTexture = outputVideoTexture;
                        videoPlayer3.url = gifPath;
                        videoPlayer3.Stop();
                        Panel[i].GetComponent<PanelManager>().thisVideoPlayerEnabled = true;
                        Panel[i].GetComponent<PanelManager>().thisVideoImage = outputVideoTexture;
                        Panel[i].GetComponent<PanelManager>().VideoURL = gifPath;
                        try
                        {
                            if (SaveGame.Load<bool>("thumbnail_" + Panel_Max))
                            {
                                var thumnailPath = UseImageSelectManager.Get_Thumbnail_Path("3", gifPath);
                                if (thumnailPath != null)
                                {
                                    MakeThumnail(thumnailPath);
                                    panel_Image.SetActive(true);
                                    Panel[i].GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = 1;
                                }
                                else
                                {
                                    Panel[i].GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = 2;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e);
                        }
                    }
                    else
                    {
                        www = new WWW(
                            UseImageSelectManager.ThreePanelImages_Path[
                                ((shateki_manege.Set_Counter - 1) * Panel_Max) + i]);
                        texture = www.texture;
                        tex_width = texture.width;
                        tex_height = texture.height;

                        if (texture.width >= texture.height)
                        {
                            ratio = 0.02f * texture.height / texture.width;
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
                        }
                        else if (texture.height >= texture.width)
                        {
                            ratio = 0.02f * texture.width / texture.height;
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
                        }
                        else if (texture.height == texture.width)
                        {
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
                        }

                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        panel_Image.GetComponent<Image>().sprite = sprite;
                    }
                }

                break;
            case 4: //2Panel
                // The floor is placed before the rest of the setup but, as in the grids, only on
                // the first set.
                if (shateki_manege.Set_Counter == 1)
                {
                    Instantiate(Floor, new Vector3(249.12f, -3, 0), new Quaternion(0, 0, 0, 0));
                }

                webCamCanvas.SetActive(false);
                // Target_Total is a fixed 10 here rather than a list count. FileCount comes from
                // the path list, and entries are indexed (Set_Counter - 1) × 2 + i.
                Panel_Max = 2;
                FileCount = UseImageSelectManager.TwoPanelImages_Path.Count;
                shateki_manege.Target_Total = 10;
                Panel = new GameObject[shateki_manege.Target_Total + 9];
                for (int i = 0; i < Panel_Max; i++)
                {
                    if (0 <= i && i <= 1)
                    {
                        // Two LL panels side by side at x = 244.54 and 254.19, y = 0.9314.
                        Panel[i] = Instantiate(Prefab_Panel_LL,
                            new Vector3((i % 2 * 9.65f) + 244.54f, 0.9314f, 0), new Quaternion(0, 180, 0, 0));
                        RespawnPos.Add(new Vector3((i % 2 * 9.65f) + 244.54f, 0.9314f, 0));
                    }

                    Panel[i].name = "Target_Panel (" + i + ")";
                    Panel[i].GetComponent<PanelObjectContorol>()
                        .GetImageName(UseImageSelectManager.UseImageName_TwoPanels[
                            ((shateki_manege.Set_Counter - 1) * Panel_Max) + i], i % Panel_Max);
                    panel_Image = Panel[i].transform.Find("Canvas/Mask/Image").gameObject;
                    var Panel2VideoImage = Panel[i].transform.Find("Canvas/Mask/VideoImage").gameObject;
                    Panel[i].GetComponent<Mouse_on_judge>().PanelNum_int = i;
                    Panel[i].GetComponent<RespawnObjectManager>().thisMaterial = Panel[i].GetComponent<Renderer>().material;
                    Panel[i].GetComponent<RespawnObjectManager>().thisImage = panel_Image.GetComponent<Image>();
                    Panel[i].GetComponent<RespawnObjectManager>().thisRawImage = Panel2VideoImage.GetComponent<RawImage>();
                    Panel[i].GetComponent<Renderer>().material = new Material(panelMaterial);
                    // A local that hides the mode field. It applies the same upper-case extension
                    // check as the grids, and the field that WebCamOff reads keeps its value.
                    bool mode = new[]
                    {
                        ".BMP", ".JPEG", ".JPG", ".GIF", ".PNG", ".png", ".bmp", ".jpg", ".jpeg",
                        "gif"
                    }.Contains(
                        Path.GetExtension(UseImageSelectManager
                            .TwoPanelImages_Path[((shateki_manege.Set_Counter - 1) * Panel_Max) + i]).ToUpper());
                    Debug.Log(mode);
                    if (mode == false)
                    {
                        var gifPath =
                            UseImageSelectManager.TwoPanelImages_Path[((shateki_manege.Set_Counter - 1) * Panel_Max) + i];
                        panel_Image.SetActive(false);
                        // The two panel layout has the largest video target, 1024 by 1024, and the
                        // thumbnail key "thumbnail_2".
                        var outputVideoTexture = new RenderTexture(rt);
                        outputVideoTexture.width = RESOLUTION_2PANEL;
                        outputVideoTexture.height = RESOLUTION_2PANEL;
                        Panel2VideoImage.GetComponent<RawImage>().texture = outputVideoTexture;
                        var videoPlayer2 = Panel2VideoImage.GetComponent<VideoPlayer>();
                        videoPlayer2.targetTexture = outputVideoTexture;
                        videoPlayer2.url = gifPath;
                        Debug.Log("UseImageSelectManager.TwoPanelImages_Path[((shateki_manege.Set_Counter - 1) * Create_Panel.Panel_Max) + i]:" +
                                  UseImageSelectManager.TwoPanelImages_Path[
                                      ((shateki_manege.Set_Counter - 1) * Panel_Max) + i]);
                        videoPlayer2.Stop();
                        Panel[i].GetComponent<PanelManager>().thisVideoPlayerEnabled = true;
                        Panel[i].GetComponent<PanelManager>().thisVideoImage = outputVideoTexture;
                        Panel[i].GetComponent<PanelManager>().VideoURL = gifPath;
                        try
                        {
                            if (SaveGame.Load<bool>("thumbnail_" + Panel_Max))
                            {
                                var thumnailPath = UseImageSelectManager.Get_Thumbnail_Path("2", gifPath);
                                if (thumnailPath != null)
                                {
                                    MakeThumnail(thumnailPath);
                                    panel_Image.SetActive(true);
                                    Panel[i].GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = 1;
                                }
                                else
                                {
                                    Panel[i].GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = 2;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e);
                        }
                    }
                    else
                    {
                        string tmp = UseImageSelectManager.TwoPanelImages_Path[
                            ((shateki_manege.Set_Counter - 1) * Panel_Max) + i];
                        Debug.Log(tmp);
                        www = new WWW(tmp);
                        Debug.Log(www.texture.name);
                        texture = www.texture;
                        tex_width = texture.width;
                        tex_height = texture.height;

                        if (texture.width >= texture.height)
                        {
                            ratio = 0.02f * texture.height / texture.width;
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
                        }
                        else if (texture.height >= texture.width)
                        {
                            ratio = 0.02f * texture.width / texture.height;
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
                        }
                        else if (texture.height == texture.width)
                        {
                            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
                        }

                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        panel_Image.GetComponent<Image>().sprite = sprite;
                    }
                }

                break;
            case 5:
            {
                // The single panel is the scene's own Prefab_Panel_Ex, shown rather than
                // instantiated, and its player becomes the shared PanelVideoPlayer.
                PanelVideoPlayer = Prefab_Panel_Ex.GetComponent<VideoPlayer>();
                Prefab_Panel_Ex.SetActive(true);
                webCamCanvas.SetActive(true);
                Panel_Max = 1;
                FileCount = UseImageSelectManager.OnePanelImages.Count;
                shateki_manege.Target_Total = 5;
                Roof.SetActive(true);

                // GetComponentsInChildren walks the canvas and its children depth first, so
                // buttons enter the list in hierarchy order.
                foreach (var i in GameObject.Find("WebCamCanvas").GetComponentsInChildren<Transform>())
                {
                    if (i.GetComponent<Button>() != null)
                    {
                        buttonList.Add(i.GetComponent<Button>());
                    }
                }

                // Labels the three camera buttons. Those past the device count are disabled and
                // read None, and the rest show "[n]:" with the device name. With more than three
                // cameras no case matches, and the buttons keep their labels and states.
                int numCameras = WebCamTexture.devices.Length;
                switch (numCameras)
                {
                    case 0:
                        buttonList[0].interactable = false;
                        buttonList[0].GetComponentInChildren<Text>().text = "None";
                        buttonList[1].interactable = false;
                        buttonList[1].GetComponentInChildren<Text>().text = "None";
                        buttonList[2].interactable = false;
                        buttonList[2].GetComponentInChildren<Text>().text = "None";
                        break;

                    case 1:
                        buttonList[0].GetComponentInChildren<Text>().text = "[1]:" + WebCamTexture.devices[0].name;
                        buttonList[1].interactable = false;
                        buttonList[1].GetComponentInChildren<Text>().text = "None";
                        buttonList[2].interactable = false;
                        buttonList[2].GetComponentInChildren<Text>().text = "None";
                        break;

                    case 2:
                        buttonList[0].GetComponentInChildren<Text>().text = "[1]:" + WebCamTexture.devices[0].name;
                        buttonList[1].GetComponentInChildren<Text>().text = "[2]:" + WebCamTexture.devices[1].name;
                        buttonList[2].interactable = false;
                        buttonList[2].GetComponentInChildren<Text>().text = "None";
                        break;
                    case 3:
                        buttonList[0].GetComponentInChildren<Text>().text = "[1]:" + WebCamTexture.devices[0].name;
                        buttonList[1].GetComponentInChildren<Text>().text = "[2]:" + WebCamTexture.devices[1].name;
                        buttonList[2].GetComponentInChildren<Text>().text = "[3]:" + WebCamTexture.devices[2].name;
                        break;
                }

                load = false;

                // Shows the first entry of UseImageURL_OnePanels straight away, since
                // panelCounter_One is still 0 from Awake.
                PanelCreate_One();
                break;
            }
            default:
                break;
        }
    }

    /// <summary>
    /// Puts the entry at panelCounter_One onto the single panel. The single panel layout must be
    /// built first, because this uses PanelVideoPlayer and the three camera buttons.
    /// panelCounter_One must be a valid index into UseImageURL_OnePanels. An image is loaded and
    /// sized here; a video is only handed to the player and is finished by Update.
    /// </summary>
    public void PanelCreate_One()
    {
        Debug.Log("PanelCreateOne!::" + Path.GetExtension(UseImageSelectManager.UseImageURL_OnePanels[panelCounter_One]));
        // Clears the panel's texture first, so a camera texture set by WebCamStart does not stay
        // on it.
        Prefab_Panel_Ex.GetComponent<Renderer>().material.mainTexture = null;
        // All three camera buttons go back to their off colours because the panel now shows media,
        // not a camera; no camera is current, and a camera that has not started is not retried.
        stock = 10;
        StopCoroutine("WaitWebCamData");
        ResetWebCam();
        Debug.Log("panelCounter_One::" + panelCounter_One);
        Debug.Log("UseImageSelectManager.UseImageURL_OnePanels::" + UseImageSelectManager.UseImageURL_OnePanels.Count);

        // The match is case sensitive. The listed video extensions in lower or upper case give
        // video, and the listed image extensions in lower case give image. Anything unlisted, such
        // as .PNG or .Mp4, falls to the default and is loaded as an image.
        switch (Path.GetExtension(UseImageSelectManager.UseImageURL_OnePanels[panelCounter_One]))
        {
            case ".png":
                mode = true;
                break;
            case ".jpg":
                mode = true;
                break;
            case ".jpeg":
                mode = true;
                break;
            case ".bmp":
                mode = true;
                break;
            case ".gif":
                mode = true;
                break;
            case ".mp4":
                mode = false;
                break;
            case ".MP4":
                mode = false;
                break;
            case ".mov":
                mode = false;
                break;
            case ".MOV":
                mode = false;
                break;
            case ".avi":
                mode = false;
                break;
            case ".AVI":
                mode = false;
                break;
            case ".m4v":
                mode = false;
                break;
            case ".M4V":
                mode = false;
                break;
            case ".wmv":
                mode = false;
                break;
            case ".WMV":
                mode = false;
                break;
            default:
                mode = true;
                break;
        }

        if (mode == true)
        {
            if ((webCamTexture != null && webCamTexture.isPlaying != false))
            {
                webCamTexture.Stop();
                Debug.Log("Stop!!");
            }

            if (PanelVideoPlayer.isPlaying || !PanelVideoPlayer.isPlaying)
            {
                PanelVideoPlayer.Stop();
            }

            // The cloth is off while the texture and scale change, and is enabled again once the
            // new scale is set.
            Prefab_Panel_Ex.GetComponent<Cloth>().enabled = false;
            www = new WWW("file://" + UseImageSelectManager.UseImageURL_OnePanels[panelCounter_One]);
            texture = www.texture;
            www.Dispose();
            Debug.Log("UseImageSelectManager.UseImageURL_OnePanels[panelCounter_One]:" +
                      UseImageSelectManager.UseImageURL_OnePanels[panelCounter_One]);
            Prefab_Panel_Ex.GetComponent<Renderer>().material.mainTexture = texture;
            // The image starts from 1.6875 square. A landscape image widens to 1.6875 × w / h,
            // capped at 3 with the height shrunk: 1600 × 1200 gives 2.25 by 1.6875, 2000 × 1000
            // gives 3 by 1.5, and 1920 × 1080 lands exactly on 3 by 1.6875. A portrait image
            // narrows, so 1080 × 1920 gives about 0.95 by 1.6875. A square stays 1.6875 by 1.6875.
            float horizontalRatio = 1.6875f;
            float verticalRatio = 1.6875f;
            //Rectで作った正方形に対して、2次元テクスチャが
            //縦か横か　もしくは正方形ならそのままの大きさで

            if (texture.width > texture.height)
            {
                horizontalRatio = (horizontalRatio * texture.width) / texture.height;
                if (horizontalRatio > 3)
                {
                    verticalRatio = (3f * texture.height) / texture.width;
                    horizontalRatio = 3;
                }
            }
            else if (texture.width < texture.height)
            {
                horizontalRatio = (horizontalRatio * texture.width) / texture.height;
            }

            Prefab_Panel_Ex.GetComponent<Transform>().localScale = new Vector3(horizontalRatio, 1, verticalRatio);
            Prefab_Panel_Ex.GetComponent<Cloth>().enabled = true;
            Roof.GetComponent<Transform>().localScale = new Vector3(Roof.GetComponent<Transform>().localScale.x,
                Roof.GetComponent<Transform>().localScale.y, 0.2f);
            // Images advance the counter here; videos advance it in Update.
            panelCounter_One++;
            StaticVariableField.OnePanel_MovieMode = false;
        }
        else
        {
            if ((webCamTexture != null && webCamTexture.isPlaying != false))
            {
                webCamTexture.Stop();
                Debug.Log("Stop!!");
            }

            // Any camera is stopped first; the panel's video player is stopped only if it is
            // playing.
            if (Prefab_Panel_Ex.GetComponent<VideoPlayer>().isPlaying)
            {
                Prefab_Panel_Ex.GetComponent<VideoPlayer>().Stop();
            }

            Prefab_Panel_Ex.GetComponent<Cloth>().enabled = false;
            // Only the URL is set and movieStart raised. Update enables, plays and sizes the video
            // once it is prepared, and only while stock is 10, which was set above.
            path = "file://" + UseImageSelectManager.UseImageURL_OnePanels[panelCounter_One];
            PanelVideoPlayer.url = path;
            movieStart = true;

            StaticVariableField.OnePanel_MovieMode = true;
            Debug.Log("2019/04/02");
        }
    }

    /// <summary>
    /// Handler for prepareCompleted that removes itself before playing, so one subscription plays
    /// the video once.
    /// </summary>
    private void StartMovie(VideoPlayer vp)
    {
        vp.prepareCompleted -= StartMovie;
        vp.Play();
    }

    /// <summary>
    /// Loads the image at p into panel_Image as a sprite and scales it by the same 0.02 rule as
    /// still images. It writes to the shared www, texture, sprite and ratio fields, and to whatever
    /// panel_Image currently points at, so callers must set panel_Image to the right panel first.
    /// </summary>
    private void MakeThumnail(string p)
    {
        Debug.Log("p:" + p);
        www = new WWW(p);
        texture = www.texture;
        tex_width = texture.width;
        tex_height = texture.height;
        // Rounds both sizes down to a multiple of 4, e.g. 1283 by 722 becomes 1280 by 720. The
        // scale and sprite below use the texture's own size.
        int mod_width = tex_width % 4;
        tex_width -= mod_width;
        int mod_height = tex_height % 4;
        tex_height -= mod_height;

        var zTexture2D = new Texture2D(tex_width, tex_height, TextureFormat.ARGB32, false);
        if (texture.width >= texture.height)
        {
            ratio = 0.02f * texture.height / texture.width;
            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, ratio, 1);
        }
        else if (texture.height >= texture.width)
        {
            ratio = 0.02f * texture.width / texture.height;
            panel_Image.GetComponent<Transform>().localScale = new Vector3(ratio, 0.02f, 1);
        }
        else if (texture.height == texture.width)
        {
            panel_Image.GetComponent<Transform>().localScale = new Vector3(0.02f, 0.02f, 1);
        }

        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
        panel_Image.GetComponent<Image>().sprite = sprite;
    }

    /// <summary>
    /// These three act on the shared PanelVideoPlayer, which is null until the single panel layout
    /// is built.
    /// </summary>
    public void MoviePlay()
    {
        PanelVideoPlayer.Play();
    }

    public void MovieStop()
    {
        PanelVideoPlayer.Stop();
    }

    public void MoviePause()
    {
        PanelVideoPlayer.Pause();
    }

    /// <summary>
    /// Switches the single panel to camera camNum, or turns cameras off when camNum is already on.
    /// camNum indexes both WebCamTexture.devices and buttonList, so it must be 0, 1 or 2 and below
    /// the device count.
    /// </summary>
    public void WebCamStart(int camNum)
    {
        if (stock != camNum)
        {
            // Pausing keeps the video position. Disabling stops the player until WebCamOff or
            // Update enables it again, and Update leaves movies alone while stock is not 10.
            Prefab_Panel_Ex.GetComponent<Cloth>().enabled = false;

            // Cameras always get 3 by 1.6875, a 16 : 9 shape (3 / 1.6875 ≈ 1.78), whatever the
            // device delivers.
            float cam_ratio_x = 3.0f;
            float cam_ratio_y = 1.6875f;

            if (Prefab_Panel_Ex.GetComponent<VideoPlayer>().isPlaying)
            {
                Prefab_Panel_Ex.GetComponent<VideoPlayer>().Pause();
            }

            if (Prefab_Panel_Ex.GetComponent<VideoPlayer>().enabled)
            {
                Prefab_Panel_Ex.GetComponent<VideoPlayer>().enabled = false;
            }

            if ((webCamTexture != null && webCamTexture.isPlaying != false))
            {
                webCamTexture.Stop();
                Debug.Log("Stop!!");
            }

            // Throws if camNum is not below the device count. Update guards its keys with that
            // count, and the button labels disable buttons past it.
            var device = WebCamTexture.devices[camNum];
            Debug.Log("WebCamTexture : " + device.name);
            webCamTexture = null;
            webCamWidth = 1920;
            webCamHeight = 1080;
            // Requests 1920 by 1080 from the named device. The device may deliver another size,
            // but the panel shape stays fixed.
            webCamTexture = new WebCamTexture(device.name, webCamWidth, webCamHeight);
            Debug.Log("WebCamTexture : " + webCamTexture.name);
            Prefab_Panel_Ex.GetComponent<Renderer>().material.mainTexture = webCamTexture;
            // stock changes before Play, so WaitWebCamData and a second press of this button both
            // see the new camera.
            stock = camNum;
            // If Play throws, the error is logged and Play is called once more; a second exception
            // propagates out of this method.
            try
            {
                webCamTexture.Play();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                webCamTexture.Play();
            }

            Prefab_Panel_Ex.GetComponent<Transform>().localScale = new Vector3(cam_ratio_x, 1, cam_ratio_y);
            Prefab_Panel_Ex.GetComponent<Cloth>().enabled = true;
            Roof.GetComponent<Transform>().localScale = new Vector3(Roof.GetComponent<Transform>().localScale.x,
                Roof.GetComponent<Transform>().localScale.y, 0.2f);
            Debug.Log("Play!!");
            // Only the two other buttons are reset, to a white image and the standard colour
            // block. colors is copied from one of them, so both get that button's other block
            // settings. The chosen camera's button is not touched here.
            switch (camNum)
            {
                case 0:
                    colors = buttonList[1].colors;
                    buttonList[1].GetComponentInChildren<Image>().color = offColor;
                    colors.normalColor = normalColor;
                    colors.highlightedColor = highlightedColor;
                    colors.pressedColor = pressedColor;
                    colors.disabledColor = disabledColor;
                    buttonList[1].colors = colors;
                    buttonList[2].GetComponentInChildren<Image>().color = offColor;
                    buttonList[2].colors = colors;
                    break;
                case 1:
                    colors = buttonList[0].colors;
                    buttonList[0].GetComponentInChildren<Image>().color = offColor;
                    colors.normalColor = normalColor;
                    colors.highlightedColor = highlightedColor;
                    colors.pressedColor = pressedColor;
                    colors.disabledColor = disabledColor;
                    buttonList[0].colors = colors;
                    buttonList[2].GetComponentInChildren<Image>().color = offColor;
                    buttonList[2].colors = colors;
                    break;
                case 2:
                    colors = buttonList[0].colors;
                    buttonList[0].GetComponentInChildren<Image>().color = offColor;
                    colors.normalColor = normalColor;
                    colors.highlightedColor = highlightedColor;
                    colors.pressedColor = pressedColor;
                    colors.disabledColor = disabledColor;
                    buttonList[0].colors = colors;
                    buttonList[1].GetComponentInChildren<Image>().color = offColor;
                    buttonList[1].colors = colors;
                    break;
            }

            // Started by name so that StopCoroutine with the same name, in PanelCreate_One and
            // WebCamOff, can end it.
            StartCoroutine("WaitWebCamData");
        }
        else
        {
            // A second press on the camera already showing turns it off.
            if (stock == camNum)
            {
                WebCamOff();
            }
        }
    }

    /// <summary>
    /// Puts all three camera buttons back to the off look, building the colour block from button 0
    /// and giving it to all three. buttonList must be filled, so this only works after the single
    /// panel layout is built.
    /// </summary>
    private void ResetWebCam()
    {
        colors = buttonList[0].colors;
        buttonList[0].GetComponentInChildren<Image>().color = offColor;
        colors.normalColor = normalColor;
        colors.highlightedColor = highlightedColor;
        colors.pressedColor = pressedColor;
        colors.disabledColor = disabledColor;
        buttonList[0].colors = colors;

        buttonList[1].GetComponentInChildren<Image>().color = offColor;
        buttonList[1].colors = colors;

        buttonList[2].GetComponentInChildren<Image>().color = offColor;
        buttonList[2].colors = colors;

        Debug.Log("In!!!!!" + buttonList[0].GetComponentInChildren<Image>().color);
    }

    /// <summary>
    /// Turns the camera off and restores the media from PanelCreate_One's last call, chosen by
    /// mode.
    /// </summary>
    private void WebCamOff()
    {
        // 10 means no camera, so the next press of any camera button starts it again. A camera that
        // has not started yet is not retried.
        stock = 10;
        StopCoroutine("WaitWebCamData");
        ResetWebCam();
        // For an image, reloads the entry at panelCounter_One - 1, the one PanelCreate_One last
        // showed, and sizes it by the same rule used there.
        if (mode == true)
        {
            if ((webCamTexture != null && webCamTexture.isPlaying != false))
            {
                webCamTexture.Stop();
                Debug.Log("Stop!!");
            }

            if (PanelVideoPlayer.isPlaying || !PanelVideoPlayer.isPlaying)
            {
                PanelVideoPlayer.Stop();
            }

            Prefab_Panel_Ex.GetComponent<Cloth>().enabled = false;
            www = new WWW("file://" +
                          UseImageSelectManager.UseImageURL_OnePanels[
                              panelCounter_One - 1]);
            texture = www.texture;
            Prefab_Panel_Ex.GetComponent<Renderer>().material.mainTexture = texture;
            float horizontalRatio = 1.6875f;
            float verticalRatio = 1.6875f;
            //Rectで作った正方形に対して、2次元テクスチャが
            //縦か横か　もしくは正方形ならそのままの大きさで

            if (texture.width > texture.height)
            {
                horizontalRatio = (horizontalRatio * texture.width) / texture.height;
                if (horizontalRatio > 3)
                {
                    verticalRatio = (3f * texture.height) / texture.width;
                    horizontalRatio = 3;
                }
            }
            else if (texture.width < texture.height)
            {
                horizontalRatio = (horizontalRatio * texture.width) / texture.height;
            }

            Prefab_Panel_Ex.GetComponent<Transform>().localScale = new Vector3(horizontalRatio, 1, verticalRatio);
            Prefab_Panel_Ex.GetComponent<Cloth>().enabled = true;
            Roof.GetComponent<Transform>().localScale = new Vector3(Roof.GetComponent<Transform>().localScale.x,
                Roof.GetComponent<Transform>().localScale.y, 0.2f);
        }
        else
        {
            // For a video, the panel goes back to the shape Update stored for the last prepared
            // video, or to 3 by 1.6875 while both sizes are 0. If Update is still waiting on this
            // video, it resumes now that stock is 10.
            if ((webCamTexture != null && webCamTexture.isPlaying != false))
            {
                webCamTexture.Stop();
                Debug.Log("Stop!!");
            }

            Prefab_Panel_Ex.GetComponent<Cloth>().enabled = false;

            float horizontalRatio = 3;
            float verticalRatio = 1.6875f;

            if (movieResolutionX > movieResolutionY)
            {
                horizontalRatio = (horizontalRatio * movieResolutionX) / movieResolutionY;
                if (horizontalRatio > 3)
                {
                    verticalRatio = (3 * movieResolutionY) / movieResolutionX;
                    horizontalRatio = 3;
                }
            }
            else if (movieResolutionY != 0)
            {
                horizontalRatio = (verticalRatio * movieResolutionX) / movieResolutionY;
            }

            Prefab_Panel_Ex.GetComponent<Transform>().localScale = new Vector3(horizontalRatio, 1, verticalRatio);
            if (!Prefab_Panel_Ex.GetComponent<VideoPlayer>().enabled)
            {
                Prefab_Panel_Ex.GetComponent<VideoPlayer>().enabled = true;
            }

            // Playback resumes unless shateki_manege.HeatMapEnabled is set, in which case the
            // video stays paused.
            if (!shateki_manege.HeatMapEnabled)
            {
                PanelVideoPlayer.Play();
            }
            else if(shateki_manege.HeatMapEnabled)
            {
                PanelVideoPlayer.Pause();
            }
            Prefab_Panel_Ex.GetComponent<Cloth>().enabled = true;
            Roof.GetComponent<Transform>().localScale = new Vector3(Roof.GetComponent<Transform>().localScale.x,
                Roof.GetComponent<Transform>().localScale.y, 0.2f);
        }
    }

    /// <summary>
    /// Every 0.5 seconds, checks whether the camera has started. If it has not, a new WebCamTexture
    /// is created for the camera at stock, put on the panel and played again. This loops until a
    /// texture reports it is playing, or until the camera is turned off or the media changes.
    /// </summary>
    IEnumerator WaitWebCamData()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f); //0.5秒待つ
            // Reads the field, so after a retry it tests the newest texture.
            if (webCamTexture.isPlaying)
            {
                break;
            }

            Debug.Log("No Signal!!");
            // stock holds a camera index here. WebCamOff and PanelCreate_One set it to 10 and stop
            // this coroutine in the same frame, before it can resume.
            var Cameradevice = WebCamTexture.devices[stock];
            webCamTexture = new WebCamTexture(Cameradevice.name, webCamWidth, webCamHeight);
            Debug.Log("WebCamTexture : " + webCamTexture.name);
            Prefab_Panel_Ex.GetComponent<Renderer>().material.mainTexture = webCamTexture;
            try
            {
                webCamTexture.Play();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                webCamTexture.Play();
            }
        }
    }
}
