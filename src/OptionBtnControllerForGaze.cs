/*
 * Turns hovering into a click. While the pointer stays over the button, gazeTime grows and fills
 * gazeCircle, and reaching dwellMaxTime invokes the button's onClick. dwellMaxTime is twice
 * Option_Manager.See_time, capped at 10 s, and is recomputed whenever See_time changes.
 * clicked_bool blocks re-triggering for 1 s after a click or until the pointer leaves. Clicked
 * lets a direct click share the same lock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class OptionBtnControllerForGaze : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] Image gazeCircle;
    [SerializeField] TMP_Text dwellTimeText;
    [SerializeField] Button thisBtn;
    [SerializeField] Animator anim;

    float gazeTime;
    float save_dwellTime;
    float dwellMaxTime;

    const float DWELLTIMEBUFF = 2.0f;

    bool mouseOver;
    bool clicked_bool;

    private void Start()
    {
        mouseOver = false;
        clicked_bool = false;
        gazeTime = 0;
        save_dwellTime = Option_Manager.See_time;

        // For example, See_time 1.5 gives 3.0 s, while See_time 6 gives 12, which is capped to 10.
        dwellMaxTime = Option_Manager.See_time * DWELLTIMEBUFF;

        if (dwellMaxTime >= 10.0f)
        {
            dwellMaxTime = 10.0f;
        }

        dwellTimeText.text = dwellMaxTime.ToString("N1") + "s";
    }

    private void Update()
    {
        if (save_dwellTime != Option_Manager.See_time)
        {
            dwellMaxTime = Option_Manager.See_time * 2.0f;

            if(dwellMaxTime >= 10.0f)
            {
                dwellMaxTime = 10.0f;
            }

            dwellTimeText.text = dwellMaxTime.ToString("N1") + "s";

            save_dwellTime = Option_Manager.See_time;
        }

        if (mouseOver)
        {
            if (!clicked_bool)
            {
                gazeTime += Time.deltaTime;
                // The fill goes from 0 to 1 as gazeTime nears dwellMaxTime. For example, 1.5 s
                // into a 3 s dwell gives 0.5.
                gazeCircle.fillAmount = gazeTime / dwellMaxTime;

                if (gazeTime >= dwellMaxTime)
                {
                    StartCoroutine(Delay_AnimClecked());
                    gazeTime = 0;
                    gazeCircle.fillAmount = 0;
                    // clicked_bool is set before Invoke, so the gaze cannot fire again in this
                    // frame even if the click handler runs Clicked.
                    clicked_bool = true;
                    thisBtn.onClick.Invoke();
                }
            }
        }
    }

    /// <summary>
    /// A disabled button comes back with an empty circle, no lock and scale 1.
    /// </summary>
    private void OnDisable()
    {
        mouseOver = false;
        clicked_bool = false;
        gazeTime = 0;
        thisBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        gazeCircle.fillAmount = 0;
    }

    public void Clicked()
    {
        clicked_bool = true;
        gazeTime = 0;
        gazeCircle.fillAmount = 0;
        StartCoroutine(Delay_AnimClecked());
    }

    #region"ポインターイベント"

    public void OnPointerEnter(PointerEventData eventData)
    {
        mouseOver = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        mouseOver = false;
        clicked_bool = false;
        gazeTime = 0;
        gazeCircle.fillAmount = 0;
    }
    #endregion

    /// <summary>
    /// Unlocks 1 s after a click in total. If OnPointerExit has already cleared the lock, this has
    /// no effect. Each started coroutine clears the flag on its own schedule.
    /// </summary>
    IEnumerator Delay_AnimClecked()
    {
        yield return new WaitForSeconds(0.2f);
        yield return new WaitForSeconds(0.8f);
        clicked_bool = false;
    }
}
