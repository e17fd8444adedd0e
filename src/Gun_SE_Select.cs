/*
 * Keeps the gun sound-effect choice in step across the option buttons, shared static settings and
 * saved data. Each of the four public handlers writes one sound index into Gun_SE_Num and
 * Option_Manager.Gun_Se and a matching ball type into shateki_manege and Option_Manager. It then
 * copies both values into Restart_Click, saves them under "Setting_gs" and "Setting_bt", restyles
 * the buttons, plays the chosen clip and finally calls loadSaveData.Save. Start reads the saved
 * values into Restart_Click and styles the buttons only when Option_Manager.Played is 0. LoadData
 * applies an index from loaded save data without playing a sound or calling loadSaveData.Save.
 */
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

/// <summary>
/// Expects an AudioSource on the same GameObject, because every selection handler plays its clip
/// through GetComponent&lt;AudioSource&gt;().
/// </summary>
public class Gun_SE_Select : MonoBehaviour
{
    /// <summary>
    /// Called at the end of each button handler with UseImageSelectManager.PlayerName; LoadData
    /// does not call it.
    /// </summary>
    [SerializeField] LoadSaveData loadSaveData;

    /// <summary>
    /// Static, so every instance shares one index: 0 default, 1 shoot gun, 2 pon, 3 none, matching
    /// the switch cases below.
    /// </summary>
    public static int Gun_SE_Num;

    /// <summary>
    /// The selected button gets default_Color (white) and every other button gets On_Color (half
    /// grey).
    /// </summary>
    Color default_Color, On_Color;

    /// <summary>
    /// Each clip is played by the handler for the same choice, so None still plays None_SE.
    /// </summary>
    public AudioClip Default_SE, ShootGun_SE, Pon_SE, None_SE;

    /// <summary>
    /// Every change restyles all four buttons, setting size and colour on each one rather than only
    /// on the new selection.
    /// </summary>
    public GameObject Sound_Default_btn, Sound_shootgun_btn, Sound_Pon_btn, None_btn;

    /// <summary>
    /// Start sets both vectors to 150 by 150, so at present the selected button stands out by
    /// colour alone.
    /// </summary>
    Vector2 big_Btn,default_Btn;

    void Start()
    {
        // The index comes from Option_Manager rather than from the saved key, so
        // Option_Manager.Gun_Se must already hold the current choice.
        Gun_SE_Num = Option_Manager.Gun_Se;

        default_Color = new Color(1.0f, 1.0f, 1.0f);
        On_Color = new Color(0.5f, 0.5f, 0.5f);

        // Both sizes are equal here, which is why the size assignments in the switch cases leave
        // every button at 150 by 150.
        big_Btn = new Vector2(150, 150);
        default_Btn = new Vector2(150, 150);

        // A missing key loads as 0, so Restart_Click starts with the default sound and ball type
        // 0.
        Restart_Click.Remember_Gun_SE_type = SaveGame.Load<int>("Setting_gs", 0);
        Restart_Click.remember_ball_type = SaveGame.Load<int>("Setting_bt", 0);

        // 初プレイ時
        if (Option_Manager.Played == 0)
        {
            // Any value outside 0 to 3 reaches the default case and leaves the buttons as the
            // scene set them up.
            switch (Gun_SE_Num)
            {
                // Default_Sound
                case 0:
                    Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;
                    Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                    Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                    None_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;


                    Sound_Default_btn.GetComponent<Image>().color = default_Color;
                    Sound_shootgun_btn.GetComponent<Image>().color = On_Color;
                    Sound_Pon_btn.GetComponent<Image>().color = On_Color;
                    None_btn.GetComponent<Image>().color = On_Color;
                    break;

                // Shoot_Gun_Sound
                case 1:                        
                    Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                    Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;
                    Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                    None_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;


                    Sound_Default_btn.GetComponent<Image>().color = On_Color;
                    Sound_shootgun_btn.GetComponent<Image>().color = default_Color;
                    Sound_Pon_btn.GetComponent<Image>().color = On_Color;
                    None_btn.GetComponent<Image>().color = On_Color;
                    break;
                // Pon_Sound
                case 2:                        
                    Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                    Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                    Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;
                    None_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;


                    Sound_Default_btn.GetComponent<Image>().color = On_Color;
                    Sound_shootgun_btn.GetComponent<Image>().color = On_Color;
                    Sound_Pon_btn.GetComponent<Image>().color = default_Color;
                    None_btn.GetComponent<Image>().color = On_Color;
                    break;

                // None_Sound
                case 3:  
                    Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                    Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                    Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                    None_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;


                    Sound_Default_btn.GetComponent<Image>().color = On_Color;
                    Sound_shootgun_btn.GetComponent<Image>().color = On_Color;
                    Sound_Pon_btn.GetComponent<Image>().color = On_Color;
                    None_btn.GetComponent<Image>().color = default_Color;
                    break;
                default:
                    break;
            }
        }
    }


