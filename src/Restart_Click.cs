/*
 * Dwell restart button. FixedUpdate counts hover time and fills the slider; at 3 s it stops the
 * webcam when five panels are used, plays the sound, loads scene "second" and restores the gun
 * sound and ball type read from the save at Start, defaulting to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Restart_Click : MonoBehaviour,
    IPointerEnterHandler,
    IPointerExitHandler
{
    private const float dwellTime_flo = 3.0f;
    private float timer;
    private bool start_flg;
    public AudioClip se;
    private GameObject Child;
    public Slider slider;
    public static int remember_ball_type;
    public static int Remember_Gun_SE_type;

    // Use this for initialization
    void Start()
    {
        timer = 0f;
        slider.value = 0f;
        Remember_Gun_SE_type = BayatGames.SaveGameFree.SaveGame.Load<int>("Setting_gs", 0);
        remember_ball_type = BayatGames.SaveGameFree.SaveGame.Load<int>("Setting_bt", 0);
        Debug.Log("Remember_Gun_SE_type: " + Remember_Gun_SE_type);
        Debug.Log("remember_ball_type: " + remember_ball_type);

    }

    /// <summary>
    /// In FixedUpdate, Time.deltaTime gives the fixed step, so the count follows physics time.
    /// </summary>
    private void FixedUpdate()
    {
        if (start_flg)
        {
            timer += Time.deltaTime;
            slider.value += Time.deltaTime;
        }
        else if (!start_flg)
        {
            timer = 0f;
            slider.value = 0f;
        }

        if(timer >= dwellTime_flo)
        {
            if (Num_Of_Panels.NOP == 5 && Create_Panel.webCamTexture!=null)
            {
                Create_Panel.webCamTexture.Stop();
            }
            GetComponent<AudioSource>().PlayOneShot(se);
            // LoadScene finishes on a later frame, so the lines below still run in this scene.
            SceneManager.LoadScene("second");
            Gun_SE_Select.Gun_SE_Num = Remember_Gun_SE_type;

            Option_Manager.Ball_type = remember_ball_type;
            shateki_manege.Ball_type = remember_ball_type;
            // The dwell ends here, so the load is asked for once.
            start_flg = false;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        start_flg = true;
        Debug.Log("The cursor entered the selectable UI element.");
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        start_flg = false;
    }
}
