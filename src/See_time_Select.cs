/*
 * Drives an options sub-screen where the player picks one of six preset values for the static
 * Option_Manager.See_time. Start looks up the option canvas, the time canvas and the six buttons
 * by name and hierarchy path. Press_See_time_btn then swaps the visible canvas, shows See_Time_key
 * and plays SE. Each selection method writes its value and recolors all six buttons, so only the
 * chosen one appears highlighted. Start must have run before any handler fires, because every
 * handler uses the references it fills.
 */
using UnityEngine;
using UnityEngine.UI;

public class See_time_Select : MonoBehaviour
{
    /// <summary>
    /// Both canvases are shown and hidden through their Canvas component's enabled flag rather than
    /// SetActive.
    /// </summary>
    private GameObject Option_Canvas;
    private GameObject See_Time_Canvas;
    private GameObject See_1f;
    private GameObject See_12f;
    private GameObject See_14f;
    private GameObject See_16f;
    private GameObject See_18f;
    private GameObject See_20f;
    public GameObject See_Time_key;
    public AudioClip SE;
    /// <summary>
    /// Color for the five unselected buttons; each selection method reassigns it to them.
    /// </summary>
    private Color Default_Color;
    private Color On_Color;
    // Start is called before the first frame update
    void Start()
    {
        //そのまま取ると、非アクティブなので上の階層から見つけました

        Option_Canvas = GameObject.Find("Option_Canvas");
        See_Time_Canvas = GameObject.Find("See_Time_Canvas");
        // GameObject.Find only returns active objects, and these paths must match the scene
        // hierarchy exactly. A renamed or moved button leaves its field null, and the next
        // selection method throws on its GetComponent call.
        See_1f = GameObject.Find("See_Time_Canvas/See_Time_txt/See_Time_1.0f");
        See_12f = GameObject.Find("See_Time_Canvas/See_Time_txt/See_Time_1.2f");
        See_14f = GameObject.Find("See_Time_Canvas/See_Time_txt/See_Time_1.4f");
        See_16f = GameObject.Find("See_Time_Canvas/See_Time_txt/See_Time_1.6f");
        See_18f = GameObject.Find("See_Time_Canvas/See_Time_txt/See_Time_1.8f");
        See_20f = GameObject.Find("See_Time_Canvas/See_Time_txt/See_Time_2.0f");
        Default_Color = new Color(255f, 255f, 255f);
        // Mid grey marks the selected button.
        On_Color = new Color(0.5f, 0.5f, 0.5f);

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Button handler that opens the time screen. It needs an AudioSource on this same object, and
    /// PlayOneShot lets SE overlap any clip already playing.
    /// </summary>
    public void Press_See_time_btn()
    {
        Option_Canvas.GetComponent<Canvas>().enabled = false;
        See_Time_Canvas.GetComponent<Canvas>().enabled = true;
        See_Time_key.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(SE);
    }

    /// <summary>
    /// Each selection method follows the same pattern. For example, See_Time_1_4f sets See_time to
    /// 1.4, greys See_14f and resets the other five to Default_Color.
    /// </summary>
    public void See_Time_1_0f()
    {
        Option_Manager.See_time = 1f;
        See_1f.GetComponent<Image>().color = On_Color;
        See_12f.GetComponent<Image>().color = Default_Color;
        See_14f.GetComponent<Image>().color = Default_Color;
        See_16f.GetComponent<Image>().color = Default_Color;
        See_18f.GetComponent<Image>().color = Default_Color;
        See_20f.GetComponent<Image>().color = Default_Color;
    }
    public void See_Time_1_2f()
    {
        Option_Manager.See_time = 1.2f;
        See_1f.GetComponent<Image>().color = Default_Color;
        See_12f.GetComponent<Image>().color = On_Color;
        See_14f.GetComponent<Image>().color = Default_Color;
        See_16f.GetComponent<Image>().color = Default_Color;
        See_18f.GetComponent<Image>().color = Default_Color;
        See_20f.GetComponent<Image>().color = Default_Color;
    }
    public void See_Time_1_4f()
    {
        Option_Manager.See_time = 1.4f;
        See_1f.GetComponent<Image>().color = Default_Color;
        See_12f.GetComponent<Image>().color = Default_Color;
        See_14f.GetComponent<Image>().color = On_Color;
        See_16f.GetComponent<Image>().color = Default_Color;
        See_18f.GetComponent<Image>().color = Default_Color;
        See_20f.GetComponent<Image>().color = Default_Color;
    }
    public void See_Time_1_6f()
    {
        Option_Manager.See_time = 1.6f;
        See_1f.GetComponent<Image>().color = Default_Color;
        See_12f.GetComponent<Image>().color = Default_Color;
        See_14f.GetComponent<Image>().color = Default_Color;
        See_16f.GetComponent<Image>().color = On_Color;
        See_18f.GetComponent<Image>().color = Default_Color;
        See_20f.GetComponent<Image>().color = Default_Color;
    }
    public void See_Time_1_8f()
    {
        Option_Manager.See_time = 1.8f;
        See_1f.GetComponent<Image>().color = Default_Color;
        See_12f.GetComponent<Image>().color = Default_Color;
        See_14f.GetComponent<Image>().color = Default_Color;
        See_16f.GetComponent<Image>().color = Default_Color;
        See_18f.GetComponent<Image>().color = On_Color;
        See_20f.GetComponent<Image>().color = Default_Color;
    }
    /// <summary>
    /// Selecting 2.0 greys only See_20f. The button colors are not restored from See_time in Start,
    /// so they keep their scene colors until a button is pressed.
    /// </summary>
    public void See_Time_2_0f()
    {
        Option_Manager.See_time = 2f;
        See_1f.GetComponent<Image>().color = Default_Color;
        See_12f.GetComponent<Image>().color = Default_Color;
        See_14f.GetComponent<Image>().color = Default_Color;
        See_16f.GetComponent<Image>().color = Default_Color;
        See_18f.GetComponent<Image>().color = Default_Color;
        See_20f.GetComponent<Image>().color = On_Color;
    }


}
