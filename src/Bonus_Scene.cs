/*
 * A dwell button that moves play into the bonus stage while the pointer rests on it. While it is
 * hovered, a timer and a slider grow with frame time. At 1 s a sound plays once, and at 1.2 s
 * Bonus_Btn_Click moves the camera and gun and sets Bonus_Manege to 1. Moving the pointer away
 * resets the timer, the slider and the sound flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Bonus_Scene : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    bool on_judge;
    bool sound;
    float timer;
    public AudioClip SE;
    [SerializeField] GameObject SAR;
    GameObject Main_Camera;
    public Slider slider;
    [SerializeField] GameObject Bubble_gun;
    DisplayImage DI;
    // Start is called before the first frame update
    void Start()
    {
        on_judge = false;
        sound = false;
        timer = 0;
        Main_Camera = shateki_manege.Main_Camera;
        slider.value = 0;
        DI = FindObjectOfType<DisplayImage>();
    }

    // Update is called once per frame
    void Update()
    {
        if (on_judge)
        {
            timer += Time.deltaTime;
            slider.value += Time.deltaTime;
        }
        else if (!on_judge)
        {
            timer = 0;
            slider.value = 0;
            sound = false;
        }

        if (timer >= 1)
        {
            if (!sound)
            {
                GetComponent<AudioSource>().PlayOneShot(SE);
                sound = true;
            }
            if (timer >= 1.2f)
            {
                // Nothing resets timer here, so the click runs again on every frame while the
                // pointer stays over the button.
                Bonus_Btn_Click();
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        on_judge = true;
        Debug.Log("The cursor entered the selectable UI element.");
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        on_judge = false;
    }

    public void Bonus_Btn_Click()       //ボーナスステージに移動するボタン
    {
        // Delete Reference Image
        try
        {
            Debug.Log("Bonus_Btn_Click");
            // If no DisplayImage was found, DI is null; the exception is only logged, and the
            // stage switch still goes ahead.
            DI.DestroyTextObj();
        }
        catch(System.Exception e)
        {
            Debug.Log(e);
        }

        // Type 3 swaps the bubble gun for SAR, and types 4 and 5 show SAR. Other types leave SAR's
        // active state as it is but still move it.
        if (shateki_manege.Ball_type == 3)          //bubblegun
        {
            Bubble_gun.SetActive(false);
            SAR.SetActive(true);
        }
        else if (shateki_manege.Ball_type == 4 || shateki_manege.Ball_type == 5)
        {
            SAR.SetActive(true);
        }
        
        Main_Camera.GetComponent<Transform>().position = new Vector3(125.25f, 1, -11.38f);      //カメラ移動
        SAR.GetComponent<Transform>().position = new Vector3(125.23f, 0.57f, -10.526f);        //銃移動
        shateki_manege.Bonus_Manege = 1;
    }
}
