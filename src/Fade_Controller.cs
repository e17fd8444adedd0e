/*
 * Drives a full-screen black Image between sets. While isFadeout is set, alpha rises by one per
 * second until opaque; while isFadein is set, it falls back to clear. A fade-in resets the per-set
 * flags once, restores shateki_manege.RespawnEnabled and advances Set_Counter by one. With NOP 5,
 * a finished fade-out starts the fade-in itself. The object is turned off in Default mode or when
 * NOP is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fade_Controller : MonoBehaviour
{

    private float Timer;
    private float alfa;
    private Image Image_Color;
    public static bool isFadeout;
    public static bool isFadein;

    //ゲージをＯＦＦにしているときにFadeOutする時間をいじれるから作った
    //FadeOutしたときに、コルーチンで待っていたものを起動させる仕組みになるので
    //その時間をいじれるようにした
    //オブジェクト取ってきたりした理由は，確認したいことがあった時にここでこういう処理しているんだなっていうのと
    //非アクティブにした時間だけじゃなくてもっもと別の方法でできないか確認するため
    public Create_Panel create_Panel;


    bool onceCheck;

    // Start is called before the first frame update
    void Start()
    {
        Timer = 0;
        Image_Color = GetComponent<Image>();
        // The starting alpha comes from the image as set up in the scene.
        alfa = Image_Color.color.a;
        Image_Color.enabled = true;
        onceCheck = false;
        isFadein = false;
        isFadeout = false;

        if (TitleManager.Shateki_mode == "Default" || Num_Of_Panels.NOP == 0)
        {
            this.gameObject.SetActive(false);
        }
    }

    void Update()
    {
            Timer += Time.deltaTime;

            if (isFadeout == true)
            {
                StartFadeOut();
            }
            if (isFadein == true)
            {
                StartFadeIn();
            }
            if (isFadein == false)
            {
                // Clearing add_count on every frame outside a fade-in arms the single Set_Counter
                // increment for the next fade-in.
                shateki_manege.add_count = false;
            }

    }


    void StartFadeOut()
    {
        Drop_Btn.btn_flag = true;
        alfa += Time.deltaTime;
        SetAlpha();
        if (alfa >= 1)
        {
            // Re-arms the one-time reset for the next fade-in.
            onceCheck = false;
            isFadeout = false;
            if (Num_Of_Panels.NOP == 5)
            {
                isFadein = true;
            }
        }
    }

    void StartFadeIn()
    {
        alfa -= Time.deltaTime;
        SetAlpha();

        if (onceCheck == false)
        {
            if (Num_Of_Panels.NOP != 5)
                Drop_Btn.next_stage = false;
            GazeView.Reset_Data = true;
            StaticVariableField.ArrowBtnState = false;
            shateki_manege.RespawnEnabled = StaticVariableField.RespawnEnabled;
            onceCheck = true;
        }
        if (alfa <= 0)
        {
            isFadein = false;
            Debug.Log("FadeIn!");

            New_Drop_Arrow.onePanel_Gaze = false;
        }

        if (shateki_manege.add_count == false)
        {
            // Fires on the first fade-in frame only. A fade from alpha 1 lasts about a second, but
            // Set_Counter rises by exactly 1.
            shateki_manege.Set_Counter++;
            shateki_manege.add_count = true;
        }

    }



    void SetAlpha()
    {
        Image_Color.color = new Color(0, 0, 0, alfa);
    }
}
