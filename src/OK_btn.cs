/*
 * Dwell OK button: 3 s of hover plays a sound once, and 0.2 s later hides the "shoot down" object
 * and this button and sets Bonus_Manege to 3. Leaving early resets the timer and the sound flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OK_btn : MonoBehaviour,
IPointerEnterHandler,
IPointerExitHandler
{
    const float dwellTime_flo = 3.0f;
    private float timer;
    private bool on_judge_OK_btn;
    private bool sound;
    public AudioClip SE;
    private GameObject shoot_down;

    // Use this for initialization
    void Start()
    {
        this.timer = 0f;
        this.on_judge_OK_btn = false;
        // GameObject.Find only finds active objects, so "shoot down" must be active when this
        // starts.
        shoot_down = GameObject.Find("shoot down");
    }

    // Update is called once per frame
    void Update()
    {
        if (on_judge_OK_btn)
        {
            this.timer += Time.deltaTime;
        }
        else if (!on_judge_OK_btn)
        {
            this.timer = 0f;
            sound = false;
        }
        if (this.timer >= dwellTime_flo)
        {
            if (!sound)
            {
                GetComponent<AudioSource>().PlayOneShot(SE);
                sound = true;
            }
            // Hiding this object stops Update, so the state is reset before that.
            if (this.timer >= dwellTime_flo + 0.2f)
            {
                this.shoot_down.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
                // The dwell starts over the next time the button is shown.
                this.timer = 0f;
                this.on_judge_OK_btn = false;
                shateki_manege.Bonus_Manege = 3;
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        on_judge_OK_btn = true;
        Debug.Log("The cursor entered the selectable UI element.");
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        on_judge_OK_btn = false;
    }
}
