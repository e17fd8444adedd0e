/*
 * Switches to the image-shooting mode once the pointer has rested on this button for 3 seconds.
 * Pointer enter and exit set start_flg. Update adds hover time to timer and to the slider while
 * the flag is set and resets both once the pointer leaves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Normal_Button : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    // デフォルトの滞在時間
    const float dwellTime_flo = 3.0f;
    // 全モード共通の滞在時間
    public float timer;

    public AudioClip SE;

    //詳細モード.用の滞在タイマー
    bool start_flg;

    public Slider slider;


    void Start()
    {
        timer = 0.0f;
        slider.value = 0;
    }


    void Update()
    {
        // 時間を計測.
        if (start_flg)
        {
            timer += Time.deltaTime;

            // The slider fills in seconds, so its maximum sets how much of the 3 s it shows; Unity
            // clamps the value to the slider's range.
            slider.value += Time.deltaTime;
        }
        else if (!start_flg)
        {
            timer = 0.0f;
            slider.value = 0;
        }

        // 滞在時間が3秒を超えたら
        if (timer >= dwellTime_flo)
        {
            Image_Shot_Mode();
        }
    }

    // 画像撃ち換えモードの選択処理
    public void Image_Shot_Mode()
    {
        GetComponent<AudioSource>().PlayOneShot(SE);

        shateki_manege.Mode = 3;
        // LoadScene completes at the end of the frame, so the static values set below are in place
        // before the new scene runs.
        SceneManager.LoadScene("second");

        TitleManager.Shateki_mode = "Panel_Mode";
        TitleManager.Respawn = false;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        start_flg = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        start_flg = false;
    }
}
