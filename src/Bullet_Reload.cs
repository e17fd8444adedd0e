/*
 * A dwell-to-reload button. Its image and button follow the shared Reload_Btn_enabled flag, which
 * BUllet_Manage raises when the count is empty. Hovering fills a gauge, and after 0.5 s the button
 * refills the count to 20, starts the reload motion and effect, hides itself and restores firing 2
 * s later through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Bullet_Reload : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    float timer;
    public AudioClip SE;
    public GameObject Reload_Effect;
    bool Reload_on_judge;
    bool sound;
    bool reload;
    public static bool Reload_Btn_enabled;
    public Transform SAR;

    public Image Gage;
    Image this_Image;
    Button this_Button;
    // Start is called before the first frame update
    void Start()
    {
        Reload_on_judge = false;
        sound = false;
        reload = false;
        timer = 0;
        Reload_Btn_enabled = false;
        this_Image = GetComponent<Image>();
        this_Button = GetComponent<Button>();
        this_Image.enabled = false;
        this_Button.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!Reload_Btn_enabled)
        {
            this_Image.enabled = false;
            this_Button.enabled = false;
        }
        else if (Reload_Btn_enabled)
        {
            this_Image.enabled = true;
            this_Button.enabled = true;
        }
        

        if (Reload_on_judge)
        {
            timer += Time.deltaTime;
            // Halving the time makes the gauge take 2 s to fill, but the reload fires at 0.5 s,
            // when the fill is about 0.25.
            Gage.fillAmount += Time.deltaTime / 2;
        }
        else if (!Reload_on_judge)
        {
            timer = 0;
            sound = false;
            reload = false;
            Gage.fillAmount = 0;
        }

        // reload and sound stay true until the pointer leaves, so one hover gives only one reload.
        if (timer >= 0.5f && !sound && !reload)
        {
            GetComponent<AudioSource>().PlayOneShot(SE);
            // Snaps the gauge to 0.25, the fill expected at 0.5 s, and it keeps growing while the
            // pointer stays.
            Gage.fillAmount = 0.25f;
            Instantiate(Reload_Effect, SAR.position, SAR.rotation);
            BUllet_Manage.Num_of_Bullet = 20;
            StartCoroutine("Reload_Bullet");
            Reload_Motion.Reload_Start = true;
            reload = true;
            Reload_Btn_enabled = false;
            Gage_Enable.Gage_fail = true;
            sound = true;
        }
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        Reload_on_judge = true;
        Debug.Log("The cursor entered the selectable UI element.");
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        Reload_on_judge = false;
    }

    //リロード中
    System.Collections.IEnumerator Reload_Bullet()
    {
        // The two waits add up to 2 s before Fire_trigger is set again.
        yield return new WaitForSeconds(1.5f);
        yield return new WaitForSeconds(0.5f);
        shateki_manege.Fire_trigger = true;             //弾がリロードされて打てる状態
    }


}
