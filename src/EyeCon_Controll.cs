/*
 * Paints this button white while the static Gazemouse_is_running flag is true and dark grey while
 * it is false. It plays the select sound on clicks and on the X key. Clicked passes the gaze-mouse
 * toggle to the exe_awake instance found in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class EyeCon_Controll : MonoBehaviour
{
    public static bool Gazemouse_is_running = false;
    bool memory;
    Image this_image;
    bool sceneJudge;

    //General Buttonでは使えなかったため、ここで使っています。
    private Button thisBtn;

    private Color onColor;
    private Color offColor;


    private exe_awake exe_Awake;

    //タイトルなどに行ったらなくなるしenableもfalseになってしまうからまだ変更しているもの
    private AudioSource selectSE;

    // Start is called before the first frame update
    void Start()
    {
        thisBtn = GetComponent<Button>();
        
        this_image = gameObject.GetComponent<Image>();


        // Both lookups need a Select_SE object and an exe_awake component in the scene when Start
        // runs.
        selectSE = GameObject.Find("Select_SE").GetComponent<AudioSource>();
        exe_Awake = FindObjectOfType<exe_awake>();

        onColor = new Color(1, 1, 1);
        offColor = new Color(0.3f, 0.3f, 0.3f);
       

        if (Gazemouse_is_running == true)
        {
            this_image.color = onColor;
        }
        else if (Gazemouse_is_running == false)
        {
            this_image.color = offColor;
        }



        // memory holds the last value painted, so Update only recolors on frames where the flag
        // has changed.
        memory = Gazemouse_is_running;
        sceneJudge = false;
    }


    // Update is called once per frame
    void Update()
    {
        if (sceneJudge == false)
        {
            if (memory != Gazemouse_is_running)
            {
                if (Gazemouse_is_running == true)
                {
                    this_image.color = onColor;
                }
                else if (Gazemouse_is_running == false)
                {
                    this_image.color = offColor;
                }

                memory = Gazemouse_is_running;
            }
        }

        // X only plays the sound; the toggle itself is not done here.
        if (Input.GetKeyDown(KeyCode.X))
        {
            //クリック音を再生
            selectSE.Play();
        }
    }

    //ここは対策処理
    public void Clicked()
    {
        //クリック音を再生
        selectSE.Play();

        // exe_Awake is the persistent helper object that Start finds.
        exe_Awake.ClickedGazeBtn();
    }
}
