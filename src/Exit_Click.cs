/*
 * Quits the application once the pointer has rested on this element for 3 seconds. Leaving resets
 * both the timer and the progress slider, and the slider rises by the same seconds as the timer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Exit_Click : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private const float dwellTime_flo = 3f;
    private float timer;
    private bool start_flg;
    public AudioClip se;
    GameObject Child;

    public Slider slider;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0f;
        slider.value = 0;
    }

    void FixedUpdate()
    {
        if(start_flg == true)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so each physics step
            // adds one fixed interval.
            timer += Time.deltaTime;
            slider.value += Time.deltaTime;

        }else if(start_flg == false)
        {
            timer = 0f;
            slider.value = 0f;
        }

        if(timer >= dwellTime_flo)
        {
            GetComponent<AudioSource>().PlayOneShot(se);
            Application.Quit();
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