    void Update()
    {

    }

    // Default_Sound 선택
    public void Default_Sound()
    {
        // The static index and the Option_Manager value are set before the save, so "Setting_gs"
        // holds the choice just made.
        Gun_SE_Num = 0;
        Option_Manager.Gun_Se = 0;
        // "Setting_gs" stores the sound index and "Setting_bt" stores the ball type; Start reads
        // both back with a default of 0.
        SaveGame.Save<int>("Setting_gs", Option_Manager.Gun_Se);

        Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;
        Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
        Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
        None_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
        
        Sound_Default_btn.GetComponent<Image>().color = default_Color;
        Sound_shootgun_btn.GetComponent<Image>().color = On_Color;
        Sound_Pon_btn.GetComponent<Image>().color = On_Color;
        None_btn.GetComponent<Image>().color = On_Color;

        // The default sound pairs with ball type 0; the other handlers use 3, 4 and 5.
        shateki_manege.Ball_type = 0;
        Option_Manager.Ball_type = shateki_manege.Ball_type;
        Restart_Click.Remember_Gun_SE_type = Option_Manager.Gun_Se;
        Restart_Click.remember_ball_type = shateki_manege.Ball_type;

        SaveGame.Save<int>("Setting_bt", Option_Manager.Ball_type);

        GetComponent<AudioSource>().PlayOneShot(Default_SE);
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }

    // ShootGun_Sound 선택
    public void Shoot_Gun_Sound()
    {
        // The ball type is set first here, unlike in the other handlers; nothing reads it before
        // it is copied below, so the outcome is the same.
        shateki_manege.Ball_type = 3;
        Gun_SE_Num = 1;
        Option_Manager.Gun_Se = 1;
        SaveGame.Save<int>("Setting_gs", Option_Manager.Gun_Se);

        Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
        Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;
        Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
        None_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;

        
        Sound_Default_btn.GetComponent<Image>().color = On_Color;
        Sound_shootgun_btn.GetComponent<Image>().color = default_Color;
        Sound_Pon_btn.GetComponent<Image>().color = On_Color;
        None_btn.GetComponent<Image>().color = On_Color;

        Option_Manager.Ball_type = shateki_manege.Ball_type;
        Restart_Click.Remember_Gun_SE_type = Option_Manager.Gun_Se;
        Restart_Click.remember_ball_type = shateki_manege.Ball_type;

        SaveGame.Save<int>("Setting_bt", Option_Manager.Ball_type);
        
        GetComponent<AudioSource>().PlayOneShot(ShootGun_SE);
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }

    // Pon_Sound 선택
    public void Pon_Sound()
    {
        Gun_SE_Num = 2;
        Option_Manager.Gun_Se = 2;
        SaveGame.Save<int>("Setting_gs", Option_Manager.Gun_Se);

        Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
        Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
        Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;
        None_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;


        Sound_Default_btn.GetComponent<Image>().color = On_Color;
        Sound_shootgun_btn.GetComponent<Image>().color = On_Color;
        Sound_Pon_btn.GetComponent<Image>().color = default_Color;
        None_btn.GetComponent<Image>().color = On_Color;

        // Pon, with sound index 2, pairs with ball type 4, which is the index plus 2.
        shateki_manege.Ball_type = 4;
        Option_Manager.Ball_type = shateki_manege.Ball_type;
        Restart_Click.Remember_Gun_SE_type = Option_Manager.Gun_Se;
        Restart_Click.remember_ball_type = shateki_manege.Ball_type;

        SaveGame.Save<int>("Setting_bt", Option_Manager.Ball_type);

        GetComponent<AudioSource>().PlayOneShot(Pon_SE);
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }

