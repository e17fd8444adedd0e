/*
 * Lets the player pick one of four background choices, kept in Option_Manager.Back_Ground_num: 0
 * default, 1 black, 2 white, 3 gray. Each press stores the number under Setting_bgn and restyles
 * the four buttons. The chosen button gets the big size and full color, and the others get normal
 * size and half gray. The press then plays a sound and asks LoadSaveData to save for the current
 * player. Start restyles the buttons from the stored number only when Option_Manager.Played is 0.
 * LoadData applies a restored number the same way, and Back_Ground follows the shared number each
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree; //savesystem

//UItextをUIimageにしました

public class Back_Ground_Color_Drop : MonoBehaviour
{
    [SerializeField] private LoadSaveData loadSaveData;

    /// <summary>
    /// Static copy of Option_Manager.Back_Ground_num, set in Start and brought back in step by
    /// Update whenever the two differ; no code here reads it.
    /// </summary>
    public static int Back_Ground;

    /// <summary>
    /// Each Press_ method plays this clip once per press; Start and LoadData play nothing.
    /// </summary>
    public AudioSource AudioSourece;
    private Color default_Color;
    private Color black_Color;
    private Color white_Color;

    /// <summary>
    /// Every branch below resizes and recolors all four buttons, so each one must be assigned and
    /// carry both a RectTransform and an Image.
    /// </summary>
    public GameObject Default_btn;
    public GameObject Black_btn;
    public GameObject White_btn;
    public GameObject Gray_btn;//btstatepanelを代入の為
    private Button btn;

    //大きさの調整用
    private int big_Width;
    private int big_Height;
    private int width;
    private int height;

    void Awake()
    {
        // Selected and normal sizes are both 150 by 150, so with these values the chosen button
        // differs from the rest only in color; raising big_Width and big_Height makes the
        // selection grow as well.
        big_Width = 150;
        big_Height = 150;
        width = 150;
        height = 150;

    }
    // Start is called before the first frame update
    void Start()
    {
        Back_Ground = Option_Manager.Back_Ground_num;
        // Full color for the chosen button; every other button gets half gray.
        default_Color = new Color(255, 255, 255, 255);

        // Buttons are styled at Start only when Option_Manager.Played is 0; otherwise they keep
        // their scene look until a press or LoadData sets them.
        if(Option_Manager.Played == 0)
        {
            // A stored number outside 0 to 3 matches no case, which leaves all four buttons as
            // they are.
            switch (Option_Manager.Back_Ground_num)
            {
                // Each case enlarges and fully colors the one matching button and sets the other
                // three to normal size and half gray; for example, 0 highlights Default_btn.
                case 0: // default
                    Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);
                    Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

                    Default_btn.GetComponent<Image>().color = default_Color;
                    Black_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    White_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    Gray_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    break;

                case 1: // blask
                    Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);
                    White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

                    Default_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    Black_btn.GetComponent<Image>().color = default_Color;
                    White_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    Gray_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    break;

                case 2: // white
                    Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);
                    Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

                    Default_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    Black_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    White_btn.GetComponent<Image>().color = default_Color;
                    Gray_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    break;

                case 3: // gray
                    Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);

                    Default_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    Black_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    White_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    Gray_btn.GetComponent<Image>().color = default_Color;
                    break;

            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only the field is synced; a change made elsewhere does not restyle the buttons until a
        // press or LoadData.
        if(Back_Ground != Option_Manager.Back_Ground_num)
        {
            Back_Ground = Option_Manager.Back_Ground_num;
        }
    }

    /// <summary>
    /// Press_Default, Press_Black, Press_White and Press_Gray follow one order: set the shared
    /// number, store it under Setting_bgn, resize and recolor all four buttons, play the clip, then
    /// save the player data through LoadSaveData.
    /// </summary>
    public void Press_Default()
    {
        Option_Manager.Back_Ground_num = 0;

        // Setting_bgn is a single key with no player name in it, while the LoadSaveData call below
        // is given UseImageSelectManager.PlayerName.
        SaveGame.Save<int>("Setting_bgn", Option_Manager.Back_Ground_num);
        Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);
        Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

        Default_btn.GetComponent<Image>().color = default_Color;
        Black_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        White_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        Gray_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        AudioSourece.PlayOneShot(AudioSourece.clip);
        // This runs after the shared number is set, so anything this save reads from
        // Option_Manager.Back_Ground_num already holds the new choice.
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }
    /// <summary>
    /// Same steps with number 1, making Black_btn the large, full color button.
    /// </summary>
    public void Press_Black()
    {
        Option_Manager.Back_Ground_num = 1;

        SaveGame.Save<int>("Setting_bgn", Option_Manager.Back_Ground_num);
        Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);
        White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

        Default_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        Black_btn.GetComponent<Image>().color = default_Color;
        White_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        Gray_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        AudioSourece.PlayOneShot(AudioSourece.clip);
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }
    /// <summary>
    /// Same steps with number 2, highlighting White_btn.
    /// </summary>
    public void Press_White()
    {
        Option_Manager.Back_Ground_num = 2;

        SaveGame.Save<int>("Setting_bgn", Option_Manager.Back_Ground_num);
        Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);
        Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

        Default_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        Black_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        White_btn.GetComponent<Image>().color = default_Color;
        Gray_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        AudioSourece.PlayOneShot(AudioSourece.clip);
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }
    /// <summary>
    /// Same steps with number 3, highlighting Gray_btn.
    /// </summary>
    public void Press_Gray()
    {
        Option_Manager.Back_Ground_num = 3;

        SaveGame.Save<int>("Setting_bgn", Option_Manager.Back_Ground_num);
        Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);

        Default_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        Black_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        White_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        Gray_btn.GetComponent<Image>().color = default_Color;
        AudioSourece.PlayOneShot(AudioSourece.clip);
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }
    //セーブされたものをロードさせる
    public void LoadData(int num)
    {
        // Applies a restored number regardless of Played and writes it back to Setting_bgn, but
        // plays no sound and does not call loadSaveData.Save.
        Option_Manager.Back_Ground_num = num;
        SaveGame.Save<int>("Setting_bgn", Option_Manager.Back_Ground_num);

        // For example, num 2 enlarges White_btn and gives it full color while the other three get
        // normal size and half gray; a num such as 5 is still saved but matches no case, so no
        // button changes.
        switch (Option_Manager.Back_Ground_num)
        {
            case 0: // default
                Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);
                Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

                Default_btn.GetComponent<Image>().color = default_Color;
                Black_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                White_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                Gray_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                break;

            case 1: // blask
                Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);
                White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

                Default_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                Black_btn.GetComponent<Image>().color = default_Color;
                White_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                Gray_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                break;

            case 2: // white
                Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);
                Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

                Default_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                Black_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                White_btn.GetComponent<Image>().color = default_Color;
                Gray_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                break;

            // The gray case matches Press_Gray's layout, without the sound or the player save.
            case 3: // gray
                Default_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                Black_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                White_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                Gray_btn.GetComponent<RectTransform>().sizeDelta = new Vector2(big_Width, big_Height);

                Default_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                Black_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                White_btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                Gray_btn.GetComponent<Image>().color = default_Color;
                break;
        }
    }
}
