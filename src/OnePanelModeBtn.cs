/*
 * Switches a settings screen between a texture mode and a movie mode: each click handler shows one
 * mode's panel and path label, hides the other mode's pair, and plays the select sound that Start
 * finds by object name.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnePanelModeBtn : MonoBehaviour
{

    public GameObject TextureModePanel;
    public GameObject MovieModePanel;

    public GameObject TexturePath_txt;
    public GameObject MoviePath_txt;

    AudioSource selectSE;

    const string ONEPANELMODE_KEY = "OnePanelMode";

    void Start()
    {
        selectSE = GameObject.Find("Select_SE").GetComponent<AudioSource>();
    }

    void Update()
    {

    }

    /// <summary>
    /// The four SetActive calls leave exactly one of the two panel and label pairs visible;
    /// ClickedMovieMode sets the same four objects the opposite way.
    /// </summary>
    public void ClickedTextureMode()
    {
        TextureModePanel.SetActive(true);
        TexturePath_txt.SetActive(true);
        MovieModePanel.SetActive(false);
        MoviePath_txt.SetActive(false);

        selectSE.Play();
    }
    public void ClickedMovieMode()
    {
        TextureModePanel.SetActive(false);
        TexturePath_txt.SetActive(false);
        MovieModePanel.SetActive(true);
        MoviePath_txt.SetActive(true);

        selectSE.Play();
    }

}