    // 사운드 선택안함
    public void None()
    {
        Gun_SE_Num = 3;
        Option_Manager.Gun_Se = 3;
        SaveGame.Save<int>("Setting_gs", Option_Manager.Gun_Se);

        Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
        Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
        Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
        None_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;

        Sound_Default_btn.GetComponent<Image>().color = On_Color;
        Sound_shootgun_btn.GetComponent<Image>().color = On_Color;
        Sound_Pon_btn.GetComponent<Image>().color = On_Color;
        None_btn.GetComponent<Image>().color = default_Color;

        // None, with sound index 3, pairs with ball type 5.
        shateki_manege.Ball_type = 5;
        Option_Manager.Ball_type = shateki_manege.Ball_type;
        Restart_Click.Remember_Gun_SE_type = Option_Manager.Gun_Se;
        Restart_Click.remember_ball_type = shateki_manege.Ball_type;

        SaveGame.Save<int>("Setting_bt", Option_Manager.Ball_type);

        GetComponent<AudioSource>().PlayOneShot(None_SE);
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }

    // Save_Dataからロードした値で初期化
    public void LoadData(int num)
    {
        // The loaded index is written straight into the static and Option_Manager values with no
        // range check.
        Gun_SE_Num = num;
        Option_Manager.Gun_Se = num;
        int ball_num = num;
        // The ball type is the sound index plus 2, except for index 0, which reproduces the
        // handlers' pairs: 0 gives 0, 1 gives 3, 2 gives 4 and 3 gives 5.
        if(ball_num != 0)
        {
            ball_num += 2;
        }
        Option_Manager.Ball_type = ball_num;
        shateki_manege.Ball_type = ball_num;
        Restart_Click.Remember_Gun_SE_type = Option_Manager.Gun_Se;
        Restart_Click.remember_ball_type = ball_num;

        // Both keys are saved again so the local setting keys match the values just loaded.
        SaveGame.Save<int>("Setting_gs", Option_Manager.Gun_Se);
        SaveGame.Save<int>("Setting_bt", Option_Manager.Ball_type);

        // This is the same styling as in Start, but it runs whatever the value of
        // Option_Manager.Played.
        switch (Gun_SE_Num)
        {
            // Default_Sound
            case 0:
                Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;
                Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                None_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;


                Sound_Default_btn.GetComponent<Image>().color = default_Color;
                Sound_shootgun_btn.GetComponent<Image>().color = On_Color;
                Sound_Pon_btn.GetComponent<Image>().color = On_Color;
                None_btn.GetComponent<Image>().color = On_Color;
                break;

            // Shoot_Gun_Sound
            case 1:                        
                Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;
                Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                None_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;


                Sound_Default_btn.GetComponent<Image>().color = On_Color;
                Sound_shootgun_btn.GetComponent<Image>().color = default_Color;
                Sound_Pon_btn.GetComponent<Image>().color = On_Color;
                None_btn.GetComponent<Image>().color = On_Color;
                break;
            // Pon_Sound
            case 2:                        
                Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;
                None_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;


                Sound_Default_btn.GetComponent<Image>().color = On_Color;
                Sound_shootgun_btn.GetComponent<Image>().color = On_Color;
                Sound_Pon_btn.GetComponent<Image>().color = default_Color;
                None_btn.GetComponent<Image>().color = On_Color;
                break;

            // None_Sound
            case 3:  
                Sound_Default_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                Sound_shootgun_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                Sound_Pon_btn.GetComponent<RectTransform>().sizeDelta = default_Btn;
                None_btn.GetComponent<RectTransform>().sizeDelta = big_Btn;


                Sound_Default_btn.GetComponent<Image>().color = On_Color;
                Sound_shootgun_btn.GetComponent<Image>().color = On_Color;
                Sound_Pon_btn.GetComponent<Image>().color = On_Color;
                None_btn.GetComponent<Image>().color = default_Color;
                break;
            // An out-of-range index has still changed and saved the ball type above, but it leaves
            // the buttons as they were; for example, 7 saves ball type 9.
            default:
                break;
        }
    }
}
