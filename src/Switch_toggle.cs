/*
 * Mirrors the static shateki_manege.SwitchMode flag on a Toggle. Start sets isOn from the flag,
 * and ChangeToggle copies isOn back. The class also records pointer hover in startflg and caches
 * the Background image's color.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class Switch_toggle : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    Toggle toggle;
    float timer;
    bool startflg;
    Image choosecolor;
    Color select_color;
    Color def_color;
    // Start is called before the first frame update
    void Start()
    {
        toggle = GetComponent<Toggle>();
        if (shateki_manege.SwitchMode == false)
        {
            toggle.isOn = false;
        }
        else
        {
            toggle.isOn = true;
        }

        timer = 0f;
        // Requires a child named "Background" that carries an Image; def_color keeps that image's
        // scene color.
        choosecolor = gameObject.transform.Find("Background").GetComponent<Image>();
        def_color = choosecolor.color;
        select_color = new Color(1f, 0.7f, 0.7f);
    }

    void FixedUpdate()
    {
    }

    /// <summary>
    /// Copies isOn into SwitchMode at the moment of the call, so the flag follows whatever state
    /// the toggle holds when this runs.
    /// </summary>
    public void ChangeToggle()
    {
        if (toggle.isOn)
        {
            shateki_manege.SwitchMode = true; // true

        }
        else
        {
            shateki_manege.SwitchMode = false; // false
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        startflg = true;

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        startflg = false;
    }
}
