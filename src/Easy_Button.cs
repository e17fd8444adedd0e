/*
 * A dwell button: while the pointer rests on it, a timer and the slider fill with frame time, and
 * leaving resets both to zero. After 3 seconds of hovering, it plays the sound, sets
 * shateki_manege.Mode to 2 and TitleManager.Shateki_mode to "Default", and loads the "Second"
 * scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Easy_Button : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    const float dwellTime_flo = 3;
    float timer;
    public AudioClip SE;
    bool start_flg = false;
    public Slider slider;

    // Start is called before the first frame update
    void Start()
    {

        timer = 0f;
        slider.value = 0f;

    }

    // Update is called once per frame
    void Update()
    {

        if (start_flg)
        {
            timer += Time.deltaTime;
            // The slider fills in seconds, so it reads full at the moment of loading only if its
            // max value is 3.
            slider.value += Time.deltaTime;
        }
        else if (!start_flg)
        {
            timer = 0f;
            slider.value = 0f;
        }

        if (timer >= dwellTime_flo)
        {
            SceneLoad();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        start_flg = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        start_flg = false;
    }

    public void SceneLoad()
    {
        this.GetComponent<AudioSource>().PlayOneShot(SE);
        shateki_manege.Mode = 2;
        TitleManager.Shateki_mode = "Default";
        SceneManager.LoadScene("Second");


    }


}
