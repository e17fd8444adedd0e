/*
 * Loads TitleScene after the pointer dwells on this object for 2 seconds. While it dwells, the
 * Canvas/Seegauge child image fills as timer over 2, so 1 second gives fillAmount 0.5. Leaving the
 * object resets the timer and empties the gauge.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class To_title : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private float timer;
    public bool start_flg;
    public AudioClip se;
    private GameObject Child;

    // Use this for initialization
    void Start()
    {
        timer = 0;
        // This object needs a child at Canvas/Seegauge that carries an Image.
        Child = this.gameObject.transform.Find("Canvas/Seegauge").gameObject;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (start_flg == true)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so the dwell is counted in
            // physics steps.
            timer += Time.deltaTime;
            Child.GetComponent<Image>().enabled = true;
            Child.GetComponent<Image>().fillAmount = timer / 2;
        }
        else if (start_flg == false)
        {
            timer = 0;
            Child.GetComponent<Image>().fillAmount = 0;
        }

        if (timer >= 2f)
        {
            this.GetComponent<AudioSource>().PlayOneShot(se);
            SceneManager.LoadScene("TitleScene");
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
