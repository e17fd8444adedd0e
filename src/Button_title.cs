/*
 * A dwell button that returns to the title scene after the pointer rests on it for 3 s, with
 * progress shown on the slider; Button_Title can also be called directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Button_title : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    const float dwellTime_flo = 3f;
    public AudioClip SE;
    public Slider slider;
    float time;
    bool start_flg;

    // Start is called before the first frame update
    void Start()
    {
        time = 0;
        start_flg = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (start_flg)
        {
            time += Time.deltaTime;
            slider.value = time;
        }
        // time is not reset once it passes 3 s, so Button_Title runs on every frame until the
        // scene changes.
        if (time >= dwellTime_flo)
        {
            Button_Title();
        }
    }

    public void Button_Title()
    {
        // Stops the shared webcam texture only when NOP is 5 and a texture exists.
        if(Num_Of_Panels.NOP == 5 && Create_Panel.webCamTexture != null)
        {
            Create_Panel.webCamTexture.Stop();
        }

        GetComponent<AudioSource>().PlayOneShot(SE);
        SceneManager.LoadScene("TitleScene");
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        start_flg = true;
        Debug.Log("The cursor entered the selectable UI element.");
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        start_flg = false;
        time = 0;
        slider.value = 0;
    }
}
